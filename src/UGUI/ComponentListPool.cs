using System.Collections.Generic;
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Reuses the component lists that the tween lookups fill and release.
    /// </summary>
    public static class ComponentListPool
    {
        private static readonly Stack<List<Component>> _pool = new Stack<List<Component>>();

        public static List<Component> Get()
        {
            return (_pool.Count > 0) ? _pool.Pop() : new List<Component>();
        }

        public static void Release(List<Component> list)
        {
            list.Clear();
            _pool.Push(list);
        }
    }
}
