/*
 * Loads an unlock record in two layers. LoadFromDict fills the fields from the data file and
 * resolves unlockType from its key to that key's record in GDEDataManager.DataDictionary. It then
 * calls LoadFromSavedData, which replaces each field with any value saved under "<key>_<field>",
 * passing the file value as the default. ResetAll deletes those saved values and reloads from the
 * file record, so the file values return.
 */
namespace GameDataEditor
{
using System;
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// How a car or an item is unlocked: the routes (unlockType) and their prices. Values persist
	/// under "&lt;key&gt;_&lt;field key&gt;".
	/// </summary>
	[Serializable]
	public class GDEUnLockItemData : IGDEData
	{
		[SerializeField]
		private GDEUnlockTypeData _unlockType;
		[SerializeField]
		private int _coin;
		[SerializeField]
		private string _usd;
		[SerializeField]
		private string _firstPurchaseIcon;

		public GDEUnLockItemData() {
			_key = string.Empty;
		}

		private static string unlockTypeKey = "unlockType";
		private static string coinKey = "coin";
		private static string usdKey = "usd";
		private static string firstPurchaseIconKey = "firstPurchaseIcon";

		public GDEUnlockTypeData unlockType {
			get { 
				return _unlockType;
			}
		}
		public int coin {
			get { 
				return _coin;
			}
		}
		public string usd {
			get { 
				return _usd;
			}
		}
		public string firstPurchaseIcon {
			get { 
				return _firstPurchaseIcon;
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			_key = dataKey;
			// With no file record, the fields keep their current values and only saved values are
			// applied over them.
			if(dict == null) {
				LoadFromSavedData(dataKey);
				return;
			}
			string unlockTypeID;
			dict.TryGetString(unlockTypeKey, out unlockTypeID);
			GDEDataManager.DataDictionary.TryGetCustom(unlockTypeID, out _unlockType);
			dict.TryGetInt(coinKey, out _coin);
			dict.TryGetString(usdKey, out _usd);
			dict.TryGetString(firstPurchaseIconKey, out _firstPurchaseIcon);
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey) {
			_key = dataKey;
			_unlockType = GDEDataManager.GetCustom<GDEUnlockTypeData>(_key + "_" + unlockTypeKey, _unlockType);
			_coin = GDEDataManager.GetInt(_key + "_" + coinKey, _coin);
			_usd = GDEDataManager.GetString(_key + "_" + usdKey, _usd);
			_firstPurchaseIcon = GDEDataManager.GetString(_key + "_" + firstPurchaseIconKey, _firstPurchaseIcon);
		}

		// resets all variables to the original data value.
		public void ResetAll() {
			GDEDataManager.ResetToDefault(_key, unlockTypeKey);
			GDEDataManager.ResetToDefault(_key, coinKey);
			GDEDataManager.ResetToDefault(_key, usdKey);
			GDEDataManager.ResetToDefault(_key, firstPurchaseIconKey);

			Dictionary<string, object> data;
			// When Get finds no record for the key, data is null, and LoadFromDict's null branch
			// applies the saved values alone.
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
