/*
 * Lists the phases a camera shake can be in, including being inactive.
 */
using UnityEngine;

namespace EZCameraShake
{
    public enum CameraShakeState { FadingIn, FadingOut, Sustained, Inactive }
}
