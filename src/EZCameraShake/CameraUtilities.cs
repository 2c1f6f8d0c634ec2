/*
 * Static vector helpers for camera shake: per-axis angle smoothing and component-wise
 * multiplication.
 */
using UnityEngine;

namespace EZCameraShake
{
    public class CameraUtilities
    {
        public static Vector3 SmoothDampEuler(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
        {
            // SmoothDampAngle takes the shorter way round, so going from 350 to 10 degrees moves
            // 20 degrees, not 340; velocity keeps each axis's speed between calls and must be
            // passed back in every frame.
            Vector3 result = new Vector3
            {
                x = Mathf.SmoothDampAngle(current.x, target.x, ref velocity.x, smoothTime),
                y = Mathf.SmoothDampAngle(current.y, target.y, ref velocity.y, smoothTime),
                z = Mathf.SmoothDampAngle(current.z, target.z, ref velocity.z, smoothTime)
            };
            return result;
        }

        /// <summary>
        /// Multiplies each axis on its own, so (2,3,4) times (1,0,2) gives (2,0,8); Vector3 is a
        /// struct, so the caller's v is left unchanged.
        /// </summary>
        public static Vector3 MultiplyVectors(Vector3 v, Vector3 w)
        {
            v.x *= w.x;
            v.y *= w.y;
            v.z *= w.z;

            return v;
        }
    }
}
