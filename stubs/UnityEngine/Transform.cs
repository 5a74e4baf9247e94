// Stand-in for UnityEngine.Transform: the hierarchy with real local and world math.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;
        // The angles last set, given back while the rotation is unchanged, as Unity does.
        private Vector3? _eulerHint;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public int childCount => _children.Count;

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Quaternion localRotation
        {
            get => _localRotation;
            set
            {
                _localRotation = value;
                _eulerHint = null;
            }
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => _eulerHint ?? _localRotation.eulerAngles;
            set
            {
                _localRotation = Quaternion.Euler(value);
                _eulerHint = value;
            }
        }

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        /// <summary>
        /// Internal here though public in Unity, and a per-axis product up the chain that leaves
        /// rotation out, which Unity's value does not.
        /// </summary>
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 parentScale = _parent == null ? Vector3.one : _parent.lossyScale;
                return Vector3.Scale(parentScale, _localScale);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = _localPosition + _localRotation * Vector3.Scale(_localScale, point);
            return _parent == null ? local : _parent.TransformPoint(local);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        /// <summary>
        /// Internal here, public in Unity.
        /// </summary>
        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = _parent == null ? point : _parent.InverseTransformPoint(point);
            Vector3 v = Quaternion.Inverse(_localRotation) * (p - _localPosition);
            return new Vector3(Divide(v.x, _localScale.x), Divide(v.y, _localScale.y), Divide(v.z, _localScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = _localRotation * Quaternion.Euler(eulers);
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == _parent)
            {
                return;
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            Detach();
            AttachTo(newParent);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                _localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                gameObject.PropagateActivation(!wasActive);
            }
        }

        internal void Detach()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent = null;
            }
            else
            {
                PlayerLoop.RemoveRoot(gameObject);
            }
        }

        // Links without keeping the world pose; a null parent makes a scene root.
        internal void AttachTo(Transform newParent)
        {
            _parent = newParent;
            if (newParent == null)
            {
                PlayerLoop.AddRoot(gameObject);
                return;
            }
            newParent._children.Add(this);
            SetAsset(newParent.gameObject._isAsset);
        }

        internal void SetAsset(bool asset)
        {
            gameObject._isAsset = asset;
            foreach (var child in _children)
            {
                child.SetAsset(asset);
            }
        }

        internal void CopyLocal(Transform source)
        {
            _localPosition = source._localPosition;
            _localRotation = source._localRotation;
            _localScale = source._localScale;
            _eulerHint = source._eulerHint;
            if (this is RectTransform rect)
            {
                rect.CopyRect((RectTransform)source);
            }
        }

        /// <summary>
        /// A root keeps its place here; in Unity it also moves to the end of the scene's roots.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent._children.Add(this);
            }
        }

        /// <summary>
        /// Unity throws for an index past the last child; on a placeholder this instead grows
        /// children named Child0, Child1 and so on up to it, so index 2 with none yet makes three.
        /// </summary>
        public Transform GetChild(int index)
        {
            // A placeholder makes the children its prefab would have had.
            while (gameObject._placeholder && index >= _children.Count)
            {
                MakeChild("Child" + _children.Count);
            }
            return _children[index];
        }

        public Transform Find(string path)
        {
            Transform node = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var child in node._children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                // Unity's Find gives null for a missing name; a placeholder makes the child
                // instead, so a search from a placeholder never ends in null.
                if (next == null && node.gameObject._placeholder)
                {
                    next = node.MakeChild(part);
                }
                if (next == null)
                {
                    return null;
                }
                node = next;
            }
            return node;
        }

        private Transform MakeChild(string childName)
        {
            var child = new GameObject(childName, true, true) { _placeholder = true };
            child.layer = gameObject.layer;
            child.transform.AttachTo(this);
            return child.transform;
        }
    }
}
