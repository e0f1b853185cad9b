// Stand-in for the Unity engine (not Unity's code): the log, written to stderr.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        internal static event Action<string> Logged;

        public static void Log(object message) => Write("" + message);
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogException(Exception exception) => Write("Exception: " + exception);

        static void Write(string line)
        {
            Console.Error.WriteLine(line);
            Logged?.Invoke(line);
        }
    }
}
