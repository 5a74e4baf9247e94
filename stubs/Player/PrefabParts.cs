// Stand-in for the contents of the game's art prefabs (the host's side): Resources hands each prefab placeholder here
// once, when it is made, and this gives it what the prefab held that a job from the start command reads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    internal static class PrefabParts
    {
        private const int BoxTriggerLayer = 12;
        private const int GroundLayer = 13;
        private const string MainCameraPath = "MainCamera/MusicPlayer/MusicMainCamera";
        private const string MainCameraTag = "MainCamera";

        // The ground under a road: 6 wide, 1 deep, from 10 behind the road's pivot to 20 ahead.
        private static readonly Vector3 GroundCenter = new Vector3(0f, -0.5f, 5f);
        private static readonly Vector3 GroundSize = new Vector3(6f, 1f, 30f);

        public static void Fill(GameObject prefab, string path)
        {
            EnvNodeBase node = Own<EnvNodeBase>(prefab);
            if (node != null)
            {
                FillProp(prefab, node, path);
            }

            // The car's model node and the fire point on it.
            MusicPlayerRunController car = Own<MusicPlayerRunController>(prefab);
            if (car != null)
            {
                car.ChildNode = prefab.transform.Find("ChildNode");
                car.FirePoint = car.ChildNode.Find("FirePoint");
            }

            // The scene's main camera, which the aim ray is cast from.
            if (path == MainCameraPath)
            {
                prefab.AddComponent<Camera>();
                prefab.tag = MainCameraTag;
            }
        }

        // A world prop: its kind named by its folder, the bullet's rigidbody, the twin bullets' carrier, the box's
        // collider and its trigger pointing back to it, the road's ground.
        private static void FillProp(GameObject prefab, EnvNodeBase node, string path)
        {
            string[] pathArr = path.Split('/');
            if (node.PropType == EnvPropType.Empty && pathArr.Length > 1
                && Enum.TryParse(pathArr[pathArr.Length - 2], out EnvPropType propType) && Enum.IsDefined(typeof(EnvPropType), propType))
            {
                node.PropType = propType;
            }

            if (node is EnvBulletBase bullet)
            {
                bullet._rbody = prefab.AddComponent<Rigidbody>();
            }

            if (node is EnvBulletGroup group)
            {
                group._ani = prefab.AddComponent<Animator>();
                group.RotationTf = prefab.transform.Find("Rotation");
                // One hook either side of the spinning part.
                Transform leftHook = group.RotationTf.Find("LeftHook");
                leftHook.localPosition = new Vector3(-1f, 0f, 0f);
                Transform rightHook = group.RotationTf.Find("RightHook");
                rightHook.localPosition = new Vector3(1f, 0f, 0f);
                group.HookPointList = new List<Transform> { leftHook, rightHook };
            }

            if (node is EnvPhysicsBoxBase)
            {
                prefab.AddComponent<BoxCollider>();
                GameObject trigger = prefab.transform.Find("Trigger").gameObject;
                trigger.layer = BoxTriggerLayer;
                trigger.AddComponent<BoxCollider>().isTrigger = true;
                trigger.AddComponent<EnvPhysicsBoxTrigger>().TriggerParent = prefab.transform;
                // The trick bullet finds the pieces it swallows through this one.
                trigger.AddComponent<EnvPhysicsBaseTrigger>().TriggerParent = prefab.transform;
            }

            if (node is EnvRoadBase)
            {
                GameObject ground = prefab.transform.Find("Ground").gameObject;
                ground.layer = GroundLayer;
                BoxCollider groundCollider = ground.AddComponent<BoxCollider>();
                groundCollider.center = GroundCenter;
                groundCollider.size = GroundSize;
            }
        }

        // The script the prefab carries, never one the placeholder would make.
        private static T Own<T>(GameObject prefab) where T : Component
        {
            T[] found = prefab.GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }
    }
}
