// Stand-in for the Unity engine's player loop. Not a Unity API: the host and the tests call
// Engine.Frame() to run one frame; each frame advances the clock by one step of the target frame rate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal enum Phase { Update, EndOfFrame }
        internal class Invocation { public string method; public float due; public float repeat; }

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();

        /// <summary>Folders and platform the engine reports through Application; set before the game starts.</summary>
        public static string DataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "Assets");
        public static string PersistentDataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? "persistent");
        public static RuntimePlatform Platform = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.WindowsPlayer;

        /// <summary>Every active object at the top of the scene.</summary>
        public static IEnumerable<GameObject> SceneRoots { get { return Roots.Where(r => !r.destroyed).ToArray(); } }

        /// <summary>Runs one frame: Start for new behaviours, Update, coroutines, Invoke, LateUpdate, end of frame, destroys.</summary>
        public static void Frame()
        {
            // Each frame adds exactly one step, 1/targetFrameRate seconds, or 1/30 when no rate is
            // set, instead of measured time. For example, a target of 60 advances the clock by
            // about 0.0167 s per frame.
            float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.Advance(step);
            MonoBehaviour[] live = Behaviours.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started || mb.destroyed) continue;
                mb.started = true;
                Lifecycle.Call(mb, "Start");
            }
            RunMessage(live, "Update");
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (co.Ready(Phase.Update)) co.Step(Phase.Update);
                foreach (Invocation inv in mb.invokes.ToArray())
                {
                    if (Time.time < inv.due || !mb.isActiveAndEnabled) continue;
                    if (inv.repeat > 0) inv.due += inv.repeat; else mb.invokes.Remove(inv);
                    MethodInfo m = Lifecycle.FindMethod(mb.GetType(), inv.method, 0);
                    try { m?.Invoke(mb, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                }
            }
            RunMessage(live, "LateUpdate");
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (!mb.destroyed && co.Ready(Phase.EndOfFrame)) co.Step(Phase.EndOfFrame);
            foreach (var d in destroyQueue.ToArray())
            {
                if (d.due > Time.time) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            Behaviours.RemoveAll(b => b.destroyed);
        }

        static void RunMessage(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour mb in live)
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Lifecycle.Call(mb, message);
        }

        /// <summary>Destroys everything in the scene and resets the clock, as a new start of the player would.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots.ToArray()) DestroyNow(root);
            Roots.Clear();
            Behaviours.Clear();
            destroyQueue.Clear();
            Time.Reset();
            PlayerPrefs.Reload();
            Application.quitRequested = false;
        }

        internal static void QueueDestroy(Object obj, float due) { destroyQueue.Add((obj, due)); }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // A Transform is silently ignored here, whereas Unity logs an error when asked to
            // destroy one.
            if (obj is Transform) return;
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.gameObject.activeInHierarchy) { mb.StopAllCoroutines(); Lifecycle.Disable(mb); }
                    if (mb.awoken) Lifecycle.Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.activeInHierarchy) Lifecycle.Deactivate(go);
            DestroyTree(go);
            Transform parent = go.transform.parent;
            if (parent != null) parent.children.Remove(go.transform);
            Roots.Remove(go);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) Lifecycle.Call(mb, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }
    }

    public static class Time
    {
        static float clock, scaledClock, lastStep;
        public static float time { get { return scaledClock; } }
        public static float deltaTime { get { return lastStep * timeScale; } }
        public static float unscaledDeltaTime { get { return lastStep; } }
        public static float unscaledTime { get { return clock; } }
        public static float fixedTime { get { return scaledClock; } }
        /// <summary>
        /// Returns the frame clock, which grows only through Frame(), not wall-clock time as in
        /// Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return clock; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            lastStep = step;
            clock += step;
            scaledClock += step * timeScale;
            frameCount++;
        }
        internal static void Reset() { clock = scaledClock = lastStep = 0; frameCount = 0; timeScale = 1f; }
    }
}
