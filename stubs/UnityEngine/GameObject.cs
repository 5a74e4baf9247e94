// Stand-in for UnityEngine.GameObject: components, activation with the lifecycle messages, and placeholders for prefab contents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        // Stands for a prefab's contents: missing children and components are made when asked for.
        internal bool _placeholder;
        // A loaded prefab, outside the scene: never active, never updated.
        internal bool _isAsset;
        private readonly Transform _transform;
        // Scripts that code or Resources put on an object themselves: no prefab carries them elsewhere.
        internal static readonly HashSet<Type> OwnScripts = new HashSet<Type>();

        public int layer { get; set; }
        /// <summary>
        /// Any string is kept here, while Unity throws when the tag being set is not defined in its
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name) : this(name, false, false)
        {
        }

        internal GameObject(string name, bool rectTransform, bool asset)
        {
            this.name = name;
            _isAsset = asset;
            _transform = rectTransform ? new RectTransform() : new Transform();
            Attach(_transform);
            if (!asset)
            {
                PlayerLoop.AddRoot(this);
            }
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (_isAsset || !_activeSelf || _destroyed)
                {
                    return false;
                }
                var parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        internal void Attach(Component component)
        {
            component._gameObject = this;
            _components.Add(component);
        }

        public void SetActive(bool value)
        {
            if (value == _activeSelf)
            {
                return;
            }
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
            {
                PropagateActivation(activeInHierarchy);
            }
        }

        internal void PropagateActivation(bool active)
        {
            if (active)
            {
                AwakeTree();
                return;
            }
            foreach (var component in _components.ToArray())
            {
                if (component is MonoBehaviour mb)
                {
                    mb.Deactivated();
                }
            }
            foreach (var child in _transform._children.ToArray())
            {
                if (child.gameObject._activeSelf)
                {
                    child.gameObject.PropagateActivation(false);
                }
            }
        }

        // Awake and OnEnable for every behaviour of the active part of this hierarchy.
        internal void AwakeTree()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (var component in _components.ToArray())
            {
                if (component is MonoBehaviour mb && !mb._destroyed)
                {
                    mb.Activated();
                }
            }
            foreach (var child in _transform._children.ToArray())
            {
                child.gameObject.AwakeTree();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
            {
                OwnScripts.Add(typeof(T));
            }
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                return _transform;
            }
            // As in Unity, the components a script requires come with it.
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponents<Component>().All(c => !required.m_Type0.IsInstanceOfType(c)))
                {
                    AddComponent(required.m_Type0);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (_placeholder)
            {
                PlayerLoop.PlaceholderComponentAdded?.Invoke(component);
            }
            if (component is MonoBehaviour mb && activeInHierarchy)
            {
                mb.Activated();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in _components)
            {
                if (component is T found && !component._destroyed)
                {
                    return found;
                }
            }
            // A placeholder carries whatever concrete component its prefab would have had, but no script that is put on by hand.
            Type type = typeof(T);
            // A plain object that lacks the type gives null, as in Unity. Only the placeholder
            // path adds a component on a lookup, which Unity's GetComponent never does.
            if (_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsGenericTypeDefinition
                && !OwnScripts.Contains(type))
            {
                return (T)(object)AddComponent(type);
            }
            return default(T);
        }

        // Only the components there: a placeholder makes none here.
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var component in _components)
            {
                if (component is T found && !component._destroyed)
                {
                    list.Add(found);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Every primitive here gets only a MeshRenderer and a BoxCollider. Unity also adds a
        /// MeshFilter, and gives a sphere a SphereCollider and a capsule a CapsuleCollider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshRenderer>();
            go.AddComponent<BoxCollider>();
            return go;
        }
    }
}
