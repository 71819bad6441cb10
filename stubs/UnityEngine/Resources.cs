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
            bool isText = typeof(T) == typeof(TextAsset);
            string file = Path.Combine(Application.dataPath, "Resources", path + (isText ? ".txt" : ".json"));
            if (!File.Exists(file))
                return null;
            string content = File.ReadAllText(file);
            T asset = isText ? new TextAsset { text = content } as T : JsonSerializer.Deserialize<T>(content, options);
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
