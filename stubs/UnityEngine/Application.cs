// Plain stand-in for Unity's Application, Time and Debug. Host side: Application.levels (scenes by
// name, built in code), RunFrame (one frame of the given length) and Quit (destroys every object).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
        public static string loadedLevelName;
        /// <summary>
        /// A folder under the system temp path in this stub, whereas Unity gives a per-application
        /// persistent folder.
        /// </summary>
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "TimeManagerEngine");

        public static string streamingAssetsPath
        {
            get { return System.IO.Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer here, whereas Unity reports the platform actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void LoadLevel(string name)
        {
            Unload(false);
            loadedLevelName = name;
            levels[name]();
        }

        public static void Quit()
        {
            Unload(true);
        }

        static void Unload(bool all)
        {
            foreach (var go in Object.objects.Where(o => o.transform.parent == null && (all || !o.keep)).Reverse().ToList())
            {
                Object.Destroy(go);
            }
        }

        public static void RunFrame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Object.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in behaviours.Where(b => b.isOn && b.enabled && !b.started))
            {
                mb.started = true;
                var routine = mb.Call("Start") as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            foreach (var mb in behaviours)
            {
                if (mb.isOn && mb.enabled) mb.Call("Update");
            }
            foreach (var mb in behaviours)
            {
                if (mb.isOn) mb.RunCoroutines();
            }
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class HideInInspector : System.Attribute
    {
    }
}
