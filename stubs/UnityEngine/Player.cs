/*
 * Stand-in for the Unity player's own loop, which src/ never calls: it serves the example and the
 * tests. The host registers a builder for each scene; Frame runs one frame (Awake, Start, Update,
 * animation and sound, OnWillRenderObject, then the level that Application.LoadLevel asked for);
 * Click, Touch and Pause deliver input; Reset clears the static state between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // Every object of the scene, in creation order.
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene { get; private set; }
        internal static string pending;
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        public static void Reset()
        {
            Load(null);
            PlayerPrefs.values.Clear();
            Input.touches.Clear();
            LocalNotification.Sent.Clear();
            Vuforia.CameraDevice.Instance.focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_NORMAL;
            Time.time = 0;
        }

        // The scene's objects go and the builder for that name makes the new ones.
        public static void Load(string scene)
        {
            foreach (GameObject o in Objects)
                o.MarkDestroyed();
            Objects.Clear();
            Scene = scene;
            pending = null;
            if (scene != null)
                Scenes[scene]();
        }

        public static void Frame()
        {
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in live)
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            foreach (GameObject o in Objects.Where(o => o.activeInHierarchy))
            {
                foreach (Animator a in o.components.OfType<Animator>().Where(a => a.enabled))
                    a.played += Time.deltaTime;
                foreach (AudioSource s in o.components.OfType<AudioSource>().Where(s => s.enabled))
                    s.played += Time.deltaTime;
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.GetComponent<SpriteRenderer>() != null))
                Send(b, "OnWillRenderObject");
            Time.time += Time.deltaTime;
            foreach (GameObject o in Objects.Where(o => o.destroyed))
                o.transform.SetParent(null, false);
            Objects.RemoveAll(o => o.destroyed);
            Input.touches.Clear();
            if (pending != null)
                Load(pending);
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in Behaviours())
                Send(b, "OnApplicationPause", paused);
        }

        // The K-th (from 1) active object with that name, or null.
        public static GameObject Find(string name, int k = 1)
        {
            return Objects.Where(o => !o.destroyed && o.activeInHierarchy && o.name == name).Skip(k - 1).FirstOrDefault();
        }

        // A click reaches only an active object whose Button is enabled; says whether it did.
        public static bool Click(GameObject target)
        {
            Button button = target == null ? null : target.GetComponent<Button>();
            if (button == null || !button.enabled || !target.activeInHierarchy)
                return false;
            button.onClick.Invoke();
            return true;
        }

        // A touch that ends in the next frame.
        public static void Touch()
        {
            Input.touches.Add(new Touch { phase = TouchPhase.Ended });
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            string key = b.GetType().FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
