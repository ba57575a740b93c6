// Stand-in for what the Unity player does around the scripts: the scene's objects, scene loading, the frame loop
// (Awake, Start, Update, coroutines) and the touch. Only the host (example/, tests/) calls its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static (string name, AsyncOperation operation)? pendingScene;
        static bool quiet;

        internal static string activeScene;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void OpenPlayerPrefs(string file) => PlayerPrefs.Open(file);

        // 次のフレームでこのワールド座標をタッチする
        public static void Touch(Vector2 point)
        {
            Input.mousePosition = point;
            Input.touched = true;
        }

        public static void Frame(float seconds)
        {
            if (pendingScene is var (name, operation))
            {
                pendingScene = null;
                LoadScene(name);
                operation.isDone = true;
            }
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            var running = coroutines.ToArray();

            while (Behaviours().FirstOrDefault(b => !b.awoken) is MonoBehaviour waking)
            {
                waking.awoken = true;
                Call(waking, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (var coroutine in running)
            {
                if (coroutine.routine.Current is AsyncOperation waiting && !waiting.isDone) continue;
                // A coroutine is dropped only when its owner is destroyed; Unity also stops it
                // when the owner's GameObject is deactivated, but here it keeps running.
                if (!coroutine.owner || !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
            }
            Input.touched = false;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// The old scene's root objects go and the new scene is built at once, whereas Unity's
        /// SceneManager.LoadScene completes the load in the next frame.
        /// </summary>
        internal static void LoadScene(string name)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                if (!obj.dontDestroy && obj.transform.parent == null) Object.Destroy(obj);
            }
            activeScene = name;
            quiet = true;
            scenes[name]();
            quiet = false;
            Say("scene " + name + " loaded");
        }

        internal static AsyncOperation LoadSceneLater(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            pendingScene = (name, operation);
            return operation;
        }

        internal static void Reset()
        {
            foreach (GameObject obj in objects.ToArray()) obj.Remove();
            coroutines.Clear();
            pendingScene = null;
            Time.timeScale = 1f;
            Input.touched = false;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine));
        }

        // クラスと基底クラスから探す(privateも)
        internal static void Call(Component target, string method)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (info != null)
                {
                    info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal static void Say(string line)
        {
            if (!quiet) Console.WriteLine(line);
        }
    }
}
