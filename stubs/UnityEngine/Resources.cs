// Stand-in for Unity's Resources (UnityEngine): Load reads a ScriptableObject from <Application.dataPath>/Resources/<path>.json into its public fields, and a TextAsset from <path>.txt.
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// The asset at path (without extension) under Resources/, or null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string textFile = Path.Combine(Application.dataPath, "Resources", path + ".txt");
                return File.Exists(textFile) ? new TextAsset { text = File.ReadAllText(textFile), name = Path.GetFileName(path) } as T : null;
            }
            string file = Path.Combine(Application.dataPath, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            T asset = JsonSerializer.Deserialize<T>(File.ReadAllText(file), options);
            if (asset != null)
                asset.name = Path.GetFileName(path);
            return asset;
        }

        /// <summary>
        /// The asset is dropped: references to it compare equal to null, so the next Load reads it again.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            assetToUnload.destroyed = true;
        }
    }
}
