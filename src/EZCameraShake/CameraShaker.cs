/*
 * Sits on the camera and moves it by its shakes: each frame the camera's local position and
 * rotation are their rest values plus the sum of the active shakes' offsets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        /// <summary>
        /// Each Awake overwrites Instance, so it names the most recently woken shaker.
        /// </summary>
        public static CameraShaker Instance;
        /// <summary>
        /// Each shake's noise is multiplied per axis by these: 0.15 for position offsets, 1 for
        /// rotation offsets.
        /// </summary>
        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        public Vector3 DefaultRotInfluence = new Vector3(1, 1, 1);
        public Vector3 RestPositionOffset, RestRotationOffset;

        readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();

        void Awake()
        {
            Instance = this;
            // The rest pose is taken once in Awake. Update rewrites the local position and
            // rotation every frame, so any other change to them is undone.
            RestPositionOffset = transform.localPosition;
            RestRotationOffset = transform.localEulerAngles;
        }

        /// <summary>
        /// Update never removes a shake started here unless its DeleteOnInactive is set. After
        /// fading out, it stays in the list adding zero.
        /// </summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            var shake = new CameraShakeInstance(magnitude, roughness);
            shake.StartFadeIn(fadeInTime);
            shakes.Add(shake);
            return shake;
        }

        /// <summary>
        /// A one-off shake is removed in the Update where its fade-out reaches zero.
        /// </summary>
        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            var shake = new CameraShakeInstance(magnitude, roughness) { DeleteOnInactive = true };
            shake.FadeInThenOut(fadeInTime, fadeOutTime);
            shakes.Add(shake);
            return shake;
        }

        void Update()
        {
            Vector3 position = Vector3.zero, rotation = Vector3.zero;
            // Iterates over a copy, so removing from the list inside the loop leaves the
            // enumeration intact.
            foreach (var shake in shakes.ToArray())
            {
                shake.UpdateShake(Time.deltaTime, DefaultPosInfluence, DefaultRotInfluence);
                if (shake.DeleteOnInactive && shake.FadedOut)
                {
                    // A removed shake's last offsets are not added.
                    shakes.Remove(shake);
                    continue;
                }
                position += shake.PositionOffset;
                rotation += shake.RotationOffset;
            }
            transform.localPosition = RestPositionOffset + position;
            transform.localEulerAngles = RestRotationOffset + rotation;
        }
    }
}
