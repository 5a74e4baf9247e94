// Stand-in for PathCreation.VertexPath: a polyline of points relative to its PathCreator.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    [Serializable]
    public class VertexPath
    {
        public List<Vector3> localPoints = new List<Vector3>();

        // The point dst along the polyline; past either end Loop wraps, Reverse goes back and forth, Stop holds.
        public Vector3 GetPointAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
        {
            if (localPoints.Count == 0)
            {
                return Vector3.zero;
            }
            float length = 0f;
            for (int i = 1; i < localPoints.Count; i++)
            {
                length += Vector3.Distance(localPoints[i - 1], localPoints[i]);
            }
            if (length <= 0f)
            {
                return localPoints[0];
            }

            switch (endOfPathInstruction)
            {
                case EndOfPathInstruction.Loop:
                    dst %= length;
                    if (dst < 0f)
                    {
                        dst += length;
                    }
                    break;
                case EndOfPathInstruction.Reverse:
                    dst %= 2f * length;
                    if (dst < 0f)
                    {
                        dst += 2f * length;
                    }
                    if (dst > length)
                    {
                        dst = 2f * length - dst;
                    }
                    break;
                default:
                    dst = Mathf.Clamp(dst, 0f, length);
                    break;
            }

            for (int i = 1; i < localPoints.Count; i++)
            {
                float segment = Vector3.Distance(localPoints[i - 1], localPoints[i]);
                if (dst <= segment && segment > 0f)
                {
                    // The point comes back in the path's local space, as stored, with no
                    // PathCreator transform applied. The PathCreation library's VertexPath gives
                    // world-space points.
                    return Vector3.Lerp(localPoints[i - 1], localPoints[i], dst / segment);
                }
                dst -= segment;
            }
            return localPoints[localPoints.Count - 1];
        }
    }
}
