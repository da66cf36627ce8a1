/*
 * Holds one car record's values and keeps them in step with the store reached through
 * GDEDataManager, where each field lives under the record key, an underscore and a field key.
 * Loading runs in two stages: LoadFromDict reads default values from a dictionary, then
 * LoadFromSavedData overlays saved values, passing each field's current value as the fallback.
 * Property setters write a changed value straight to the store, but the three public lists are
 * written only when their Set_ method is called. The Reset_ methods return store entries to
 * defaults and re-read them, cascading into nested item records through their own ResetAll.
 */
namespace GameDataEditor
{
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

	/// <summary>
	/// Unity serializes the private backing fields through SerializeField and the three lists
	/// because they are public; _key is inherited from IGDEData, whose LoadFromDict and
	/// LoadFromSavedData this class overrides.
	/// </summary>
	[Serializable]
	public class GDECarData : IGDEData, IGDEPropertyIcon, IGDEPropertyIsunlcok, IGDEPropertyUnLockItem
	{
		// ***NOTE***  If you rename any keys, delete existing files in Assets/Resources/GameDataEditor.

		// design time values:
		[SerializeField]
		private bool _isunlcok;
		[SerializeField]
		private int _nowLanLevel;
		[SerializeField]
		private int _nowLevel;		// 当前等级
		[SerializeField]
		private float _displaySpeed;
		[SerializeField]
		private float _displayHandl;
		[SerializeField]
		private float _speed;
		[SerializeField]
		private float _handl;
		[SerializeField]
		private float _gas;
		[SerializeField]
		private float _hp;
		[SerializeField]
		private float _speedAdd;
		[SerializeField]
		private float _handlAdd;
		[SerializeField]
		private string _icon;
		/// <summary>
		/// _unLockItem and _upDateItem share the GDEUnLockItemData type but are kept under separate
		/// store keys and are resolved separately when loading and resetting.
		/// </summary>
		[SerializeField]
		private GDEUnLockItemData _unLockItem;
		[SerializeField]
		private GDEUnLockItemData _upDateItem;
		/// <summary>
		/// The four item references are held as IDs in the default data and turned into GDEItemData
		/// records through GDEDataManager.DataDictionary in LoadFromDict.
		/// </summary>
		[SerializeField]
		private GDEItemData _nowpaint;
		[SerializeField]
		private GDEItemData _nowwheel;
		[SerializeField]
		private GDEItemData _tempwheel;
		[SerializeField]
		private GDEItemData _temppaint;
		/// <summary>
		/// These lists have no change-tracking setter, so adding, removing or replacing items
		/// changes only memory until the matching Set_ method, such as Set_paint_list, is called.
		/// </summary>
		public List<GDEItemData> paint_list;
		public List<GDEItemData> wheel_list;
		public List<GDEItemData> borad_list;
		

		/// <summary>
		/// Every field other than _key keeps its language default until LoadFromDict or
		/// LoadFromSavedData fills it.
		/// </summary>
		public GDECarData() {
			_key = string.Empty; // required for Json serialization.
		}
		
		/// <summary>
		/// Only the key is set here; a property assigned before any load writes under this key
		/// while the other fields still hold language defaults.
		/// </summary>
		public GDECarData(string key) {
			_key = key;
		}

		// these fields are set from the db and can't ge modified
		// if changed, must also update all of the keys in the methods below (e.g. Save, Load)
		private static string isunlcokKey = "isunlcok";
		/// <summary>
		/// Each field key is appended to the record key with an underscore to form the store key,
		/// so record "car1" with speedKey gives "car1_speed"; the bare names are also used to look
		/// up values in the default dictionary.
		/// </summary>
		private static string nowLanLevelKey = "nowLanLevel";
		private static string nowLevelKey = "nowLevel";
		private static string displaySpeedKey = "displaySpeed";
		private static string displayHandlKey = "displayHandl";
		private static string speedKey = "speed";
		private static string handlKey = "handl";
		private static string gasKey = "gas";
		private static string hpKey = "hp";
		private static string speedAddKey = "speedAdd";
		private static string handlAddKey = "handlAdd";
		private static string iconKey = "icon";
		private static string unLockItemKey = "unLockItem";
		private static string upDateItemKey = "upDateItem";
		private static string nowpaintKey = "nowpaint";
		private static string nowwheelKey = "nowwheel";
		private static string tempwheelKey = "tempwheel";
		private static string temppaintKey = "temppaint";
		private static string paint_listKey = "paint_list";
		private static string wheel_listKey = "wheel_list";
		private static string borad_listKey = "borad_list";
		

