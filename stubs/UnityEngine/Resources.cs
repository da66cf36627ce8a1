// Stand-in for the Unity engine (UnityEngine): Resources reads the Resources folder beside the
// program. A "<path>.prefab" file is JSON naming the object and its components' field values;
// any other file is a TextAsset. Also the UI Text and Image, and Sprite.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly JsonSerializerOptions fieldOptions = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Gives null when no file has that path, as the engine does.
        /// </summary>
        public static Object Load(string path)
        {
            string fullPath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(fullPath);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(fullPath) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            if (Path.GetExtension(file) != ".prefab")
                return new TextAsset(File.ReadAllText(file));
            EngineLoop.building++;
            try
            {
                return Prefab(JsonDocument.Parse(File.ReadAllText(file)).RootElement);
            }
            finally
            {
                EngineLoop.building--;
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        private static GameObject Prefab(JsonElement element)
        {
            GameObject gameObject = new GameObject(element.GetProperty("name").GetString());
            JsonElement components;
            if (!element.TryGetProperty("components", out components))
                return gameObject;
            foreach (JsonProperty component in components.EnumerateObject())
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component.Name)).First(t => t != null);
                Component added = gameObject.AddComponent(type);
                foreach (JsonProperty field in component.Value.EnumerateObject())
                {
                    FieldInfo info = type.GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    info.SetValue(added, field.Value.Deserialize(info.FieldType, fieldOptions));
                }
            }
            return gameObject;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    /// <summary>
    /// Holds no image data in this stub, unlike Unity's Sprite, which carries a texture and its
    /// rect.
    /// </summary>
    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public bool resizeTextForBestFit;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}
