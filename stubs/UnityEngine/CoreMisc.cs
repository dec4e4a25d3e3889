// Stands in for UnityEngine's Debug, Application, Screen, Resources and the inspector attributes.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum SystemLanguage { ChineseSimplified, English }

    public static class Application
    {
        static string s_PersistentDataPath;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Settable by the host and tests (default: a folder under the temp dir).</summary>
        public static string persistentDataPath
        {
            get { if (s_PersistentDataPath == null) { s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn"); Directory.CreateDirectory(s_PersistentDataPath); } return s_PersistentDataPath; }
            set => s_PersistentDataPath = value;
        }
        /// <summary>StreamingAssets beside the Resources folder.</summary>
        public static string streamingAssetsPath => Path.Combine(Path.GetDirectoryName(Engine.ResourcesRoot.TrimEnd('/', '\\')), "StreamingAssets");
        /// <summary>Settable by the host and tests (default English).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// Only logs a line and the process keeps running, unlike a Unity player build, where Quit
        /// closes the application.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 whatever the display, where Unity reports the real screen size.
        /// </summary>
        public static int width { get; } = 1080;
        public static int height { get; } = 1920;
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = LoadAsset(path, systemTypeInstance == typeof(Sprite));
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        static Object LoadAsset(string path, bool sprite)
        {
            if (Engine.s_Prefabs.TryGetValue(path, out var prefab)) return prefab;
            string key = sprite ? path + "|Sprite" : path;
            if (Engine.s_Assets.TryGetValue(key, out var cached)) return cached;
            string dir = Path.Combine(Engine.ResourcesRoot, Path.GetDirectoryName(path) ?? "");
            string fileName = Path.GetFileName(path);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, fileName + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == fileName && !f.EndsWith(".meta")) : null;
            if (file == null) return null;
            Object asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": case ".jpg":
                    // Every image becomes a blank 100 by 100 texture whatever the file holds,
                    // unlike Unity, which loads the image's real size and pixels.
                    if (!sprite) { asset = new Texture2D(100, 100); break; }
                    var tex = (Texture2D)LoadAsset(path, false);
                    asset = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    break;
                case ".mat": asset = new Material(); break;
                case ".ogg": case ".wav": case ".mp3": asset = new AudioClip(); break;
                case ".prefab":
                    var go = Engine.NewPrefab(fileName);
                    go.AddComponent<RectTransform>();
                    asset = go; break;
                default: return null;
            }
            asset.name = fileName;
            return Engine.s_Assets[key] = asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
