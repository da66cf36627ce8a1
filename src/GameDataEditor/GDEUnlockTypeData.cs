namespace GameDataEditor
{
using System;
using System.Collections.Generic;

	/// <summary>
	/// An unlock route, named by its key alone: one of GDEUnlockTypeDataKeys, or several joined
	/// (such as "CoinWatchAd").
	/// </summary>
	[Serializable]
	public class GDEUnlockTypeData : IGDEData
	{
		public GDEUnlockTypeData() {
			_key = string.Empty;
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			_key = dataKey;
		}

		public override void LoadFromSavedData(string dataKey) {
			_key = dataKey;
		}
	}

	public enum GDEUnlockTypeDataKeys
	{
		Coin,
		WatchAd,
		Dollar,
		Gift
	}
}
