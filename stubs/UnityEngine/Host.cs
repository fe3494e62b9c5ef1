// Stand-in for the Unity engine, which can't be had here: the host's part. It plays frames in fixed
// steps of game time, presses keys and the mouse as a player would, and keeps what the game asked
// of the engine: the scene to load, the addresses opened and whether it quit.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const double Step = 1.0 / 60;
        const double Slack = 1e-6;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static double now;
        static double played;
        internal static KeyCode? keyDown;
        static KeyCode? keyPressed;
        static GameObject held;
        static object sceneToLoad;

        /// <summary>
        /// The last scene the game asked for, by index or by name.
        /// </summary>
        public static object SceneAsked { get; private set; }

        public static List<string> OpenedUrls { get; } = new List<string>();

        public static bool HasQuit { get; internal set; }

        /// <summary>
        /// An empty scene at time 0, nothing asked yet.
        /// </summary>
        public static void Reset()
        {
            Application.loadedLevel = 0;
            roots.ToList().ForEach(o => o.Remove());
            timers.Clear();
            toDestroy.Clear();
            now = 0;
            played = 0;
            keyPressed = null;
            held = null;
            SceneAsked = null;
            sceneToLoad = null;
            OpenedUrls.Clear();
            HasQuit = false;
            AudioListener.pause = false;
        }

        /// <summary>
        /// Loads scene index: every object that was not kept with DontDestroyOnLoad is removed, and
        /// the caller builds the new scene's objects.
        /// </summary>
        public static void Load(int index)
        {
            Application.loadedLevel = index;
            roots.Where(o => !o.kept).ToList().ForEach(o => o.Remove());
        }

        /// <summary>
        /// Plays the frames that fall in the given span of game time. Each frame: Start for new
        /// behaviours, then the clock moves on a step, Update and LateUpdate run, due Invokes and
        /// coroutines resume, and what was destroyed or asked to load goes at its end.
        /// </summary>
        public static void Play(double seconds)
        {
            played += seconds;
            while (now + Step <= played + Slack)
            {
                MonoBehaviour starting;
                while ((starting = Behaviours().FirstOrDefault(b => !b.started)) != null)
                {
                    starting.started = true;
                    starting.Call("Start", null);
                }
                now += Step;
                keyDown = keyPressed;
                keyPressed = null;
                foreach (MonoBehaviour behaviour in Behaviours().ToList())
                {
                    if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.Call("Update", null);
                    }
                }
                keyDown = null;
                foreach (MonoBehaviour behaviour in Behaviours().ToList())
                {
                    behaviour.Call("LateUpdate", null);
                }
                foreach (Timer timer in timers.Where(t => t.Due <= now + Slack).OrderBy(t => t.Due).ToList())
                {
                    if (timers.Remove(timer) && !timer.Owner.destroyed)
                    {
                        if (timer.Routine == null)
                        {
                            timer.Owner.Call(timer.Method, null);
                        }
                        else
                        {
                            Resume(timer);
                        }
                    }
                }
                foreach (Object obj in toDestroy.ToList())
                {
                    if (obj is GameObject gameObject)
                    {
                        gameObject.Remove();
                    }
                    else if (obj is Component component)
                    {
                        component.gameObject.components.Remove(component);
                        component.destroyed = true;
                    }
                }
                toDestroy.Clear();
                if (sceneToLoad != null)
                {
                    Load(sceneToLoad is int index ? index : Application.loadedLevel);
                    sceneToLoad = null;
                }
            }
        }

        /// <summary>
        /// The key reads as pressed during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keyPressed = key;
        }

        /// <summary>
        /// A press at a screen point sends OnMouseDown to the nearest active object whose enabled
        /// BoxCollider lies under it.
        /// </summary>
        public static void MouseDown(Vector3 point)
        {
            Input.mousePosition = point;
            held = All().Where(o => o.activeInHierarchy && o.GetComponent<BoxCollider>() != null && o.GetComponent<BoxCollider>().enabled
                    && Contains(o.GetComponent<BoxCollider>().bounds, point))
                .OrderBy(o => o.transform.position.z).FirstOrDefault();
            held?.SendMessage("OnMouseDown");
        }

        /// <summary>
        /// Moving while the mouse is held sends OnMouseDrag to the object pressed.
        /// </summary>
        public static void MouseMove(Vector3 point)
        {
            Input.mousePosition = point;
            held?.SendMessage("OnMouseDrag");
        }

        public static void MouseUp(Vector3 point)
        {
            Input.mousePosition = point;
            held?.SendMessage("OnMouseUp");
            held = null;
        }

        internal static void Ask(object scene)
        {
            SceneAsked = scene;
            sceneToLoad = scene;
        }

        internal static IEnumerable<GameObject> All()
        {
            return roots.ToList().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return All().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);
        }

        static bool Contains(Bounds bounds, Vector3 point)
        {
            return System.Math.Abs(point.x - bounds.center.x) <= bounds.size.x / 2 && System.Math.Abs(point.y - bounds.center.y) <= bounds.size.y / 2;
        }

        /// <summary>
        /// Runs a coroutine to its next yield and waits for the time it names, or for the next frame.
        /// </summary>
        internal static void Resume(Timer timer)
        {
            if (timer.Routine.MoveNext())
            {
                timer.Due = now + (timer.Routine.Current is WaitForSeconds wait ? wait.seconds : 0);
                timers.Add(timer);
            }
        }

        internal class Timer
        {
            public MonoBehaviour Owner;
            public string Method;
            public IEnumerator Routine;
            public double Due;
        }
    }
}
