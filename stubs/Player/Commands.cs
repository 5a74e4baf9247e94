// The player's commands: wait, click, drag, key, show and quit, each printing what it finds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public class Commands
    {
        private const int DragFrames = 6;
        private readonly TextWriter _output;

        public Commands(TextWriter output)
        {
            _output = output;
        }

        // Returns false on quit.
        public bool Run(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    float seconds = Number(words, 1);
                    PlayerLoop.Run(seconds);
                    _output.WriteLine("waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s");
                    break;
                case "key":
                    PlayerLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                    PlayerLoop.Step();
                    _output.WriteLine("key " + words[1]);
                    break;
                case "click":
                    Click(words);
                    break;
                case "drag":
                    Drag(words);
                    break;
                case "show":
                    Show(words.Length > 1 ? words[1] : null);
                    break;
                default:
                    _output.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        private static float Number(string[] words, int index)
        {
            return float.Parse(words[index], CultureInfo.InvariantCulture);
        }

        private void Click(string[] words)
        {
            // The target is picked by its path, with no raycast, and the events go to it and its
            // ancestors. Unity's input module sends them instead to whatever lies topmost under
            // the pointer, so here a covered button, or one that is not a raycast target, is still
            // clicked.
            var target = FindPath(words[1]);
            if (target == null)
            {
                return;
            }
            var data = new PointerEventData { position = words.Length > 3 ? new Vector2(Number(words, 2), Number(words, 3)) : (Vector2)target.transform.position };
            Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
            PlayerLoop.Step();
            _output.WriteLine("clicked " + PathOf(target.transform));
        }

        private void Drag(string[] words)
        {
            var target = FindPath(words[1]);
            if (target == null)
            {
                return;
            }
            Vector2 from = target.transform.position;
            Vector2 to;
            if (words.Length > 3)
            {
                to = new Vector2(Number(words, 2), Number(words, 3));
            }
            else
            {
                var onto = FindPath(words[2]);
                if (onto == null)
                {
                    return;
                }
                to = onto.transform.position;
            }
            // OnBeginDrag fires here at the start point, before any move. Unity's input module
            // sends it only once the pointer has moved past the event system's drag threshold, and
            // by then the position has already moved.
            var data = new PointerEventData { position = from };
            // Only begin drag, drag and end drag reach the target. Unity's input module also sends
            // pointer down and potential drag before a drag, and pointer up and drop after it,
            // with the drop going to the object under the pointer.
            Send<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            // The pointer moves over a few frames, so triggers meet what lies under it.
            for (int i = 1; i <= DragFrames; i++)
            {
                data.position = Vector3.Lerp(from, to, (float)i / DragFrames);
                Send<IDragHandler>(target, h => h.OnDrag(data));
                PlayerLoop.Step();
            }
            // At least one physics step under the final point before the drop.
            PlayerLoop.Run(2 * PlayerLoop.FixedTime);
            Send<IEndDragHandler>(target, h => h.OnEndDrag(data));
            PlayerLoop.Step();
            _output.WriteLine("dragged " + PathOf(target.transform) + " to " + data.position);
        }

        // An event goes to the enabled handlers of the nearest object up the hierarchy that has any, as the event
        // system does.
        private static void Send<T>(GameObject target, Action<T> call) where T : class, IEventSystemHandler
        {
            for (Transform node = target.transform; node != null; node = node.parent)
            {
                T[] handlers = Array.FindAll(node.gameObject.GetComponents<T>(), h => !(h is Behaviour b) || b.isActiveAndEnabled);
                if (handlers.Length == 0)
                {
                    continue;
                }
                foreach (var handler in handlers)
                {
                    // The event system logs a handler's exception and goes on.
                    try
                    {
                        call(handler);
                    }
                    catch (Exception e)
                    {
                        PlayerLoop.Report(e);
                    }
                }
                return;
            }
        }

        private GameObject FindPath(string path)
        {
            foreach (var root in PlayerLoop.RootObjects)
            {
                var found = Match(root.transform, path);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            _output.WriteLine("no active object at " + path);
            return null;
        }

        // A path matches the whole hierarchy path or its end. A name may end in "#N" for the N-th
        // active object of that name among its siblings, in the order show prints them.
        private static Transform Match(Transform node, string path)
        {
            if (!node.gameObject.activeSelf)
            {
                return null;
            }
            if (EndsWith(node, path.Split('/')))
            {
                return node;
            }
            for (int i = 0; i < node.childCount; i++)
            {
                var found = Match(node.GetChild(i), path);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static bool EndsWith(Transform node, string[] names)
        {
            for (int i = names.Length - 1; i >= 0; i--, node = node.parent)
            {
                if (node == null || !NameIs(node, names[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool NameIs(Transform node, string name)
        {
            if (name == node.name)
            {
                return true;
            }
            if (!name.StartsWith(node.name + "#", StringComparison.Ordinal))
            {
                return false;
            }
            int count = node.parent == null ? PlayerLoop.RootObjects.Count : node.parent.childCount;
            int n = 0;
            for (int i = 0; i < count; i++)
            {
                Transform sibling = node.parent == null ? PlayerLoop.RootObjects[i].transform : node.parent.GetChild(i);
                if (sibling.gameObject.activeSelf && sibling.name == node.name)
                {
                    n++;
                }
                if (sibling == node)
                {
                    break;
                }
            }
            return name == node.name + "#" + n;
        }

        private static string PathOf(Transform node)
        {
            return node.parent == null ? node.name : PathOf(node.parent) + "/" + node.name;
        }

        private void Show(string path)
        {
            if (path == null)
            {
                foreach (var root in PlayerLoop.RootObjects)
                {
                    Print(root.transform);
                }
                return;
            }
            var target = FindPath(path);
            if (target != null)
            {
                Print(target.transform);
            }
        }

        private void Print(Transform node)
        {
            if (!node.gameObject.activeSelf)
            {
                return;
            }
            string line = PathOf(node);
            var text = node.gameObject.GetComponents<Text>();
            if (text.Length > 0)
            {
                line += "  text=\"" + text[0].text + "\"";
            }
            var image = node.gameObject.GetComponents<Image>();
            if (image.Length > 0)
            {
                line += "  fill=" + image[0].fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            }
            _output.WriteLine(line);
            for (int i = 0; i < node.childCount; i++)
            {
                Print(node.GetChild(i));
            }
        }
    }
}
