// Stand-in for the engine's physics scene: the live bodies and colliders, the fixed step (bodies moved, kept out of
// solid boxes, trigger messages sent), and trigger boxes for placeholder scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class PhysicsWorld
    {
        private static readonly List<Rigidbody> Bodies = new List<Rigidbody>();
        private static readonly List<Collider> AllColliders = new List<Collider>();
        private static readonly List<Collider2D> AllColliders2D = new List<Collider2D>();

        // Overlapping trigger pairs from the last step, 3D and 2D.
        private static readonly Dictionary<(Component, Component), bool> Contacts = new Dictionary<(Component, Component), bool>(new PairComparer());
        private static readonly Dictionary<(Component, Component), bool> Contacts2D = new Dictionary<(Component, Component), bool>(new PairComparer());

        private static bool _ready;

        // Called once from PlayerLoop's static constructor, before any object exists.
        internal static void Init()
        {
            if (_ready)
            {
                return;
            }
            _ready = true;
            PlayerLoop.FixedStep += Step;
            PlayerLoop.PlaceholderComponentAdded += GiveTriggerBox;
        }

        internal static void Add(Rigidbody body)
        {
            Bodies.Add(body);
        }

        internal static void Add(Collider collider)
        {
            AllColliders.Add(collider);
        }

        internal static void Add(Collider2D collider)
        {
            AllColliders2D.Add(collider);
        }

        // Enabled colliders on active objects whose layer is in the mask.
        internal static List<Collider> Colliders(int layerMask)
        {
            return Live(AllColliders).FindAll(c => (layerMask & (1 << c.gameObject.layer)) != 0);
        }

        // Drops the destroyed colliders from the list and gives the live ones.
        private static List<T> Live<T>(List<T> all) where T : Component
        {
            all.RemoveAll(c => c._destroyed);
            return all.FindAll(c => IsLive(c));
        }

        // A collider (3D or 2D) not destroyed, enabled, on an active object.
        private static bool IsLive(Component collider)
        {
            bool enabled = collider is Collider c ? c.enabled : ((Behaviour)collider).enabled;
            return !collider._destroyed && enabled && collider.gameObject.activeInHierarchy;
        }

        private static void Step(float dt)
        {
            Bodies.RemoveAll(b => b._destroyed);
            var moving = new List<Rigidbody>();
            foreach (Rigidbody body in Bodies.ToArray())
            {
                if (!body.gameObject.activeInHierarchy)
                {
                    body.ClearForces();
                    continue;
                }
                body.Step(dt);
                if (!body.isKinematic)
                {
                    moving.Add(body);
                }
            }
            Separate(moving);
            Triggers3D();
            Triggers2D();
        }

        // The Rigidbody a collider moves with: on its object or the nearest parent, as in Unity.
        private static Rigidbody AttachedBody(Component component)
        {
            for (Transform t = component.transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject._components)
                {
                    if (c is Rigidbody body && !body._destroyed)
                    {
                        return body;
                    }
                }
            }
            return null;
        }

        // A moving body's solid boxes are pushed out of the solid boxes that do not move (no body, or a kinematic one)
        // along the shallowest axis, and its velocity into them is stopped: boxes rest on the ground. Moving bodies
        // pass through each other.
        private static void Separate(List<Rigidbody> moving)
        {
            if (moving.Count == 0)
            {
                return;
            }
            var solids = new List<Collider>();
            var own = new Dictionary<Rigidbody, List<Collider>>();
            foreach (Collider collider in Colliders(-1))
            {
                if (collider.isTrigger)
                {
                    continue;
                }
                Rigidbody body = AttachedBody(collider);
                if (body == null || body.isKinematic)
                {
                    solids.Add(collider);
                }
                else
                {
                    if (!own.TryGetValue(body, out List<Collider> list))
                    {
                        list = new List<Collider>();
                        own[body] = list;
                    }
                    list.Add(collider);
                }
            }
            if (solids.Count == 0)
            {
                return;
            }
            foreach (Rigidbody body in moving)
            {
                if (!own.TryGetValue(body, out List<Collider> boxes))
                {
                    continue;
                }
                foreach (Collider box in boxes)
                {
                    foreach (Collider solid in solids)
                    {
                        PushOut(body, box, solid);
                    }
                }
            }
        }

        private static void PushOut(Rigidbody body, Collider box, Collider solid)
        {
            box.GetBounds(out Vector3 min, out Vector3 max);
            solid.GetBounds(out Vector3 sMin, out Vector3 sMax);
            if (!Overlap(min, max, sMin, sMax))
            {
                return;
            }
            // Per axis, the move that ends the overlap; the smallest one is taken.
            float[] moves =
            {
                Shallow(min.x, max.x, sMin.x, sMax.x),
                Shallow(min.y, max.y, sMin.y, sMax.y),
                Shallow(min.z, max.z, sMin.z, sMax.z)
            };
            int axis = 0;
            for (int i = 1; i < 3; i++)
            {
                if (Math.Abs(moves[i]) < Math.Abs(moves[axis]))
                {
                    axis = i;
                }
            }
            Vector3 push = Vector3.zero;
            Vector3 v = body.velocity;
            switch (axis)
            {
                case 0:
                    push.x = moves[0];
                    v.x = v.x * moves[0] < 0f ? 0f : v.x;
                    break;
                case 1:
                    push.y = moves[1];
                    v.y = v.y * moves[1] < 0f ? 0f : v.y;
                    break;
                default:
                    push.z = moves[2];
                    v.z = v.z * moves[2] < 0f ? 0f : v.z;
                    break;
            }
            body.transform.position += push;
            body.velocity = v;
        }

        // The signed move along one axis that takes [min, max] out of [sMin, sMax] the short way.
        private static float Shallow(float min, float max, float sMin, float sMax)
        {
            float up = sMax - min;
            float down = sMin - max;
            return up < -down ? up : down;
        }

        // Boxes overlap on every axis; flat ones (2D) on x and y only.
        private static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, bool flat = false)
        {
            return aMin.x < bMax.x && bMin.x < aMax.x
                && aMin.y < bMax.y && bMin.y < aMax.y
                && (flat || (aMin.z < bMax.z && bMin.z < aMax.z));
        }

        // Pairs with a trigger whose boxes overlap: Exit for pairs that parted, Enter for new ones, Stay for the rest.
        // Pairs on one object or one body never meet. A pair whose collider is gone (disabled, inactive or destroyed)
        // is forgotten without Exit, as in Unity 3D.
        private static void Triggers3D()
        {
            List<Collider> live = Colliders(-1);
            var bounds = new (Vector3 min, Vector3 max)[live.Count];
            var bodies = new Rigidbody[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                live[i].GetBounds(out bounds[i].min, out bounds[i].max);
                bodies[i] = AttachedBody(live[i]);
            }
            var now = new List<(Component, Component)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i];
                    Collider b = live[j];
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        continue;
                    }
                    if (a.gameObject == b.gameObject || (bodies[i] != null && bodies[i] == bodies[j]))
                    {
                        continue;
                    }
                    if (Overlap(bounds[i].min, bounds[i].max, bounds[j].min, bounds[j].max))
                    {
                        now.Add((a, b));
                    }
                }
            }
            Dispatch(Contacts, now, "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", typeof(Collider), false);
        }

        // Every Collider2D is a trigger here (the card board's images). When a pair ends because one collider is
        // gone, the live side still gets Exit, as Physics2D.callbacksOnDisable (on by default) has it.
        private static void Triggers2D()
        {
            List<Collider2D> live = Live(AllColliders2D);
            // Unity leaves the order of enters in one step open; here they follow the hierarchy, as drawn.
            var order = new Dictionary<Transform, int>();
            foreach (GameObject root in PlayerLoop.RootObjects)
            {
                Number(root.transform, order);
            }
            live.Sort((a, b) => order[a.transform].CompareTo(order[b.transform]));
            var bounds = new (Vector2 min, Vector2 max)[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                live[i].GetBounds(out bounds[i].min, out bounds[i].max);
            }
            var now = new List<(Component, Component)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (live[i].gameObject == live[j].gameObject)
                    {
                        continue;
                    }
                    if (Overlap(bounds[i].min, bounds[i].max, bounds[j].min, bounds[j].max, true))
                    {
                        now.Add((live[i], live[j]));
                    }
                }
            }
            Dispatch(Contacts2D, now, "OnTriggerEnter2D", null, "OnTriggerExit2D", typeof(Collider2D), true);
        }

        private static void Number(Transform node, Dictionary<Transform, int> order)
        {
            order[node] = order.Count;
            foreach (Transform child in node._children)
            {
                Number(child, order);
            }
        }

        // Exits first, then enters in pair order (so a newer partner's Enter comes last), then stays. With exitOnGone,
        // a pair that ended because one collider is gone still sends Exit to the live one.
        private static void Dispatch(Dictionary<(Component, Component), bool> contacts, List<(Component, Component)> now,
            string enter, string stay, string exit, Type parameter, bool exitOnGone)
        {
            var current = new HashSet<(Component, Component)>(now, new PairComparer());
            var parted = new List<(Component, Component)>();
            foreach (var pair in contacts.Keys)
            {
                if (!current.Contains(pair))
                {
                    parted.Add(pair);
                }
            }
            foreach (var (a, b) in parted)
            {
                contacts.Remove((a, b));
                bool aLive = IsLive(a);
                bool bLive = IsLive(b);
                if (aLive && (bLive || exitOnGone))
                {
                    Send(a, b, exit, parameter);
                }
                if (bLive && (aLive || exitOnGone))
                {
                    Send(b, a, exit, parameter);
                }
            }
            var staying = new List<(Component, Component)>();
            foreach (var pair in now)
            {
                if (contacts.ContainsKey(pair))
                {
                    staying.Add(pair);
                    continue;
                }
                contacts[pair] = true;
                SendBoth(pair.Item1, pair.Item2, enter, parameter);
            }
            if (stay == null)
            {
                return;
            }
            foreach (var (a, b) in staying)
            {
                SendBoth(a, b, stay, parameter);
            }
        }

        private static void SendBoth(Component a, Component b, string message, Type parameter)
        {
            Send(a, b, message, parameter);
            Send(b, a, message, parameter);
        }

        // To every script on the collider's object that has the message, disabled ones too, as Unity does.
        private static void Send(Component self, Component other, string message, Type parameter)
        {
            GameObject go = self.gameObject;
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            var args = new object[] { other };
            foreach (Component component in go._components.ToArray())
            {
                if (component is MonoBehaviour mb && !mb._destroyed)
                {
                    MethodInfo method = MonoBehaviour.FindMessage(mb.GetType(), message, parameter);
                    if (method != null)
                    {
                        PlayerLoop.Call(mb, method, args);
                    }
                }
            }
        }

        // A placeholder script with trigger messages gets the trigger its prefab would have had: a box the size of its
        // object for OnTrigger*(Collider), a Collider2D for OnTrigger*2D(Collider2D).
        private static void GiveTriggerBox(Component component)
        {
            if (!(component is MonoBehaviour mb))
            {
                return;
            }
            Type type = mb.GetType();
            GameObject go = mb.gameObject;
            bool wants3D = MonoBehaviour.FindMessage(type, "OnTriggerEnter", typeof(Collider)) != null
                || MonoBehaviour.FindMessage(type, "OnTriggerStay", typeof(Collider)) != null
                || MonoBehaviour.FindMessage(type, "OnTriggerExit", typeof(Collider)) != null;
            if (wants3D && go.GetComponents<Collider>().Length == 0)
            {
                go.AddComponent<BoxCollider>().isTrigger = true;
            }
            bool wants2D = MonoBehaviour.FindMessage(type, "OnTriggerEnter2D", typeof(Collider2D)) != null
                || MonoBehaviour.FindMessage(type, "OnTriggerExit2D", typeof(Collider2D)) != null;
            if (wants2D && go.GetComponents<Collider2D>().Length == 0)
            {
                go.AddComponent<Collider2D>();
            }
        }

        // Pairs by identity, in either order (a destroyed Object equals null, so Equals won't do).
        private sealed class PairComparer : IEqualityComparer<(Component, Component)>
        {
            public bool Equals((Component, Component) x, (Component, Component) y)
            {
                return (ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2))
                    || (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
            }

            public int GetHashCode((Component, Component) pair)
            {
                return RuntimeHelpers.GetHashCode(pair.Item1) ^ RuntimeHelpers.GetHashCode(pair.Item2);
            }
        }
    }
}
