// Stand-in for the Unity engine: only the members that the scripts in src/ call, written from those
// scripts so that they build and run here. Nothing is drawn or heard; Engine.cs plays the host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame, this marks the object at once. A
        /// destroyed GameObject also stays in the scene and keeps its components.
        /// </summary>
        public static void Destroy(Object obj) {
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component {
            return components.Find(c => c is T) as T;
        }

        public static GameObject Find(string name) {
            return Engine.scene.Find(g => g.activeSelf && g.name == name);
        }

        /// <summary>Calls the named method on each component that has it.</summary>
        public void SendMessage(string methodName) {
            // A method that no component has is skipped silently here, unlike Unity, which by
            // default logs an error when a message has no receiver.
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awake, started;

        /// <summary>Runs the routine up to its first yield now; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type type) { }
    }

    public class Transform : Component {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
    }

    public class RectTransform : Transform {
        public Vector2 offsetMin, offsetMax;
    }

    public class Camera : Behaviour { }

    public class BoxCollider : Behaviour { }

    public class CanvasGroup : Component {
        public bool blocksRaycasts = true, interactable = true;
    }

    public class AudioClip : Object {
        public float length;
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        double playsUntil = double.NegativeInfinity;
        public bool isPlaying { get { return Engine.time < playsUntil; } }

        /// <summary>
        /// Unity's Play restarts the clip and will not play a disabled source. Here the end time
        /// only ever moves later, and the enabled flag is ignored.
        /// </summary>
        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip clip) {
            if (clip != null) playsUntil = Math.Max(playsUntil, Engine.time + clip.length);
        }
    }

    public class AnimationClip : Object {
        public float length;
    }

    public class RuntimeAnimatorController : Object {
        public AnimationClip[] animationClips;
    }

    public struct AnimatorStateInfo {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
        /// <summary>The host's stand-in for the controller's transitions: enters the named state.</summary>
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
        public bool Contains(Vector2 point) {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Color {
        public float r, g, b, a;
        public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState {
        public Color textColor;
    }

    public class GUIStyle {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
    }

    public struct Quaternion {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Degrees; turns about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) {
            return Multiply(Multiply(Axis(0, 1, 0, y), Axis(1, 0, 0, x)), Axis(0, 0, 1, z));
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees) {
            double half = degrees * Math.PI / 360, s = Math.Sin(half);
            return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
        }

        static Quaternion Multiply(Quaternion a, Quaternion b) {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        static double Dot(Quaternion a, Quaternion b) { return (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w; }

        /// <summary>Along the shorter arc, t clamped to 0..1.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
            t = Math.Clamp(t, 0f, 1f);
            double dot = Dot(a, b), sign = dot < 0 ? -1 : 1, angle = Math.Acos(Math.Min(Math.Abs(dot), 1));
            if (angle < 1e-9) return b;
            double wa = Math.Sin((1 - t) * angle) / Math.Sin(angle), wb = sign * Math.Sin(t * angle) / Math.Sin(angle);
            return new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y),
                                  (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
        }

        public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 1 - 1e-6; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
        public override bool Equals(object other) { return other is Quaternion q && this == q; }
        public override int GetHashCode() { return 0; }
    }

    public static class Screen {
        /// <summary>
        /// Fixed here, whereas Unity reports the real screen size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { Mouse0 }

    public static class Input {
        /// <summary>
        /// The key argument is ignored: any click in the frame counts as a key press.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.click != null; }
    }

    public static class GUI {
        /// <summary>
        /// Text and style are ignored; only the click position matters.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) {
            return Engine.click is Vector2 point && position.Contains(point);
        }
    }

    public static class QualitySettings {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Application {
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get { return Engine.levels[loadedLevel]; } }

        public static void LoadLevel(string name) {
            int index = Array.IndexOf(Engine.levels, name);
            if (index < 0) throw new ArgumentException("Scene " + name + " is not in Engine.levels");
            LoadLevel(index);
        }

        /// <summary>Unloads the scene: its GameObjects, their updates and coroutines all go.</summary>
        public static void LoadLevel(int index) {
            if (index < 0 || index >= Engine.levels.Length) throw new ArgumentException("No scene " + index + " in Engine.levels");
            loadedLevel = index;
            Engine.scene.Clear();
            Engine.routines.Clear();
            Engine.loads++;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}
