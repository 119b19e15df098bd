// Stand-in for the Unity engine: the host's side of it. It loads scenes, runs frames, takes input
// and keeps what was drawn in the last frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60f;
        public const float FixedTime = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static string levelToLoad;
        static float fixedAccumulator;
        static Type[] gameTypes;

        internal static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();

        public static bool QuitRequested { get; internal set; }
        public static string LoadedLevel { get; private set; } = "";
        public static Action<string> Print = Console.WriteLine;

        /// <summary>What the last frame drew: labels, buttons and textures with their rects.</summary>
        public static List<GUI.Drawn> Drawn => GUI.lastFrame;

        /// <summary>The sources playing now: clip name, volume and looping.</summary>
        public static List<string> Sounds() => Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<AudioSource>())
            .Where(a => a.isPlaying).Select(a => string.Format("{0} volume {1:0.##}{2}", a.clip ? a.clip.name : "(no clip)", a.volume, a.loop ? " looping" : "")).ToList();

        internal static void Register(GameObject go) => objects.Add(go);

        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed).ToList();

        internal static void Report(Exception e) => Print("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        internal static void RequestLevel(string name) => levelToLoad = name;

        /// <summary>Loads a scene at once, as the host does for the first one.</summary>
        public static void LoadLevel(string name)
        {
            levelToLoad = name;
            EndOfFrame();
        }

        /// <summary>Destroys every object, kept ones too, and clears input and time: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Live()) DestroyNow(go);
            objects.Clear();
            Scripts.Clear();
            toDestroy.Clear();
            levelToLoad = null;
            LoadedLevel = "";
            fixedAccumulator = 0;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            GUI.lastFrame.Clear();
            Time.timeScale = 1;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void PressKey(KeyCode key) => Input.pendingDown.Add(key);
        public static void ReleaseKey(KeyCode key) => Input.pendingUp.Add(key);

        /// <summary>Presses the mouse at a point in GUI coordinates (y down).</summary>
        public static void PressMouse(float x, float y) => Input.pendingMouse = new Vector2(x, y);
        public static void ReleaseMouse() => Input.pendingRelease = true;

        public static void Frames(int n)
        {
            for (int i = 0; i < n && !QuitRequested; i++) Frame();
        }

        /// <summary>Presses a key for one frame, or frames more, then lets it go.</summary>
        public static void Key(KeyCode key, int frames = 0)
        {
            PressKey(key);
            Frames(frames + 1);
            ReleaseKey(key);
            Frames(1);
        }

        /// <summary>Presses the mouse at a GUI point (y down) for one frame, or frames more.</summary>
        public static void Tap(float x, float y, int frames = 0)
        {
            PressMouse(x, y);
            Frames(frames + 1);
            ReleaseMouse();
            Frames(1);
        }

        /// <summary>
        /// Taps the centre of the button, label or texture showing that text (buttons first); false
        /// when nothing in the last frame shows it.
        /// </summary>
        public static bool Click(string text, int frames = 0)
        {
            Func<string, string> flat = t => (t ?? "").Replace("\\n", "\n").Replace("\n", " ");
            GUI.Drawn d = Drawn.Where(x => string.Equals(flat(x.Text), flat(text), StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => x.Kind == "button" ? 0 : x.Kind == "label" ? 1 : 2).FirstOrDefault();
            if (d == null) return false;
            Tap(d.Rect.center.x, d.Rect.center.y, frames);
            return true;
        }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            Input.BeginFrame();
            GUI.click = Input.GetMouseButtonDown(0) ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : (Vector2?)null;
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= FixedTime && Time.timeScale > 0)
            {
                fixedAccumulator -= FixedTime;
                Time.fixedStepping = true;
                Each("FixedUpdate");
                Physics.Simulate(FixedTime);
                Time.fixedStepping = false;
            }
            Each("Update");
            foreach (MonoBehaviour mb in Scripts.ToList())
                foreach (Coroutine c in mb.coroutines.ToList())
                {
                    if (mb && mb.gameObject.activeInHierarchy) c.Step();
                    if (c.done) mb.coroutines.Remove(c);
                }
            Each("LateUpdate");
            GUI.BeginFrame();
            // One OnGUI call per script per frame here; Unity calls it several times a frame, once
            // per event.
            foreach (MonoBehaviour mb in Runnable("OnGUI"))
            {
                GUI.ResetState();
                mb.Send("OnGUI");
            }
            GUI.EndFrame();
            EndOfFrame();
        }

        static void RunStarts()
        {
            List<MonoBehaviour> pending;
            while ((pending = Scripts.Where(s => !s.started && s && s.enabled && s.gameObject.activeInHierarchy).ToList()).Count > 0)
                foreach (MonoBehaviour mb in pending)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
        }

        static IEnumerable<MonoBehaviour> Runnable(string message) =>
            Scripts.Where(s => s.Has(message)).ToList().Where(s => s.started && s && s.enabled && s.gameObject.activeInHierarchy);

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Runnable(message)) mb.Send(message);
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                List<Object> now = toDestroy.ToList();
                toDestroy.Clear();
                foreach (Object o in now) DestroyNow(o);
            }
            objects.RemoveAll(o => o.destroyed);
            Scripts.RemoveAll(s => s.destroyed);
            if (levelToLoad == null) return;
            string name = levelToLoad;
            levelToLoad = null;
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keptOnLoad)) DestroyNow(go);
            objects.RemoveAll(o => o.destroyed);
            Scripts.RemoveAll(s => s.destroyed);
            LoadedLevel = name;
            Time.timeSinceLevelLoad = 0;
            // Unity builds a scene from its saved objects; here each load makes a tagged camera
            // and adds the script named after the scene.
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            Type script = GameTypes().FirstOrDefault(t => (t.Name == name || t.Name == name + "Scene") && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (script == null) Print("Scene '" + name + "' has no script of that name.");
            else new GameObject(name).AddComponent(script);
        }

        /// <summary>Every type of the assemblies beside the engine, loading those not yet loaded, as Unity loads the game's scripts.</summary>
        internal static Type[] GameTypes()
        {
            if (gameTypes != null) return gameTypes;
            foreach (string dll in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                try { System.Reflection.Assembly.LoadFrom(dll); } catch (Exception) { }
            return gameTypes = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (Exception) { return new Type[0]; } }).ToArray();
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                go.destroyed = true;
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.Skip(1).ToList()) DestroyNow(c);
                go.transform.SetParent(null, false);
                go.transform.destroyed = true;
                return;
            }
            if (o is Transform t)
            {
                DestroyNow(t.gameObject);
                return;
            }
            if (o is Component comp)
            {
                if (comp is MonoBehaviour mb && mb.awoken)
                {
                    mb.StopAllCoroutines();
                    if (mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("OnDisable");
                    mb.Send("OnDestroy");
                }
                comp.gameObject.components.Remove(comp);
            }
            o.destroyed = true;
        }
    }
}
