/*
 * Creates a single shake instance at start and fades it out at once, so it stays silent until a
 * Player-tagged collider enters. It then fades in over 1 second, and fades out over 3 seconds when
 * the Player leaves.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeOnTrigger : MonoBehaviour
{
/// <summary>
/// This example will shake the camera when the player enter and exit the trigger area
/// </summary>
    CameraShakeInstance _shakeInstance;
    void Start()
    {
         _shakeInstance = CameraShaker.Instance.StartShake(2, 15, 2);
        _shakeInstance.StartFadeOut(0);
        _shakeInstance.DeleteOnInactive = false;
    }
    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
            _shakeInstance.StartFadeIn(1);
    }

    void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
            _shakeInstance.StartFadeOut(3);
    }

}
