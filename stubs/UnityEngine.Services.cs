// Stand-in for UnityEngine's static services: Time, Input, Camera, Physics2D, PlayerPrefs (kept in a text file that
// the host names), Resources (PNG files under the output's Resources/), Debug and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The static services read fields that the host sets. PlayerPrefs here holds only ints and
    /// rewrites its file on every change, whereas Unity writes to disk on Save or on quit.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool touched;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => touched && button == 0;
    }

    // 画面はワールドと同じ単位で測る
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) =>
            Host.objects.Where(obj => obj.activeInHierarchy).Select(obj => obj.GetComponent<BoxCollider2D>())
                .FirstOrDefault(coll => coll != null && coll.enabled && Contains(coll, point));

        static bool Contains(BoxCollider2D coll, Vector2 point)
        {
            Vector3 center = coll.transform.position;
            return Math.Abs(point.x - center.x - coll.offset.x) <= coll.size.x / 2 && Math.Abs(point.y - center.y - coll.offset.y) <= coll.size.y / 2;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs = new Dictionary<string, int>();
        static string path;

        internal static void Open(string file)
        {
            path = file;
            prefs = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
            Save("PlayerPrefs: " + key + " = " + value);
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save("PlayerPrefs: all deleted");
        }

        static void Save(string said)
        {
            File.WriteAllLines(path, prefs.Select(kv => kv.Key + "=" + kv.Value));
            Host.Say(said);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Texture2D(path, file) : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            Texture2D texture = Load(path) as Texture2D;
            return (typeof(T) == typeof(Sprite) && texture != null ? Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero) : (Object)texture) as T;
        }

        /// <summary>
        /// The empty body unloads nothing and returns void, unlike Unity, which frees unreferenced
        /// assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Say(message.ToString());
    }

    public static class Application
    {
        // DontDestroyOnLoadのものも含めて全部消し、時間と入力を戻す
        public static void Quit() => Host.Reset();
    }
}
