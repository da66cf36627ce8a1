using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEditor;

/// <summary>
/// This class has some extension functions for the Game Data Editor
/// </summary>
public class GDEDataExtensions : MonoBehaviour
{
	/// <summary>
	/// Init is tried only once per run. The flag is cleared even when Init fails, so a failed load
	/// is not retried.
	/// </summary>
	private static bool initDataFlag = true;

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	public static void InitGDEDataManager ()
	{
		if (initDataFlag) {
			if (!GDEDataManager.Init ("gde_data", false)) {
				// if you want to do an operation as the game is starting up which
				// depends on the data being initialized, you can wait until the
				// OnDataLoaded event is fired in the GDEDataManager
				Debug.LogError ("Error initializing!");
			}
			initDataFlag = false;
		}
	}

	public static Dictionary<string, object> GetDataDictionary ()
	{
		// Every lookup passes through here, so data is loaded before first use.
		InitGDEDataManager ();
		return GDEDataManager.DataDictionary;
	}

	// Try get your element which inherits from class IGDEData.
	public static bool TryGetCustom<T> (string key, out T value) where T : IGDEData, new()
	{
		return GetDataDictionary ().TryGetCustom (key, out value);
	}

	/// <summary>
	/// Gets GDE element.
	/// </summary>
	/// <returns>The custom.</returns>
	/// <param name="key">Key.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T TryGetCustom<T> (string key) where T : IGDEData, new()
	{
		// Any exception from the lookup is logged with the key and turned into null. Callers get
		// null both for missing entries and for failing ones.
		try {
			T value = null;
			if (GetDataDictionary ().TryGetCustom (key, out value)) {
				return value;
			}
		} catch (System.Exception e) {
			Debug.LogError (new Exception (e.Message + " --> Target Key :" + key));
		}


		return null;
	}

	/// <summary>
	/// Try to get gde element from list.
	/// </summary>
	/// <returns><c>true</c>, if custom was tryed, <c>false</c> otherwise.</returns>
	/// <param name="dataList">Data list.</param>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static bool TryGetCustom<T> (List<T> dataList, string key, out T value) where T : IGDEData, new()
	{
		// Matches by Key within the given list only, and returns true exactly when an entry was
		// found.
		value = TryGetCustom (dataList, key);
		if (value != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gets the gde data in list.
	/// </summary>
	/// <returns>gde element in list or Null.</returns>
	/// <param name="dataList">Data list.</param>
	/// <param name="key">Key.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T TryGetCustom<T> (List<T> dataList, string key) where T : IGDEData, new()
	{
		int index = GetElementIndex (dataList, key);

		if ( index != -1) {
			return dataList [index];
		}
		return null;
	}

	/// <summary>
	/// Gets the data list.
	/// </summary>
	/// <returns>The data list.</returns>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static List<T> GetDataList<T> () where T : IGDEData, new()
	{
		List<string> keys = GetKeysList<T> ();
		return GetDataList<T> (keys);
	}

	/// <summary>
	/// Gets the data list.
	/// </summary>
	/// <returns>The data list.</returns>
	/// <param name="dataKeys">Data keys.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static List<T> GetDataList<T> (List<string> dataKeys) where T : IGDEData, new()
	{
		List<T> dataList = new List<T>();
		// Keys with no data are skipped, so the result can be shorter than dataKeys. Order is
		// kept.
		for (int i = 0; i < dataKeys.Count; i++) {
			T value = TryGetCustom<T> (dataKeys [i]);
			if (value != null) {
				dataList.Add (value);
			}
		}
		return dataList;
	}

	/// <summary>
	/// Gets the keys list.
	/// </summary>
	/// <returns>The keys list.</returns>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static List<string> GetKeysList<T> () where T : IGDEData
	{
		// The schema name is taken from the type name by dropping the namespace, a 3-char prefix
		// and a 4-char suffix. "GameDataEditor.GDEUserData" gives "GDEUserData", then "UserData",
		// then "User". Names shorter than seven characters after the namespace throw.
		string dataName = typeof(T).ToString ();
		dataName = dataName.Substring (Mathf.Clamp (dataName.LastIndexOf (".") + 1, 0, dataName.Length - 1) + 3);
		dataName = dataName.Substring (0, dataName.Length - 4);

		return GetKeysList (dataName);
	}

	/// <summary>
	/// Gets the keys list.
	/// </summary>
	/// <returns>The keys list.</returns>
	/// <param name="schema">Schema.</param>
	public static List<string> GetKeysList (string schema)
	{
		List<string> keys = null;
		// Called only so the data is initialized before the keys are requested.
		GetDataDictionary ();
		GDEDataManager.GetAllDataKeysBySchema (schema, out keys);
		return keys;
	}

	/// <summary>
	/// Gets the keys list.
	/// </summary>
	/// <returns>The keys list.</returns>
	/// <param name="dataValues">Data values.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static List<string> GetKeysList<T> (List<T> dataValues) where T : IGDEData
	{
		List<string> datakeys = new List<string> ();
		for (int i = 0; i < dataValues.Count; i++) {
			datakeys.Add (dataValues [i].Key);
		}
		return datakeys;
	}

	/// <summary>
	/// Gets the index of the element.
	/// </summary>
	/// <returns>The element index.</returns>
	/// <param name="list">List.</param>
	/// <param name="data">Data.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static int GetElementIndex<T> (List<T> list, T data) where T : IGDEData, new()
	{
		// A null or keyless element becomes an empty key, which is logged and gives -1.
		string targetKey = IsNullOrEmpty (data) ? string.Empty : data.Key;
		return GetElementIndex (list, targetKey);
	}

	/// <summary>
	/// Gets the index of the element.
	/// </summary>
	/// <returns>The element index.</returns>
	/// <param name="list">List.</param>
	/// <param name="targetKey">Target key.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static int GetElementIndex<T> (List<T> list, string targetKey) where T : IGDEData, new()
	{

		int index = -1;
		// With an empty key, the error is logged and -1 is returned without scanning.
		if (string.IsNullOrEmpty (targetKey)) {
			Debug.LogError ("Data Key is null");
			return index;
		}
		if (!string.IsNullOrEmpty (targetKey)) {
			for (int i = 0; i < list.Count; i++) {
				// Null or keyless entries are logged and skipped. The first entry with a matching
				// key wins.
				if (!IsNullOrEmpty (list [i])) {
					if (targetKey == list [i].Key) {
						index = i;
						break;
					}
				} else if (IsNullOrEmpty (list [i])) {
					Debug.LogError ( "Error : list[" + i + "] is null!");
				}
			}
		} else {
			Debug.LogError (string.Format ("Error data of {0} is null!", targetKey));
		}
		return index;
	}


	/// <summary>
	/// Determines whether GDE_Data element is null or empty.
	/// </summary>
	/// <returns><c>true</c> if this instance is null or empty the specified value; otherwise, <c>false</c>.</returns>
	/// <param name="value">Value.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static bool IsNullOrEmpty<T> (T value) where T : IGDEData, new()
	{

		// An element whose Key is null or empty counts as empty.
		if (value == null || string.IsNullOrEmpty (value.Key)) {
			return true;
		}

		return false;
	}

}
