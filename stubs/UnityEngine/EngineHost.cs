// Stand-in for the Unity engine: not the engine, only what the game's scripts call, so that they run here.
// EngineHost is the stand-in's own, not the engine's: it is the host's part, which the start and the
// tests drive in place of the engine's player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        static int s_Frame;

        /// <summary>
        /// Runs one frame: advances the clock, runs Start and Update, then resumes coroutines.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            s_Frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Component component in LiveComponents())
            {
                if (!component.started && component.Live)
                {
                    component.started = true;
                    component.Call("Start");
                }
            }
            foreach (Component component in LiveComponents())
            {
                if (component.started && component.Live)
                {
                    component.Call("Update");
                }
            }
            foreach (Routine routine in s_Routines.ToArray())
            {
                if (!routine.owner.Live)
                {
                    s_Routines.Remove(routine);
                }
                else if (routine.frame < s_Frame && Time.time >= routine.resumeAt && !Step(routine))
                {
                    s_Routines.Remove(routine);
                }
            }
            s_Pressed.Clear();
        }

        static Component[] LiveComponents()
        {
            return objects.SelectMany(go => go.components).Where(component => component is MonoBehaviour && component.Live).ToArray();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine))
            {
                s_Routines.Add(routine);
            }
        }

        /// <summary>
        /// Runs to the next yield: null waits a frame, WaitForSeconds waits on Time.time.
        /// </summary>
        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = s_Frame;
            routine.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
            return true;
        }

        /// <summary>
        /// Holds a key down from the next frame on; GetKeyDown sees it on that frame alone.
        /// </summary>
        public static void Press(KeyCode key)
        {
            s_Held.Add(key);
            s_Pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            s_Held.Remove(key);
        }

        /// <summary>
        /// Destroys the whole scene and sets the clock and the keys back, between tests.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            s_Routines.Clear();
            s_Held.Clear();
            s_Pressed.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
        }

        internal static bool GetKey(KeyCode key)
        {
            return s_Held.Contains(key);
        }

        internal static bool GetKeyDown(KeyCode key)
        {
            return s_Pressed.Contains(key);
        }
    }

    public enum KeyCode
    {
        Space,
        W,
        A,
        S,
        D,
        LeftShift,
        LeftControl,
        Mouse0
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return EngineHost.GetKey(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.GetKeyDown(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
