// Stand-in for the Unity engine's platform services: Application, Screen, PlayerPrefs, Resources, the
// assets, AudioSource (the speaker, which writes what it plays), Debug, SystemInfo and the bridge to the
// phone's Java side (AndroidJavaClass, which calls the C# class of that full name).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        LinuxPlayer
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        English
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Only stored here; in Unity, setting it changes whether and when the device's screen goes
        /// to sleep.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>Android, the phone this build is for.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>
        /// Only stored here, whereas Unity uses it to cap how often frames are rendered.
        /// </summary>
        public static int targetFrameRate;

        /// <summary>PERSISTENT_DATA_PATH, else a folder of the user's; created on first read.</summary>
        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Assembly-CSharp");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>
        /// Any culture whose name does not start with zh gives English here, whereas Unity reports
        /// the device's own language from a much longer list.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
    }

    /// <summary>Kept in PlayerPrefs.txt in persistentDataPath as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
            : new Dictionary<string, string>();

        /// <summary>
        /// A stored value that is not an integer makes int.Parse throw here, whereas Unity returns
        /// the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Resources
    {
        /// <summary>A prefab that the host registered, or the asset file at path under Resources/ beside
        /// the program; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return Player.LoadPrefab(path) as T;
            }
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            // Assets other than TextAsset come back empty, with only a name, whereas Unity loads
            // the clip's or sprite's data.
            T asset = Activator.CreateInstance<T>();
            asset.name = Path.GetFileName(path);
            if (asset is TextAsset text)
            {
                text.text = File.ReadAllText(file);
            }
            return asset;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>The speaker: writes a line naming what it plays.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public AudioClip clip;
        public bool loop;

        public void Play() => Say(clip, loop ? "loop" : "play");
        public void PlayOneShot(AudioClip shot) => Say(shot, "one shot");

        void Say(AudioClip c, string how) =>
            Debug.Log(string.Format(CultureInfo.InvariantCulture, "Speaker: {0} {1}, volume {2}, pitch {3}", how, c?.name, volume, pitch));
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class Rigidbody2D : Component
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class SystemInfo
    {
        /// <summary>A stable id read from this machine.</summary>
        public static string deviceUniqueIdentifier =>
            File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
    }

    public class AndroidJavaObject
    {
        internal readonly object wrapped;

        internal AndroidJavaObject(object wrapped) => this.wrapped = wrapped;
    }

    /// <summary>Calls the static methods of the C# class whose full name is className.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type type;

        public AndroidJavaClass(string className) : base(null) =>
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);

        public void CallStatic(string methodName, params object[] args) => Call(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object result = Call(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(result) : (T)result;
        }

        object Call(string methodName, object[] args)
        {
            args = args.Select(a => a is AndroidJavaObject j ? j.wrapped : a).ToArray();
            return type.GetMethod(methodName, args.Select(a => a.GetType()).ToArray()).Invoke(null, args);
        }
    }
}
