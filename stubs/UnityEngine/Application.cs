// Stand-in for Unity's Application (UnityEngine): scene loading through the engine loop, the data folder (set by the host) and OpenURL, which only prints.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The folder holding Resources/; the host sets it.
        /// </summary>
        public static string dataPath = Environment.CurrentDirectory;

        public static bool runInBackground;

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
        }

        /// <summary>
        /// Loads the scene at the end of the current frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name, null);
        }

        /// <summary>
        /// As LoadLevel; the operation is done once the scene is loaded.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(name, operation);
            return operation;
        }
    }
}
