/*
 * Stand-in for Unity's UI (UnityEngine.UI: Image, Text, Button; UnityEngine.Events.UnityEvent),
 * not Unity itself, and for UnityEngine.SceneManagement as far as src/'s using lines need it.
 * A click reaches a Button through Player.Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> listeners = new List<Action>();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in listeners.ToList())
                call();
        }

        // For Instantiate: a listener on an object of the cloned hierarchy calls the copy.
        internal UnityEvent Copy(Dictionary<Object, Object> copies)
        {
            return new UnityEvent
            {
                listeners = listeners.Select(call => call.Target is Object target && copies.TryGetValue(target, out Object copy)
                    ? (Action)Delegate.CreateDelegate(typeof(Action), copy, call.Method) : call).ToList()
            };
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    // Nothing of it is called; the namespace is there for two using lines.
    public static class SceneManager
    {
    }
}
