/*
 * One camera shake: noise scaled by magnitude, roughness, its fade and ScaleMagnitude. It fades in
 * and out over the times it is given; a shake that DeleteOnInactive is removed by its
 * CameraShaker once a fade-out has run down to nothing.
 */
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        public float Magnitude, Roughness;
        public float ScaleMagnitude = 1;
        public bool DeleteOnInactive = false;
        public Vector3 PositionOffset { get; private set; }
        public Vector3 RotationOffset { get; private set; }

        float fade, fadeSpeed, fadeOutAfterIn = -1, noiseTime;
        readonly float seed = Random.Range(0f, 100f);
        bool fadedOut;

        public CameraShakeInstance(float magnitude, float roughness)
        {
            Magnitude = magnitude;
            Roughness = roughness;
        }

        public CameraShakeState CurrentState
        {
            get
            {
                if (fadeSpeed > 0 && fade < 1) return CameraShakeState.FadingIn;
                if (fadeSpeed < 0 && fade > 0) return CameraShakeState.FadingOut;
                return fade > 0 ? CameraShakeState.Sustained : CameraShakeState.Inactive;
            }
        }

        /// <summary>Whether a fade-out has run down to nothing during an update.</summary>
        internal bool FadedOut => fadedOut;

        public void StartFadeIn(float fadeInTime)
        {
            fadeSpeed = fadeInTime > 0 ? 1 / fadeInTime : 0;
            if (fadeInTime <= 0) fade = 1;
            fadedOut = false;
        }

        public void StartFadeOut(float fadeOutTime)
        {
            fadeSpeed = fadeOutTime > 0 ? -1 / fadeOutTime : 0;
            if (fadeOutTime <= 0) fade = 0;
            fadeOutAfterIn = -1;
        }

        /// <summary>Fades in over fadeInTime, then out over fadeOutTime, as a one-off shake.</summary>
        internal void FadeInThenOut(float fadeInTime, float fadeOutTime)
        {
            StartFadeIn(fadeInTime);
            if (fade >= 1) StartFadeOut(fadeOutTime);
            else fadeOutAfterIn = fadeOutTime;
        }

        internal void UpdateShake(float deltaTime, Vector3 positionInfluence, Vector3 rotationInfluence)
        {
            if (fadeSpeed != 0)
            {
                bool wasFadingOut = fadeSpeed < 0 && fade > 0;
                fade = Mathf.Clamp01(fade + fadeSpeed * deltaTime);
                if (fade >= 1 && fadeSpeed > 0)
                {
                    fadeSpeed = 0;
                    if (fadeOutAfterIn >= 0) StartFadeOut(fadeOutAfterIn);
                }
                if (wasFadingOut && fade <= 0) { fadeSpeed = 0; fadedOut = true; }
            }
            noiseTime += deltaTime * Roughness;
            float strength = Magnitude * fade * ScaleMagnitude;
            var amount = new Vector3(
                Mathf.PerlinNoise(noiseTime, seed) - 0.5f,
                Mathf.PerlinNoise(seed, noiseTime) - 0.5f,
                Mathf.PerlinNoise(noiseTime + seed, noiseTime) - 0.5f) * strength;
            PositionOffset = CameraUtilities.MultiplyVectors(amount, positionInfluence);
            RotationOffset = CameraUtilities.MultiplyVectors(amount, rotationInfluence);
        }
    }
}
