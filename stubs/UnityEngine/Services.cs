// Stand-in for Unity's phone services (not Unity's code): sign-in with no account, Java calls for a share intent, vibration; each says what happened on stdout.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always fails at once; Unity hands authentication to the platform's
                // social service.
                Console.WriteLine("Sign-in: no account on this device, not signed in");
                callback(false);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ShowAchievementsUI() =>
            Console.WriteLine("Achievements UI: not shown, not signed in");
    }

    /// <summary>
    /// A Java object: an Intent keeps its action, type and extras; java.io.File asks the real file
    /// system; android.net.Uri holds a file URI; the current activity's startActivity prints the intent.
    /// </summary>
    public class AndroidJavaObject
    {
        /// <summary>Every intent started, in order.</summary>
        public static readonly List<AndroidJavaObject> StartedActivities = new List<AndroidJavaObject>();

        public readonly string ClassName;
        public string Action, Type, Value;
        public readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
            if (args.Length > 0) Value = args[0]?.ToString();
        }

        public void Call(string method, params object[] args) => Call<object>(method, args);

        public T Call<T>(string method, params object[] args)
        {
            // Only these five class and method pairs answer; Unity's AndroidJavaObject forwards
            // any call to the Java VM through JNI.
            switch (ClassName + "." + method)
            {
                case "android.content.Intent.setAction": Action = (string)args[0]; return (T)(object)this;
                case "android.content.Intent.setType": Type = (string)args[0]; return (T)(object)this;
                case "android.content.Intent.putExtra": Extras[(string)args[0]] = args[1]; return (T)(object)this;
                case "java.io.File.exists": return (T)(object)System.IO.File.Exists(Value);
                case "android.app.Activity.startActivity":
                    var intent = (AndroidJavaObject)args[0];
                    StartedActivities.Add(intent);
                    Console.WriteLine("Share: " + intent);
                    return default;
            }
            throw new InvalidOperationException("No Java method " + ClassName + "." + method + " on this machine");
        }

        public override string ToString() =>
            ClassName == "android.content.Intent"
                ? "intent " + Action + " type " + Type + string.Concat(Extras.Select(e => "\n  " + e.Key + " = " + e.Value))
                : Value ?? ClassName;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field)
        {
            if (ClassName == "com.unity3d.player.UnityPlayer" && field == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            if (ClassName == "android.content.Intent" && field.StartsWith("ACTION_"))
                return (T)(object)("android.intent.action." + field.Substring(7));
            if (ClassName == "android.content.Intent" && field.StartsWith("EXTRA_"))
                return (T)(object)("android.intent.extra." + field.Substring(6));
            throw new InvalidOperationException("No Java field " + ClassName + "." + field + " on this machine");
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            if (ClassName == "android.net.Uri" && method == "fromFile")
                return (T)(object)new AndroidJavaObject("android.net.Uri", "file://" + ((AndroidJavaObject)args[0]).Value);
            throw new InvalidOperationException("No Java method " + ClassName + "." + method + " on this machine");
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only prints a line; Unity vibrates the device on phones.
        /// </summary>
        public static void Vibrate() => Console.WriteLine("Vibrate");
    }
}
