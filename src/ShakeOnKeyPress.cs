/*
 * Each press of Left Shift fires a one-off camera shake that starts at full strength with no
 * fade-in and fades out over FadeOutTime seconds.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeOnKeyPress : MonoBehaviour
{

    public float Magnitude=2;
    public float Roughness=10;
    public float FadeOutTime = 5;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0, FadeOutTime);
        }
     
    }
}
