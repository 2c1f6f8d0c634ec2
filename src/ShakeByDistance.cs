/*
 * Starts one endless camera shake of magnitude 2 and roughness 14 with no fade-in, then rescales
 * it each frame by how close the Player is.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeByDistance : MonoBehaviour
{
/// <summary>
/// Shake the camera by setting the ScaleMagnitude of a shake instance
/// using the distance of player to tree
/// </summary>
 
    public GameObject Player;
    public float Distance = 10;
    CameraShakeInstance _shakeInstance;
    void Start()
    {
        _shakeInstance = CameraShaker.Instance.StartShake(2f, 14f, 0);
    }
     
    void Update()
    {
        
        float distance = (Vector3.Distance(Player.transform.position, transform.position));
        // With a Distance of 10, a Player 4 units away gives 1 - 0.4 = 0.6 of full strength. At 10
        // units or more the result is 0.
        _shakeInstance.ScaleMagnitude = (1 - Mathf.Clamp01(distance / Distance));
    }
}
