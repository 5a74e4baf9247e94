// Stand-in for UnityEngine.Object: names, the destroyed-equals-null rule, Instantiate and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public virtual string name { get; set; }

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Gives the short type name, as in "Cube (GameObject)", whereas Unity prints the full
        /// name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // Takes effect at the end of the frame, as in Unity.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                PlayerLoop.QueueDestroy(obj);
            }
        }

        /// <summary>
        /// Does nothing here, whereas Unity moves the object into a scene that is kept across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays);
        }

        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            return Clone(original, parent, worldPositionStays);
        }

        private static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            // Unity also clones other objects, such as materials or ScriptableObjects, but here
            // anything that is neither a game object nor a component throws.
            if (source == null)
            {
                throw new NotSupportedException("The stand-in instantiates game objects and components only.");
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map);
            copy.name = source.name + "(Clone)";
            if (source.transform.parent != null && worldPositionStays)
            {
                // A copy of a child starts where the original is in the world, as in Unity.
                copy.transform.position = source.transform.position;
                copy.transform.rotation = source.transform.rotation;
                copy.transform.localScale = source.transform.lossyScale;
            }
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map, 0, false);
                }
            }
            copy.transform.SetAsset(false);
            PlayerLoop.AddRoot(copy);
            if (parent != null)
            {
                copy.transform.SetParent(parent, worldPositionStays);
            }
            copy.AwakeTree();
            return original is Component ? map[original] : copy;
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, true);
            map[source] = go;
            go._placeholder = source._placeholder;
            go._activeSelf = source._activeSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            go.transform.CopyLocal(source.transform);
            map[source.transform] = go.transform;
            foreach (var comp in source._components)
            {
                if (comp is Transform || comp._destroyed)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(comp.GetType(), true);
                go.Attach(clone);
                map[comp] = clone;
            }
            foreach (var child in source.transform._children)
            {
                var childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.AttachTo(go.transform);
            }
            return go;
        }

        // Copies a component's serialized fields (public and [SerializeField], below Component), or every field of a
        // [Serializable] value when allFields; references inside the copy are remapped.
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth, bool allFields)
        {
            Type stop = allFields ? typeof(object) : typeof(Component);
            for (Type t = from.GetType(); t != stop; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!allFields && (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute)) || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)))
                    {
                        continue;
                    }
                    if (CloneValue(field.GetValue(from), map, depth, out object value))
                    {
                        field.SetValue(to, value);
                    }
                }
            }
        }

        private static bool CloneValue(object value, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            // A null reference stays null here. Unity's serializer has no null for a field of a
            // [Serializable] class, so its copy would hold a new default instance.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return true;
            }
            if (value is Object o)
            {
                result = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (value is Delegate || depth > 8)
            {
                return false;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    CloneValue(array.GetValue(i), map, depth + 1, out object item);
                    copy.SetValue(item, i);
                }
                result = copy;
                return true;
            }
            Type type = value.GetType();
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var element in list)
                {
                    CloneValue(element, map, depth + 1, out object item);
                    copy.Add(item);
                }
                result = copy;
                return true;
            }
            if (value is Events.UnityEventBase)
            {
                // Listeners added at run time are not serialized, so the copy's event starts empty.
                result = Activator.CreateInstance(type, true);
                return true;
            }
            // Every field of such a value is copied here, private, readonly and [NonSerialized]
            // ones included, while Unity copies only its public and [SerializeField] fields.
            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                result = RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, result, map, depth + 1, true);
                return true;
            }
            return false;
        }
    }
}
