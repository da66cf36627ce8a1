/*
 * Holds one user record's money, level, coin price, scene and car values, and mirrors each one to
 * GDEDataManager storage under a key made of the record key, an underscore and the field name.
 * Setters write to storage only when the value actually changes. LoadFromDict fills the fields
 * from a schema dictionary and then overlays saved values through LoadFromSavedData. The Reset
 * methods restore a stored default in the manager and then reread that field from the record's
 * dictionary.
 */
using System.Collections.Generic;
namespace GameDataEditor
{
	[System.Serializable]
	public class GDEUserData : IGDEData, IGDEPropertyMoney
	{
		[UnityEngine.SerializeField]
		private int _money;
		[UnityEngine.SerializeField]
		private int _nowlevel;
		[UnityEngine.SerializeField]
		private int _savemeCoinPrice;
		[UnityEngine.SerializeField]
		private string _nowScene;
		[UnityEngine.SerializeField]
		private string _nowcar;
	
		//Empty constructor ( needed for LOC )
		public GDEUserData ()
		{
			// An empty key marks an unloaded record, so a setter called before loading would write
			// under a key like "_money".
			_key = string.Empty; //Empty key => not initialized
		}
		
		public GDEUserData (string key)
		{
			_key = key;
		}
		
		// Auxiliary properties		
		private static string moneyKey = "money";
		private static string nowlevelKey = "nowlevel";
		private static string savemeCoinPriceKey = "savemeCoinPrice";
		private static string nowSceneKey = "nowScene";
		private static string nowcarKey = "nowcar";
		public int money
		{
		get 
			{
				return _money;
			}
			set 
			{
				if(_money != value)
				{
					_money = value;					
					// The storage key is the record key, an underscore, then the field name: for
					// record key "player" this writes "player_money".
					GDEDataManager.SetInt(_key + "_" + moneyKey,_money);
				}				
			}		
		}
			
		public int nowlevel
		{
		get 
			{
				return _nowlevel;
			}
			set 
			{
				if(_nowlevel != value)
				{
					_nowlevel = value;					
					GDEDataManager.SetInt(_key + "_" + nowlevelKey,_nowlevel);
				}				
			}		
		}
			
		public int savemeCoinPrice
		{
		get 
			{
				return _savemeCoinPrice;
			}
			set 
			{
				if(_savemeCoinPrice != value)
				{
					_savemeCoinPrice = value;					
					GDEDataManager.SetInt(_key + "_" + savemeCoinPriceKey,_savemeCoinPrice);
				}				
			}		
		}
			
		public string nowScene
		{
		get 
			{
				return _nowScene;
			}
			set 
			{
				// String != compares contents, so assigning an equal string does not write to
				// storage.
				if(_nowScene != value)
				{
					_nowScene = value;					
					GDEDataManager.SetString(_key + "_" + nowSceneKey,_nowScene);
				}				
			}		
		}
			
		public string nowcar
		{
		get 
			{
				return _nowcar;
			}
			set 
			{
				if(_nowcar != value)
				{
					_nowcar = value;					
					GDEDataManager.SetString(_key + "_" + nowcarKey,_nowcar);
				}				
			}		
		}
			

		//Loads the saved data with the given key.
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if(dict != null) 
			{
				dict.TryGetInt(moneyKey, out _money);
				dict.TryGetInt(nowlevelKey, out _nowlevel);
				dict.TryGetInt(savemeCoinPriceKey, out _savemeCoinPrice);
				dict.TryGetString(nowcarKey, out _nowcar);
				dict.TryGetString(nowSceneKey, out _nowScene);
			
				// Saved values take priority over the dictionary values, because LoadFromSavedData
				// passes each field it has just read as the fallback.
				LoadFromSavedData(dataKey);
        	}
			else
				LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Each read falls back to the field's current value, so a field with no saved entry
			// keeps what it already held.
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
			_savemeCoinPrice = GDEDataManager.GetInt(_key + "_" + savemeCoinPriceKey, _savemeCoinPrice);
			_nowcar = GDEDataManager.GetString(_key + "_" + nowcarKey, _nowcar);
			_nowScene = GDEDataManager.GetString(_key + "_" + nowSceneKey, _nowScene);
		}
	
	
		public void Reset_money ()
		{
			// The default is restored in the manager first, and then only this one field is reread
			// from the record's dictionary to match it.
			GDEDataManager.ResetToDefault(_key, moneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(moneyKey, out _money);
		}
			
		public void Reset_nowlevel ()
		{
			GDEDataManager.ResetToDefault(_key, nowlevelKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(nowlevelKey, out _nowlevel);
		}
			
		public void Reset_savemeCoinPrice ()
		{
			GDEDataManager.ResetToDefault(_key, savemeCoinPriceKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(savemeCoinPriceKey, out _savemeCoinPrice);
		}
			
		public void Reset_nowScene ()
		{
			GDEDataManager.ResetToDefault(_key, nowSceneKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nowSceneKey, out _nowScene);
		}
			
		public void Reset_nowcar ()
		{
			GDEDataManager.ResetToDefault(_key, nowcarKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nowcarKey, out _nowcar);
		}
		public void ResetAll ()
		{
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, nowlevelKey);
			GDEDataManager.ResetToDefault(_key, nowcarKey);
			GDEDataManager.ResetToDefault(_key, nowSceneKey);
			GDEDataManager.ResetToDefault(_key, savemeCoinPriceKey);
			
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// After all five entries are reset, LoadFromDict reloads every field and applies the
			// saved-value overlay again.
			LoadFromDict(_key, dict);
		}
	
	}
	

	
}
