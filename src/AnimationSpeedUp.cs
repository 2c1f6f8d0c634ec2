/*
 * Holds whether the camera's speed-up animation is forced on; Motorcycle_Controller reads it.
 */
using UnityEngine;

public class AnimationSpeedUp : MonoBehaviour
{
    public static bool isSpeedUp = false;
}
