// Stand-in for the game-data runtime (GameDataEditor): a small replacement written from its
// callers. The data file is JSON, a record key to its fields, with "_gdeSchema" naming each
// record's schema and a record's key standing for a reference to it; saved values go to
// PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        private const string schemaKey = "_gdeSchema";

        public static Dictionary<string, object> DataDictionary { get; private set; }

        /// <summary>
        /// Loads the data file of that name from Resources, and answers whether it could.
        /// </summary>
        public static bool Init(string dataFileName, bool encrypted)
        {
            // This stub ignores the encrypted flag and always parses the file as plain JSON,
            // whereas the plug-in's Init decrypts the data file first when encrypted is true.
            TextAsset dataFile = Resources.Load<TextAsset>(dataFileName);
            if (dataFile == null)
                return false;
            using (JsonDocument document = JsonDocument.Parse(dataFile.text))
                DataDictionary = (Dictionary<string, object>)ToValue(document.RootElement);
            return true;
        }

        private static object ToValue(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => ToValue(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(ToValue).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                default:
                    return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object record;
            DataDictionary.TryGetValue(key, out record);
            data = record as Dictionary<string, object>;
            return data != null;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = DataDictionary.Where(p => p.Value is Dictionary<string, object> && Equals(((Dictionary<string, object>)p.Value)[schemaKey], schema))
                .Select(p => p.Key).ToList();
            return keys.Count > 0;
        }

        public static void ResetToDefault(string key, string field)
        {
            PlayerPrefs.DeleteKey(key + "_" + field);
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetColor(string key, Color value)
        {
            PlayerPrefs.SetString(key, string.Join(",", new[] { value.r, value.g, value.b, value.a }.Select(c => c.ToString(CultureInfo.InvariantCulture))));
        }

        public static Color GetColor(string key, Color defaultValue)
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultValue;
            float[] c = PlayerPrefs.GetString(key).Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }

        /// <summary>
        /// A record is saved by its key.
        /// </summary>
        public static void SetCustom<T>(string key, T value) where T : IGDEData
        {
            PlayerPrefs.SetString(key, value == null ? null : value.Key);
        }

        public static T GetCustom<T>(string key, T defaultValue) where T : IGDEData, new()
        {
            T value;
            return DataDictionary.TryGetCustom(PlayerPrefs.GetString(key, null), out value) ? value : defaultValue;
        }

        public static void SetCustomList<T>(string key, List<T> values) where T : IGDEData
        {
            PlayerPrefs.SetString(key, string.Join(",", values.Select(v => v.Key)));
        }

        public static List<T> GetCustomList<T>(string key, List<T> defaultValue) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key))
                return defaultValue;
            return ToCustomList<T>(PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries));
        }

        internal static List<T> ToCustomList<T>(IEnumerable<string> keys) where T : IGDEData, new()
        {
            List<T> records = new List<T>();
            foreach (string key in keys)
            {
                T record;
                if (DataDictionary.TryGetCustom(key, out record))
                    records.Add(record);
            }
            return records;
        }
    }

    /// <summary>
    /// Reads a field of a record's dictionary; a missing field gives the type's default.
    /// </summary>
    public static class GDEDataDictionaryExtensions
    {
        private static bool TryGet<T>(Dictionary<string, object> dict, string key, out T value)
        {
            object raw;
            bool found = dict.TryGetValue(key, out raw) && raw != null;
            value = found ? (T)Convert.ChangeType(raw, typeof(T), CultureInfo.InvariantCulture) : default(T);
            return found;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            return TryGet(dict, key, out value);
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            return TryGet(dict, key, out value);
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            return TryGet(dict, key, out value);
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            return TryGet(dict, key, out value);
        }

        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            object raw;
            dict.TryGetValue(key, out raw);
            Dictionary<string, object> c = raw as Dictionary<string, object>;
            value = c == null ? default(Color) : new Color(Convert.ToSingle(c["r"]), Convert.ToSingle(c["g"]), Convert.ToSingle(c["b"]), Convert.ToSingle(c["a"]));
            return c != null;
        }

        /// <summary>
        /// The record of that key in the dictionary, as a new T loaded from its fields.
        /// </summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            object raw = null;
            Dictionary<string, object> record = key != null && dict.TryGetValue(key, out raw) ? raw as Dictionary<string, object> : null;
            value = null;
            if (record == null)
                return false;
            value = new T();
            value.LoadFromDict(key, record);
            return true;
        }

        /// <summary>
        /// The records whose keys the field lists.
        /// </summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            object raw;
            dict.TryGetValue(key, out raw);
            List<object> keys = raw as List<object>;
            value = keys == null ? null : GDEDataManager.ToCustomList<T>(keys.Cast<string>());
            return value != null;
        }
    }
}
