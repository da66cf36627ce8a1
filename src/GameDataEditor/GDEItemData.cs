namespace GameDataEditor
{
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

	/// <summary>
	/// Paint, wheel or board option. Values persist under "&lt;item key&gt;_&lt;field key&gt;",
	/// such as "red_paintcolor".
	/// </summary>
	[Serializable]
	public class GDEItemData : IGDEData, IGDEPropertyIcon, IGDEPropertyIsunlcok, IGDEPropertyUnLockItem
	{
		// ***NOTE***  If you rename any keys, delete existing files in Assets/Resources/GameDataEditor.

		// design time values:
		[SerializeField]
		private bool _isunlcok;
		[SerializeField]
		private string _resouce;
		[SerializeField]
		private string _icon;
		[SerializeField]
		private Color _paintcolor;
		[SerializeField]
		private GDEUnLockItemData _unLockItem;
		
		/// <summary>
		/// Parameterless constructor for deserialization. The key stays empty until a load assigns
		/// it.
		/// </summary>
		public GDEItemData() {
			_key = string.Empty; // required for Json serialization.
		}
		
		public GDEItemData(string key) {
			_key = key;
		}

		// these fields are set from the db and can't ge modified
		// if changed, must also update all of the keys in the methods below (e.g. Save, Load)
		private static string isunlcokKey = "isunlcok";
		private static string resouceKey = "resouce";
		private static string iconKey = "icon";
		private static string paintcolorKey = "paintcolor";
		private static string unLockItemKey = "unLockItem";
		
		// these are the publicly settable properties, values are stored into the memory db
		public bool isunlcok {
			get { 
				return _isunlcok;
			}
			set {
				if(_isunlcok != value) {
					_isunlcok = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
				}
			}
		}
		public string resouce {
			get { 
				return _resouce;
			}
			set {
				if(_resouce != value) {
					_resouce = value;
					GDEDataManager.SetString(_key + "_" + resouceKey, _resouce);
				}
			}
		}
		public string icon {
			get { 
				return _icon;
			}
			set {
				if(_icon != value) {
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
				}
			}
		}
		/// <summary>
		/// Color is a value type, so this compares components. Only a real colour change triggers a
		/// save.
		/// </summary>
		public Color paintcolor {
			get { 
				return _paintcolor;
			}
			set {
				if(_paintcolor != value) {
					_paintcolor = value;
					GDEDataManager.SetColor(_key + "_" + paintcolorKey, _paintcolor);
				}
			}
		}
		public GDEUnLockItemData unLockItem {
			get { 
				return _unLockItem;
			}
			set {
				if(_unLockItem != value) {
					_unLockItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}
		

		// convert from string to value, or initialize if it doesn't exist.
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			_key = dataKey; // set key name.
			if(dict == null) {
				LoadFromSavedData(dataKey);
				return;
			}
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetString(resouceKey, out _resouce);
			dict.TryGetString(iconKey, out _icon);
			dict.TryGetColor(paintcolorKey, out _paintcolor);
			string unLockItemID;
			dict.TryGetString(unLockItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _unLockItem);
			LoadFromSavedData(dataKey);
		}

		// convert from string to value, or init it it doesn't exist.
		public override void LoadFromSavedData(string dataKey) {
			// Current field values act as defaults, so fields with no saved entry keep their
			// design-time values.
			_key = dataKey;
			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_resouce = GDEDataManager.GetString(_key + "_" + resouceKey, _resouce);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_paintcolor = GDEDataManager.GetColor(_key + "_" + paintcolorKey, _paintcolor);
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
		}

		// resets to value specified in constructor and the db.
		public void Reset_isunlcok() {
			GDEDataManager.ResetToDefault(_key, isunlcokKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetBool(isunlcokKey, out _isunlcok);
		}
		public void Reset_resouce() {
			GDEDataManager.ResetToDefault(_key, resouceKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetString(resouceKey, out _resouce);
		}
		public void Reset_icon() {
			GDEDataManager.ResetToDefault(_key, iconKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetString(iconKey, out _icon);
		}
		public void Reset_paintcolor() {
			GDEDataManager.ResetToDefault(_key, paintcolorKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetColor(paintcolorKey, out _paintcolor);
		}
		public void Reset_unLockItem() {
			GDEDataManager.ResetToDefault(_key, unLockItemKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(unLockItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _unLockItem);
			// The setter persists the resolved requirement when its identity changed. ResetAll
			// throws if no requirement resolved.
			unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			unLockItem.ResetAll();
		}

		// resets all variables to the original data value, and resets sub-objects.
		public void ResetAll() {
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, resouceKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, paintcolorKey);
			
			Reset_unLockItem();
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
