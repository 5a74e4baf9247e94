// Stand-in for UnityEngine.Resources: data tables from the Resources folder beside the program, placeholders for prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();
        private static Dictionary<string, Type> _scripts;

        // The host's part: given each prefab placeholder and its path once, when it is made, to put in what the
        // prefab held.
        public static Action<GameObject, string> PlaceholderMade;

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        private static Object Load(string path, Type type)
        {
            path = path.Replace('\\', '/');
            string name = path.Substring(path.LastIndexOf('/') + 1);
            foreach (var extension in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file) && type.IsAssignableFrom(typeof(TextAsset)))
                {
                    return new TextAsset(File.ReadAllText(file)) { name = name };
                }
            }
            if (type == typeof(AudioClip))
            {
                return Cached(path, () => new AudioClip { name = path });
            }
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return Cached(path, () => Placeholder(name, path));
            }
            // Sprites, materials and other art are not here.
            return null;
        }

        private static Object Cached(string path, Func<Object> make)
        {
            if (!Loaded.TryGetValue(path, out Object asset))
            {
                asset = make();
                Loaded[path] = asset;
            }
            return asset;
        }

        // A prefab stands in as an empty object named as its path, carrying the script of exactly that class name.
        private static GameObject Placeholder(string name, string path)
        {
            var prefab = new GameObject(name, true, true) { _placeholder = true };
            if (Scripts().TryGetValue(name, out Type script))
            {
                GameObject.OwnScripts.Add(script);
                prefab.AddComponent(script);
            }
            PlaceholderMade?.Invoke(prefab, path);
            return prefab;
        }

        private static Dictionary<string, Type> Scripts()
        {
            if (_scripts == null)
            {
                _scripts = new Dictionary<string, Type>();
                var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !t.IsNested);
                foreach (var t in types.OrderBy(t => t.Namespace != null))
                {
                    _scripts.TryAdd(t.Name, t);
                }
            }
            return _scripts;
        }
    }
}
