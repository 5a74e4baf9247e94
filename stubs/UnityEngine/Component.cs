// Stand-in for UnityEngine.Component: the link to its GameObject and the component lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;

        public override string name
        {
            get => _gameObject.name;
            set => _gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public void GetComponents(Type type, List<Component> results)
        {
            results.Clear();
            results.AddRange(Array.FindAll(_gameObject.GetComponents<Component>(), type.IsInstanceOfType));
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            Collect(transform, includeInactive, result);
        }

        private static void Collect<T>(Transform node, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !node.gameObject.activeInHierarchy)
            {
                return;
            }
            result.AddRange(node.gameObject.GetComponents<T>());
            foreach (var child in node._children)
            {
                Collect(child, includeInactive, result);
            }
        }
    }
}
