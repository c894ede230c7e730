// Stands in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour):
// only what the project calls. The engine itself is not rebuilt.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// As in Unity, an object whose GameObject was destroyed compares equal to null.
    /// </summary>
    public class Object
    {
        internal virtual bool destroyed
        {
            get { return false; }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var gameObject in GameObject.s_live)
            {
                foreach (var component in gameObject.m_components)
                {
                    if (component is T found)
                        return found;
                }
            }

            return null;
        }

        public static bool operator ==(Object left, Object right)
        {
            bool leftNull = ReferenceEquals(left, null) || left.destroyed;
            bool rightNull = ReferenceEquals(right, null) || right.destroyed;
            return leftNull && rightNull || ReferenceEquals(left, right) && !leftNull;
        }

        public static bool operator !=(Object left, Object right)
        {
            return !(left == right);
        }

        public override bool Equals(object other)
        {
            return other is Object otherObject && this == otherObject;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> s_live = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        private bool m_destroyed;

        public string name;

        public GameObject(string name)
        {
            this.name = name;
            s_live.Add(this);
        }

        internal override bool destroyed
        {
            get { return m_destroyed; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        /// <summary>
        /// Called when the scene that holds every live object is unloaded.
        /// </summary>
        internal static void DestroyAll()
        {
            foreach (var gameObject in s_live)
                gameObject.m_destroyed = true;
            s_live.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool destroyed
        {
            get { return ReferenceEquals(gameObject, null) || gameObject.destroyed; }
        }
    }

    public class Transform : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> s_coroutines =
            new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        /// <summary>
        /// Runs the coroutine to its first yield at once; PlayerLoop.RunFrame moves it on one step a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                s_coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }

        internal static void StepCoroutines()
        {
            var running = s_coroutines.ToArray();
            s_coroutines.Clear();
            foreach (var coroutine in running)
            {
                // A destroyed owner's coroutines stop, as in Unity.
                if (coroutine.Key != null && coroutine.Value.MoveNext())
                    s_coroutines.Add(coroutine);
            }
        }
    }
}
