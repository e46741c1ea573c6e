// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members that the game's scripts call, run by Host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        // A destroyed object equals null and is false, as in the engine.
        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            // Two different destroyed objects compare equal here, unlike Unity, which then
            // compares them by instance and gives false.
            return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Copies the whole tree of the original; references that pointed inside it point inside the
        /// copy. The copy is a new root and wakes at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The copies keep the original names here, unlike Unity, which appends (Clone) to the
            // copied root's name.
            var map = new Dictionary<Object, Object>();
            var copy = (original as GameObject ?? (original as Component).gameObject).Copy(null, map);
            foreach (var component in map.Values.OfType<Component>())
            {
                component.Relink(map);
            }
            Host.roots.Add(copy);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Activate(copy);
            return (T)map[original];
        }

        /// <summary>
        /// Destruction takes effect at once here, unlike Unity, which finishes it after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.Kill();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static void Destroy(Object obj, float t)
        {
            Host.Later(t, () => Destroy(obj));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var transform = (target as GameObject ?? (target as Component).gameObject).transform;
            while (transform.parent != null)
            {
                transform = transform.parent;
            }
            transform.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.ActiveComponents().OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, keep;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active)
            {
                return;
            }
            if (!value)
            {
                Host.Deactivate(this);
            }
            active = value;
            Host.Activate(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
        }

        internal void Kill()
        {
            foreach (var go in Tree().ToList())
            {
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
            }
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            Host.roots.Remove(this);
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)Clone();
            map[this] = copy;
            copy.keep = false;
            copy.components = components.Select(component =>
            {
                var clone = (Component)component.Clone();
                map[component] = clone;
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = behaviour.enabledCalled = false;
                }
                return clone;
            }).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parentTransform = parent;
            copy.transform.children = transform.children.Select(child => child.gameObject.Copy(copy.transform, map).transform).ToList();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Relink(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component) && type != typeof(Transform); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object value && map.TryGetValue(value, out var copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        public void Invoke(string methodName, float time)
        {
            Host.Later(time, () =>
            {
                if (this)
                {
                    Host.Call(this, methodName);
                }
            });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, unlike Unity, which returns a Coroutine handle that
            // StopCoroutine can take.
            Host.StartCoroutine(this, routine);
        }
    }
}
