/*
 * Holds one scene record's itemSkin number. LoadFromDict reads it from the data file's fields and
 * then calls LoadFromSavedData, which lets a value saved under "<key>_itemSkin" replace it,
 * passing the file value as the default when nothing is saved.
 */
namespace GameDataEditor
{
using System;
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// A scene; itemSkin numbers the skin that its road tiles show.
	/// </summary>
	[Serializable]
	public class GDESceneData : IGDEData
	{
		[SerializeField]
		private int _itemSkin;

		public GDESceneData() {
			_key = string.Empty;
		}

		private static string itemSkinKey = "itemSkin";

		public int itemSkin {
			get { 
				return _itemSkin;
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			_key = dataKey;
			if(dict != null) {
				dict.TryGetInt(itemSkinKey, out _itemSkin);
			}
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey) {
			_key = dataKey;
			_itemSkin = GDEDataManager.GetInt(_key + "_" + itemSkinKey, _itemSkin);
		}
	}
}
