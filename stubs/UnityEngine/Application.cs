// Stand-in for the Unity engine (not Unity's code): application facts (an Android phone), scene loading and the screen.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath;

        /// <summary>
        /// Always Android here, whatever machine runs it, unlike Unity, which reports the real
        /// platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability =>
            Engine.NetworkOn ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        public static string persistentDataPath => dataPath ?? ReadDataPath();
        public static string loadedLevelName => Engine.ActiveSceneName;

        // From the PERSISTENT_DATA_PATH setting, else a folder under the user's home.
        internal static string ReadDataPath()
        {
            dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
            if (string.IsNullOrEmpty(dataPath))
                dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
            Directory.CreateDirectory(dataPath);
            return dataPath;
        }

        public static void LoadLevel(int index) => Engine.LoadScene(index);
        public static void LoadLevel(string name) => Engine.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800 here; Unity gives the real screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 800;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A hash of machine and user names here, not the device identifier Unity reads.
        /// </summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.LoadScene(index);
        public static void LoadScene(string name) => Engine.LoadScene(name);
        public static AsyncOperation LoadSceneAsync(int index) { Engine.LoadScene(index); return Engine.LoadOperation(); }
        public static AsyncOperation LoadSceneAsync(string name) { Engine.LoadScene(name); return Engine.LoadOperation(); }
    }
}
