// Stand-in for the Unity engine's host: the loaded scene, the build's scene list and the frame loop
// that calls the scripts' Awake, Start, Update, coroutines and OnGUI, as Unity does.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {
        /// <summary>The build's scene names, in order; Application.LoadLevel loads only these.</summary>
        public static string[] levels = new string[0];

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int loads, frameCount;
        internal static double time;
        internal static Vector2? click;

        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wakeTime;
            public int frame;
        }

        /// <summary>
        /// One frame over the enabled MonoBehaviours of the active GameObjects. A click during the frame
        /// is a point in screen coordinates from the top left.
        /// </summary>
        public static void Frame(float deltaTime, Vector2? click = null) {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frameCount++;
            Engine.click = click;
            int loaded = loads;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in scene) {
                if (g.activeSelf) foreach (Component c in g.components) if (c is MonoBehaviour b) behaviours.Add(b);
            }
            void Each(string method) {
                foreach (MonoBehaviour b in behaviours) {
                    if (loaded != loads) return;
                    if (b.destroyed || !b.enabled || !b.gameObject.activeSelf) continue;
                    if (method == "Awake" && b.awake || method == "Start" && b.started) continue;
                    b.awake |= method == "Awake";
                    b.started |= method == "Start";
                    Call(b, method);
                }
            }
            Each("Awake");
            Each("Start");
            Each("Update");
            foreach (Routine r in routines.ToArray()) {
                if (loaded != loads) break;
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frameCount && time >= r.wakeTime) {
                    routines.Remove(r);
                    Resume(r);
                }
            }
            Each("OnGUI");
            Engine.click = null;
        }

        /// <summary>Runs the routine to its next yield and, if it is not done, waits for the next frame.</summary>
        internal static void Resume(Routine r) {
            int loaded = loads;
            if (!r.steps.MoveNext() || loaded != loads) return;
            r.wakeTime = time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.frame = frameCount;
            routines.Add(r);
        }

        /// <summary>Calls the named method, public or private, if the object has it.</summary>
        internal static void Call(object target, string method) {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
