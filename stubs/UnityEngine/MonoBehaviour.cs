// Plain stand-in for Unity's MonoBehaviour and coroutines: messages called by name on the most
// derived class, coroutines resumed by Application.RunFrame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal bool awoken, started, isOn;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled && !isOn && gameObject.activeInHierarchy && !destroyed)
            {
                isOn = true;
                Call("OnEnable");
            }
        }

        internal void Deactivate()
        {
            coroutines.ForEach(c => c.done = true);
            coroutines.Clear();
            if (isOn)
            {
                isOn = false;
                Call("OnDisable");
            }
        }

        internal object Call(string methodName, object value = null)
        {
            MethodInfo m;
            string key = GetType().FullName + "." + methodName;
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                }
                methods[key] = m;
            }
            if (m == null) return null;
            // Exceptions from a message reach the caller here, whereas Unity logs them and goes on
            // with other scripts.
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var c = StartCoroutine((IEnumerator)Call(methodName));
            c.name = methodName;
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.Where(c => c.name == methodName).ToList().ForEach(c => c.done = true);
        }

        internal void RunCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                if (!c.done && Time.frameCount > c.frame && Time.time >= c.resumeAt && (c.wait == null || c.wait.done)) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal int frame;
        internal float resumeAt;
        internal Coroutine wait;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            frame = Time.frameCount;
            // Only Coroutine and WaitForSeconds are waited on. WaitForEndOfFrame resumes on a
            // later frame here, while Unity resumes it at the end of the same frame.
            wait = routine.Current as Coroutine;
            var seconds = routine.Current as WaitForSeconds;
            resumeAt = seconds == null ? 0 : Time.time + seconds.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WWW
    {
        public string text;

        /// <summary>
        /// Reads a local file at once, unlike Unity's WWW, which downloads asynchronously.
        /// </summary>
        public WWW(string url) { text = System.IO.File.ReadAllText(url.Replace("file://", "")); }
    }
}