		// these are the publicly settable properties, values are stored into the memory db
		public bool isunlcok {
			get { 
				return _isunlcok;
			}
			set {
				// The store is written only when the value differs, so assigning the current value
				// again records nothing; every setter below follows this pattern.
				if(_isunlcok != value) {
					_isunlcok = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
				}
			}
		}
		public int nowLanLevel {
			get { 
				return _nowLanLevel;
			}
			set {
				if(_nowLanLevel != value) {
					_nowLanLevel = value;
					GDEDataManager.SetInt(_key + "_" + nowLanLevelKey, _nowLanLevel);
				}
			}
		}
		public int nowLevel {
			get { 
				return _nowLevel;
			}
			set {
				if(_nowLevel != value) {
					_nowLevel = value;
					GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel);
				}
			}
		}
		public float displaySpeed {
			get { 
				return _displaySpeed;
			}
			set {
				// Float comparison here is exact, so any difference at all, however small, counts
				// as a change and is written.
				if(_displaySpeed != value) {
					_displaySpeed = value;
					GDEDataManager.SetFloat(_key + "_" + displaySpeedKey, _displaySpeed);
				}
			}
		}
		public float displayHandl {
			get { 
				return _displayHandl;
			}
			set {
				if(_displayHandl != value) {
					_displayHandl = value;
					GDEDataManager.SetFloat(_key + "_" + displayHandlKey, _displayHandl);
				}
			}
		}
		public float speed {
			get { 
				return _speed;
			}
			set {
				if(_speed != value) {
					_speed = value;
					GDEDataManager.SetFloat(_key + "_" + speedKey, _speed);
				}
			}
		}
		public float handl {
			get { 
				return _handl;
			}
			set {
				if(_handl != value) {
					_handl = value;
					GDEDataManager.SetFloat(_key + "_" + handlKey, _handl);
				}
			}
		}
		public float gas {
			get { 
				return _gas;
			}
			set {
				if(_gas != value) {
					_gas = value;
					GDEDataManager.SetFloat(_key + "_" + gasKey, _gas);
				}
			}
		}
		public float hp {
			get { 
				return _hp;
			}
			set {
				if(_hp != value) {
					_hp = value;
					GDEDataManager.SetFloat(_key + "_" + hpKey, _hp);
				}
			}
		}
		public float speedAdd {
			get { 
				return _speedAdd;
			}
			set {
				if(_speedAdd != value) {
					_speedAdd = value;
					GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd);
				}
			}
		}
		public float handlAdd {
			get { 
				return _handlAdd;
			}
			set {
				if(_handlAdd != value) {
					_handlAdd = value;
					GDEDataManager.SetFloat(_key + "_" + handlAddKey, _handlAdd);
				}
			}
		}
		public string icon {
			get { 
				return _icon;
			}
			set {
				// String != compares contents, so assigning an equal string built elsewhere
				// triggers no write.
				if(_icon != value) {
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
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
					// The nested record is stored under this car's key, for example
					// "car1_unLockItem", not under the nested record's own key.
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
				}
			}
		}
		public GDEUnLockItemData upDateItem {
			get { 
				return _upDateItem;
			}
			set {
				if(_upDateItem != value) {
					_upDateItem = value;
					GDEDataManager.SetCustom<GDEUnLockItemData>(_key + "_" + upDateItemKey, _upDateItem);
				}
			}
		}
		public GDEItemData nowpaint {
			get { 
				return _nowpaint;
			}
			set {
				// Assigning the same GDEItemData object again writes nothing even if its fields
				// were edited; those fields persist through GDEItemData's own setters, which write
				// under the item's key rather than this car's.
				if(_nowpaint != value) {
					_nowpaint = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
				}
			}
		}
		public GDEItemData nowwheel {
			get { 
				return _nowwheel;
			}
			set {
				if(_nowwheel != value) {
					_nowwheel = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
				}
			}
		}
		public GDEItemData tempwheel {
			get { 
				return _tempwheel;
			}
			set {
				if(_tempwheel != value) {
					_tempwheel = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
				}
			}
		}
		public GDEItemData temppaint {
			get { 
				return _temppaint;
			}
			set {
				if(_temppaint != value) {
					_temppaint = value;
					GDEDataManager.SetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
				}
			}
		}
		public void Set_paint_list() {
			// Passes the current list object as it stands, so call this after any change to
			// paint_list that must survive a reload; wheel_list and borad_list work the same way
			// through their own Set_ methods.
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
		}
		public void Set_wheel_list() {
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
		}
		public void Set_borad_list() {
			GDEDataManager.SetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
		}

		// convert from string to value, or initialize if it doesn't exist.
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
			// The key is set first because LoadFromSavedData and every reset method build store
			// keys from it.
			_key = dataKey; // set key name.
			// Without a default dictionary, only saved values are read, each falling back to what
			// the field already holds, which is the language default on a new instance.
			if(dict == null) {
				LoadFromSavedData(dataKey);
				return;
			}
			// Each TryGet writes into the backing field through out, bypassing the setters, so
			// loading stores nothing back.
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(nowLanLevelKey, out _nowLanLevel);
			dict.TryGetInt(nowLevelKey, out _nowLevel);
			dict.TryGetFloat(displaySpeedKey, out _displaySpeed);
			dict.TryGetFloat(displayHandlKey, out _displayHandl);
			dict.TryGetFloat(speedKey, out _speed);
			dict.TryGetFloat(handlKey, out _handl);
			dict.TryGetFloat(gasKey, out _gas);
			dict.TryGetFloat(hpKey, out _hp);
			dict.TryGetFloat(speedAddKey, out _speedAdd);
			dict.TryGetFloat(handlAddKey, out _handlAdd);
			dict.TryGetString(iconKey, out _icon);
			// The default data holds an ID string for each reference, which is looked up in
			// GDEDataManager.DataDictionary to get the record; this one variable is reused for all
			// six lookups, and each TryGetString overwrites it before its lookup.
			string unLockItemID;
			dict.TryGetString(unLockItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _unLockItem);
			dict.TryGetString(upDateItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _upDateItem);
			dict.TryGetString(nowpaintKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _nowpaint);
			dict.TryGetString(nowwheelKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _nowwheel);
			dict.TryGetString(tempwheelKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _tempwheel);
			dict.TryGetString(temppaintKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _temppaint);
			// Lists are read from the dictionary directly as item lists, with no ID lookup step.
			dict.TryGetCustomList(paint_listKey, out paint_list);
			dict.TryGetCustomList(wheel_listKey, out wheel_list);
			dict.TryGetCustomList(borad_listKey, out borad_list);
			// The values just read become the fallbacks for the saved-data pass, so a saved value
			// wins: default speed 2.0 with a saved "car1_speed" of 2.5 ends at 2.5, and with no
			// saved entry it stays 2.0.
			LoadFromSavedData(dataKey);
		}

		// convert from string to value, or init it it doesn't exist.
		public override void LoadFromSavedData(string dataKey) {
			// The key is set again because this method is also reached directly, without going
			// through LoadFromDict.
			_key = dataKey;
			// Each Get receives the current field as its fallback and its result is assigned
			// straight to the field, so no setter runs and nothing is written back.
			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_nowLanLevel = GDEDataManager.GetInt(_key + "_" + nowLanLevelKey, _nowLanLevel);
			_nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
			_displaySpeed = GDEDataManager.GetFloat(_key + "_" + displaySpeedKey, _displaySpeed);
			_displayHandl = GDEDataManager.GetFloat(_key + "_" + displayHandlKey, _displayHandl);
			_speed = GDEDataManager.GetFloat(_key + "_" + speedKey, _speed);
			_handl = GDEDataManager.GetFloat(_key + "_" + handlKey, _handl);
			_gas = GDEDataManager.GetFloat(_key + "_" + gasKey, _gas);
			_hp = GDEDataManager.GetFloat(_key + "_" + hpKey, _hp);
			_speedAdd = GDEDataManager.GetFloat(_key + "_" + speedAddKey, _speedAdd);
			_handlAdd = GDEDataManager.GetFloat(_key + "_" + handlAddKey, _handlAdd);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			_upDateItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upDateItemKey, _upDateItem);
			_nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
			_nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
			_tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
			_temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
			// The list fields are replaced by the returned lists, so code holding an earlier list
			// object should read the field again after loading.
			paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
			wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
			borad_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
		}

		// resets to value specified in constructor and the db.
		public void Reset_isunlcok() {
			GDEDataManager.ResetToDefault(_key, isunlcokKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			// The default is written into the field through out, so the setter does not run; the
			// scalar Reset_ methods below all follow these three steps with their own key and
			// type.
			data.TryGetBool(isunlcokKey, out _isunlcok);
		}
		public void Reset_nowLanLevel() {
			GDEDataManager.ResetToDefault(_key, nowLanLevelKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetInt(nowLanLevelKey, out _nowLanLevel);
		}
		public void Reset_nowLevel() {
			GDEDataManager.ResetToDefault(_key, nowLevelKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetInt(nowLevelKey, out _nowLevel);
		}
		public void Reset_displaySpeed() {
			GDEDataManager.ResetToDefault(_key, displaySpeedKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(displaySpeedKey, out _displaySpeed);
		}
		public void Reset_displayHandl() {
			GDEDataManager.ResetToDefault(_key, displayHandlKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(displayHandlKey, out _displayHandl);
		}
		public void Reset_speed() {
			GDEDataManager.ResetToDefault(_key, speedKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(speedKey, out _speed);
		}
		public void Reset_handl() {
			GDEDataManager.ResetToDefault(_key, handlKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(handlKey, out _handl);
		}
		public void Reset_gas() {
			GDEDataManager.ResetToDefault(_key, gasKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(gasKey, out _gas);
		}
		public void Reset_hp() {
			GDEDataManager.ResetToDefault(_key, hpKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(hpKey, out _hp);
		}
		public void Reset_speedAdd() {
			GDEDataManager.ResetToDefault(_key, speedAddKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(speedAddKey, out _speedAdd);
		}
		public void Reset_handlAdd() {
			GDEDataManager.ResetToDefault(_key, handlAddKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetFloat(handlAddKey, out _handlAdd);
		}
		public void Reset_icon() {
			GDEDataManager.ResetToDefault(_key, iconKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			data.TryGetString(iconKey, out _icon);
		}
		public void Reset_unLockItem() {
			GDEDataManager.ResetToDefault(_key, unLockItemKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			// The default holds only the record's ID, which is resolved on the next line against
			// GDEDataManager.DataDictionary, as in LoadFromDict.
			data.TryGetString(unLockItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _unLockItem);
			// The resolved record is only the fallback: whatever GetCustom returns for this car's
			// key is assigned through the property, whose setter stores it only if it differs from
			// the reference just placed in the field.
			unLockItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + unLockItemKey, _unLockItem);
			// The reset then cascades into the nested record, so its own fields return to their
			// defaults as well.
			unLockItem.ResetAll();
		}
		public void Reset_upDateItem() {
			GDEDataManager.ResetToDefault(_key, upDateItemKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(upDateItemKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _upDateItem);
			upDateItem = GDEDataManager.GetCustom<GDEUnLockItemData>(_key + "_" + upDateItemKey, _upDateItem);
			upDateItem.ResetAll();
		}
		public void Reset_nowpaint() {
			GDEDataManager.ResetToDefault(_key, nowpaintKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(nowpaintKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _nowpaint);
			nowpaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowpaintKey, _nowpaint);
			// GDEItemData.ResetAll also resets that item's own unLockItem, so resetting the paint
			// reaches two levels down; Reset_nowwheel, Reset_tempwheel and Reset_temppaint do the
			// same for their items.
			nowpaint.ResetAll();
		}
		public void Reset_nowwheel() {
			GDEDataManager.ResetToDefault(_key, nowwheelKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(nowwheelKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _nowwheel);
			nowwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + nowwheelKey, _nowwheel);
			nowwheel.ResetAll();
		}
		public void Reset_tempwheel() {
			GDEDataManager.ResetToDefault(_key, tempwheelKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(tempwheelKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _tempwheel);
			tempwheel = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + tempwheelKey, _tempwheel);
			tempwheel.ResetAll();
		}
		public void Reset_temppaint() {
			GDEDataManager.ResetToDefault(_key, temppaintKey); // reset to default value from DataLoader
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data); // fetch value from DataLoader again.
			string unLockItemID;
			data.TryGetString(temppaintKey, out unLockItemID);
			GDEDataManager.DataDictionary.TryGetCustom(unLockItemID, out _temppaint);
			temppaint = GDEDataManager.GetCustom<GDEItemData>(_key + "_" + temppaintKey, _temppaint);
			temppaint.ResetAll();
		}
		public void Reset_paint_list() {
			// Lists are reset without ID lookups, because the default list is read straight from
			// the data.
			GDEDataManager.ResetToDefault(_key, paint_listKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetCustomList(paint_listKey, out paint_list);
			// The list field has no setter, so the result is assigned directly and is not stored
			// again unless Set_paint_list is called.
			paint_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + paint_listKey, paint_list);
			// Every item in the list is reset through GDEItemData.ResetAll, which also reaches
			// each item's nested unLockItem.
			paint_list.ForEach(x => {
				x.ResetAll();
				});
		}
		public void Reset_wheel_list() {
			GDEDataManager.ResetToDefault(_key, wheel_listKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetCustomList(wheel_listKey, out wheel_list);
			wheel_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + wheel_listKey, wheel_list);
			wheel_list.ForEach(x => {
				x.ResetAll();
				});
		}
		public void Reset_borad_list() {
			GDEDataManager.ResetToDefault(_key, borad_listKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetCustomList(borad_listKey, out borad_list);
			borad_list = GDEDataManager.GetCustomList<GDEItemData>(_key + "_" + borad_listKey, borad_list);
			borad_list.ForEach(x => {
				x.ResetAll();
				});
		}

		// resets all variables to the original data value, and resets sub-objects.
		public void ResetAll() {
			// All 21 keys of this record are returned to defaults first, so fields with no
			// per-field reset call below still pick up their defaults in the final reload.
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			GDEDataManager.ResetToDefault(_key, unLockItemKey);
			GDEDataManager.ResetToDefault(_key, displaySpeedKey);
			GDEDataManager.ResetToDefault(_key, displayHandlKey);
			GDEDataManager.ResetToDefault(_key, speedKey);
			GDEDataManager.ResetToDefault(_key, handlKey);
			GDEDataManager.ResetToDefault(_key, gasKey);
			GDEDataManager.ResetToDefault(_key, hpKey);
			GDEDataManager.ResetToDefault(_key, nowLanLevelKey);
			GDEDataManager.ResetToDefault(_key, nowLevelKey);
			GDEDataManager.ResetToDefault(_key, speedAddKey);
			GDEDataManager.ResetToDefault(_key, handlAddKey);
			GDEDataManager.ResetToDefault(_key, upDateItemKey);
			GDEDataManager.ResetToDefault(_key, nowpaintKey);
			GDEDataManager.ResetToDefault(_key, nowwheelKey);
			GDEDataManager.ResetToDefault(_key, iconKey);
			GDEDataManager.ResetToDefault(_key, paint_listKey);
			GDEDataManager.ResetToDefault(_key, wheel_listKey);
			GDEDataManager.ResetToDefault(_key, borad_listKey);
			GDEDataManager.ResetToDefault(_key, tempwheelKey);
			GDEDataManager.ResetToDefault(_key, temppaintKey);
			
			// Only the reference and list fields get their own reset calls, because they must also
			// reset the records they point to; each one repeats the ResetToDefault for its key
			// that was already done above.
			Reset_unLockItem();
			Reset_upDateItem();
			Reset_nowpaint();
			Reset_nowwheel();
			Reset_tempwheel();
			Reset_temppaint();
			Reset_paint_list();
			Reset_wheel_list();
			Reset_borad_list();
			
			// The full default dictionary is fetched again and passed to LoadFromDict, which
			// reloads every field, scalars included, and then overlays saved data, so all fields
			// are refreshed after the resets above.
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
