// Stand-in for UnityEngine.Camera: settings holder with real screen-to-world math on a fixed portrait screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The stand-in's screen, in pixels (portrait phone).
        internal const int ScreenWidth = 1080;
        internal const int ScreenHeight = 1920;

        private const float NearClipPlane = 0.3f;
        private const float OrthographicSize = 5f;
        private const string MainCameraTag = "MainCamera";

        // Every camera made, in order; destroyed ones are dropped when main is read.
        private static readonly List<Camera> _cameras = new List<Camera>();

        [SerializeField]
        private CameraClearFlags _clearFlags = CameraClearFlags.Skybox;

        [SerializeField]
        private Color _backgroundColor;

        [SerializeField]
        private bool _orthographic;

        [SerializeField]
        private float _fieldOfView = 60f;

        [SerializeField]
        private int _cullingMask = -1;

        [SerializeField]
        private RenderTexture _targetTexture;

        private Matrix4x4 _projectionMatrix = Matrix4x4.identity;

        public Camera()
        {
            _cameras.Add(this);
        }

        // The first enabled camera on an active object tagged MainCamera, else the first enabled one.
        public static Camera main
        {
            get
            {
                _cameras.RemoveAll(c => c == null);
                Camera first = null;
                foreach (Camera camera in _cameras)
                {
                    if (!camera.isActiveAndEnabled)
                    {
                        continue;
                    }
                    if (camera.gameObject.tag == MainCameraTag)
                    {
                        return camera;
                    }
                    if (first == null)
                    {
                        first = camera;
                    }
                }
                return first;
            }
        }

        public CameraClearFlags clearFlags
        {
            get { return _clearFlags; }
            set { _clearFlags = value; }
        }

        public Color backgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get { return _projectionMatrix; }
            set { _projectionMatrix = value; }
        }

        public RenderTexture targetTexture
        {
            get { return _targetTexture; }
            set { _targetTexture = value; }
        }

        public bool orthographic
        {
            get { return _orthographic; }
            set { _orthographic = value; }
        }

        // Vertical field of view in degrees.
        public float fieldOfView
        {
            get { return _fieldOfView; }
            set { _fieldOfView = value; }
        }

        public int cullingMask
        {
            get { return _cullingMask; }
            set { _cullingMask = value; }
        }

        // Starts on the near plane and goes through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, NearClipPlane));
            Vector3 direction = _orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)ScreenWidth / ScreenHeight;
            float nx = position.x / ScreenWidth * 2f - 1f;
            float ny = position.y / ScreenHeight * 2f - 1f;
            float halfHeight = _orthographic
                ? OrthographicSize
                : (float)Math.Tan(_fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            Vector3 local = new Vector3(nx * halfHeight * aspect, ny * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public void ResetProjectionMatrix()
        {
            _projectionMatrix = Matrix4x4.identity;
        }

        // The view always follows the transform here, so there is nothing to reset.
        public void ResetWorldToCameraMatrix()
        {
        }
    }
}
