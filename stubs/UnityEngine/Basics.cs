// Stand-in for Unity's static services (Time, Input, Debug, Application, Screen, SystemInfo,
// PlayerPrefs, Resources) and its asset types. Art is a blank placeholder; text assets are read
// from the Resources folder; PlayerPrefs is a real file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = Player.FrameStep;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return Player.FrameCount; } }

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            unscaledTime += step;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = 0f;
            timeScale = 1f;
        }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button (0) ever reports a press. Unity also reports the right (1) and
            // middle (2) buttons.
            return button == 0 && Player.MouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Player.MouseUp;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("[log] exception: " + exception);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>
        /// Settable here, unlike Unity, where this property is read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.GetFullPath("save");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static int targetFrameRate { get; set; }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 1136 whatever the window. In Unity these follow the real screen or
        /// window size.
        /// </summary>
        public static int width { get { return 640; } }
        public static int height { get { return 1136; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "headless-device"; } }
        public static string deviceModel { get { return "headless"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    // Kept in a file under Application.persistentDataPath; Save writes it.
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                        {
                            values[p.Key] = p.Value.ValueKind == JsonValueKind.String ? (object)p.Value.GetString()
                                : p.Value.TryGetInt32(out int i) ? (object)i : (float)p.Value.GetDouble();
                        }
                    }
                }
                return values;
            }
        }

        internal static void Reset()
        {
            values = null;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Nothing reaches the file until Save is called. Unity also writes pending changes when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; } = 1;
        public int height { get; protected set; } = 1;
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        // Nothing is drawn, so a pixel's colour is not kept.
        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }

        // A blank picture still encodes as a valid image file: a one-pixel PNG.
        public byte[] EncodeToPNG()
        {
            return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
        }

        /// <summary>
        /// Returns the PNG bytes, unlike Unity, which encodes JPEG data here.
        /// </summary>
        public byte[] EncodeToJPG()
        {
            return EncodeToPNG();
        }
    }

    public class Sprite : Object
    {
        private Texture2D spriteTexture;

        public Texture2D texture
        {
            get { return spriteTexture ?? (spriteTexture = new Texture2D { name = name }); }
        }

        public Rect rect
        {
            // The texture behind this is always blank and one pixel, so this rect is always (0, 0,
            // 1, 1). In Unity it is the sprite's region within its texture.
            get { return new Rect(0, 0, texture.width, texture.height); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
    }

    public class TextAsset : Object
    {
        private string content = "";

        public TextAsset()
        {
        }

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }

        public byte[] bytes
        {
            get { return Encoding.UTF8.GetBytes(content); }
        }
    }

    // Text assets come from the Resources folder; art is a blank placeholder named after the path.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Player.ResourcesPath, path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null && (type == typeof(TextAsset) || type == typeof(Object)))
            {
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                return null;
            }
            if (type == typeof(GameObject))
            {
                // Prefabs are never loaded: a GameObject request always gives null, while Unity
                // returns the prefab when it exists.
                return null;
            }
            // Any other type, such as Sprite or AudioClip, gets a fresh blank object even when no
            // file exists. Unity returns null for a missing asset.
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = Path.GetFileName(path);
            return blank;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Always empty, where Unity returns every asset of the type under that folder.
            return new T[0];
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }

        public static string EscapeURL(string s, Encoding e)
        {
            return Uri.EscapeDataString(s);
        }
    }
}
