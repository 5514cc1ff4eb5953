// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// and the start (example/) call. Objects, components and messages work as in the engine; there is
// no renderer and no sound device.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform { get; private set; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) { return found; }
            }
            return default(T);
        }

        // Calls the method, private ones too, on each component of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) { continue; }
                // Unity's SendMessage by default logs an error when no component has the method.
                // This stub skips such components silently instead.
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }

        // The same on this object and every object below it.
        public void BroadcastMessage(string methodName)
        {
            SendMessage(methodName, null);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.BroadcastMessage(methodName);
            }
        }

        internal void CollectComponents<T>(List<T> found)
        {
            foreach (Component component in components)
            {
                if (component is T item) { found.Add(item); }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CollectComponents(found);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // This object first, then each parent up.
        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                T found = current.gameObject.GetComponent<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }

        // This object and every object below it, in order.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.CollectComponents(found);
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) { _parent.children.Remove(this); }
                _parent = value;
                if (_parent != null) { _parent.children.Add(this); }
            }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // No sound device here: Play only marks the source as playing.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, while Unity sends the message to its own console and log.
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup
    {
        public AudioMixer audioMixer;
    }

    // Keeps each exposed value by name.
    public class AudioMixer
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// This stub stores any name and always returns true. Unity's AudioMixer returns false for
        /// a name that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
