// Stand-in for the Unity engine, not the engine: scripts, their calls by name and the frame loop
// that a host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        class Pending { public string method; public float left; public float rate; }

        readonly List<Pending> invokes = new List<Pending>();
        internal bool awoken, started;

        internal bool live => gameObject.activeInHierarchy && enabled;

        /// <summary>Calls the method by name, private ones too, after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Pending { method = methodName, left = time, rate = repeatRate });
        }

        public static void print(object message) => Console.WriteLine(message);

        internal bool Call(string methodName, params object[] args)
        {
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
            return true;
        }

        internal void RunInvokes(float scaledDelta)
        {
            foreach (var p in invokes.ToList())
            {
                p.left -= scaledDelta;
                while (p.left <= 0f && alive)
                {
                    if (p.rate > 0f) p.left += p.rate; else invokes.Remove(p);
                    Call(p.method);
                    if (p.rate <= 0f) break;
                }
            }
        }
    }

    /// <summary>
    /// Not an engine name: what a host needs to drive the stand-in. Frames run Awake when an object
    /// is first active, Start before a script's first Update, Update while it is active and enabled,
    /// then the Invoke timers in scaled time.
    /// </summary>
    public static class Host
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static void Frame(float seconds)
        {
            Input.down.Clear();
            Input.down.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            Wake();
            foreach (var s in Scripts().Where(s => !s.started))
            {
                if (s.live) { s.started = true; s.Call("Start"); }
            }
            foreach (var s in Scripts())
            {
                if (s.live) s.Call("Update");
            }
            foreach (var s in Scripts()) s.RunInvokes(Time.deltaTime);
        }

        internal static void Wake()
        {
            foreach (var s in Scripts())
            {
                if (!s.awoken && s.gameObject.activeInHierarchy) { s.awoken = true; s.Call("Awake"); }
            }
        }

        static List<MonoBehaviour> Scripts() => GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
    }
}
