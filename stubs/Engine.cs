// Stand-in for the Unity player: frames, time, input, scenes, logging, attributes, and components that draw and sound nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static List<(float time, Object target, Action action)> schedule = new List<(float, Object, Action)>();

        internal static void Schedule(Object target, float seconds, Action action) => schedule.Add((Time.time + seconds, target, action));

        // one frame: physics, then Start and Update, then what Invoke and Destroy made due
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Physics2D.Step();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
                if (behaviour.live)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (var due in schedule.Where(item => item.time <= Time.time).OrderBy(item => item.time).ToList())
            {
                schedule.Remove(due);
                if (due.target)
                {
                    due.action();
                }
            }
            Input.EndFrame();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
        public static int frameCount;
    }

    public enum KeyCode { None, Return, Space, A, D, P, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> up = new HashSet<KeyCode>();
        /// <summary>
        /// Axes are set in code through SetAxis; Unity's Input has no such call and reads its axes
        /// from the Input Manager settings.
        /// </summary>
        static Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new Dictionary<string, (KeyCode, KeyCode)>();

        // a button is an axis with only a positive key
        public static void SetAxis(string axisName, KeyCode negative, KeyCode positive) => axes[axisName] = (negative, positive);

        public static void Press(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static float GetAxisRaw(string axisName) => (GetKey(axes[axisName].positive) ? 1 : 0) - (GetKey(axes[axisName].negative) ? 1 : 0);

        public static bool GetButtonDown(string buttonName) => GetKeyDown(axes[buttonName].positive);

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Application
    {
        public static bool isPlaying = true;

        public static List<Action> levels = new List<Action>();

        public static void Quit() => isPlaying = false;

        public static void LoadLevel(int index)
        {
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
            {
                root.DestroyNow();
            }
            levels[index]();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        /// <summary>
        /// Draws nothing here; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction)
        {
        }
    }

    public class HeaderAttribute(string header) : Attribute;

    public class SpaceAttribute(float height) : Attribute;

    public class HideInInspector : Attribute;

    public class Renderer : Behaviour;

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// SetBool and SetFloat only record the value here, while Unity's Animator feeds parameters
        /// to its controller's state machine.
        /// </summary>
        public void SetBool(string parameter, bool value) => parameters[parameter] = value;

        public void SetFloat(string parameter, float value) => parameters[parameter] = value;

        public override string ToString() => string.Concat(parameters.Where(p => p.Value is true).Select(p => " " + p.Key));
    }

    public class AudioClip : Object;

    public class AudioSource : Component
    {
        /// <summary>
        /// Prints a line where Unity would play the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine(name + " plays " + clip.name);

        public void Pause() => Console.WriteLine(name + " pauses its audio");

        public void UnPause() => Console.WriteLine(name + " resumes its audio");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
