/*
 * Keeps this rig trailing a target from behind. Each LateUpdate it damps its yaw and height toward
 * the target's, sits distance units back along that heading and looks at the target. Other methods
 * change distance, height or the child camera's field of view, either at once or in timed steps,
 * and the next frame picks up the new values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]

public class SmoothFollow : MonoBehaviour
{

    public Transform target;
    public static SmoothFollow ins;
    public Camera childCamera;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    // Use this for initialization
    void Start()
    {
        ins = this;

        Invoke("DisableCamera", 0.5f);
    }

    public void ChangeCameraAngleTop()
    {
        height = 10f;
    }
    public void ChangeCameraAngleNormal()
    {
        height = 3f;
    }
    /// <summary>
    /// Adds 0.2 every tenth of a second until distance reaches 15; from the default 10 that is
    /// about 25 steps, or 2.5 seconds.
    /// </summary>
    public IEnumerator camerasssZoomOut()
    {
        while (distance < 15)
        {
            distance += 0.2f;

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Queues nineteen separate StepDistanceOut calls over 1.4 seconds, so distance grows by 0.1 +
    /// 19 × 0.11 = 2.19 in all and height ends at 3.
    /// </summary>
    public void camerasssDisOut()
    {
        distance += 0.1f;
        Invoke("StepDistanceOut", 0f);
        Invoke("StepDistanceOut", 0.1f);
        Invoke("StepDistanceOut", 0.2f);
        Invoke("StepDistanceOut", 0.25f);
        Invoke("StepDistanceOut", 0.3f);
        Invoke("StepDistanceOut", 0.35f);
        Invoke("StepDistanceOut", 0.4f);
        Invoke("StepDistanceOut", 0.5f);
        Invoke("StepDistanceOut", 0.55f);
        Invoke("StepDistanceOut", 0.6f);
        Invoke("StepDistanceOut", 0.7f);
        Invoke("StepDistanceOut", 0.75f);
        Invoke("StepDistanceOut", 0.8f);
        Invoke("StepDistanceOut", 0.9f);
        Invoke("StepDistanceOut", 1f);
        Invoke("StepDistanceOut", 1.1f);
        Invoke("StepDistanceOut", 1.2f);
        Invoke("StepDistanceOut", 1.3f);
        Invoke("StepDistanceOut", 1.4f);
    }
    public IEnumerator camerasssZoomIN()
    {
        while (distance > 11)
        {
            distance -= 0.2f;

            yield return new WaitForSeconds(0.1f);
        }
    }

    void StepDistanceOut()
    {
        distance += 0.11f;
        height = 3f;
    }
    void StepDistanceIn()
    {
            distance -= 0.11f;
            height = 4f;
    }

    /// <summary>
    /// The reverse of camerasssDisOut, without the first step: the nineteen calls take 2.09 off
    /// distance and leave height at 4.
    /// </summary>
    public void camerasssDisIN()
    {
        Invoke("StepDistanceIn", 0f);
        Invoke("StepDistanceIn", 0.1f);
        Invoke("StepDistanceIn", 0.2f);
        Invoke("StepDistanceIn", 0.25f);
        Invoke("StepDistanceIn", 0.3f);
        Invoke("StepDistanceIn", 0.35f);
        Invoke("StepDistanceIn", 0.4f);
        Invoke("StepDistanceIn", 0.5f);
        Invoke("StepDistanceIn", 0.55f);
        Invoke("StepDistanceIn", 0.6f);
        Invoke("StepDistanceIn", 0.7f);
        Invoke("StepDistanceIn", 0.75f);
        Invoke("StepDistanceIn", 0.8f);
        Invoke("StepDistanceIn", 0.9f);
        Invoke("StepDistanceIn", 1f);
        Invoke("StepDistanceIn", 1.1f);
        Invoke("StepDistanceIn", 1.2f);
        Invoke("StepDistanceIn", 1.3f);
        Invoke("StepDistanceIn", 1.4f);
    }
    /// <summary>
    /// Every tenth of a second, closes a smoothDeltaTime fraction of the gap to 65 and stops once
    /// the field of view passes 60.
    /// </summary>
    public IEnumerator camerasssZoomOutFieldOfView()
    {

        while (childCamera.fieldOfView < 60f)
        {
            childCamera.fieldOfView = Mathf.Lerp(childCamera.fieldOfView, 65, Time.smoothDeltaTime);
            yield return new WaitForSeconds(0.1f);
        }
    }
    public IEnumerator camerasssZoomInFieldOfView()
    {
        while (childCamera.fieldOfView > 55f)
        {
            childCamera.fieldOfView = Mathf.Lerp(childCamera.fieldOfView, 50, Time.deltaTime);


            yield return new WaitForSeconds(0.1f);

        }
    }

    public void ChangeCameraDistanceZoomOut()
    {
        distance = 22;
    }
    public void ChangeCameraDistanceZoomIn()
    {
        distance = 12;
    }

    /// <summary>
    /// Runs after every Update, so the target has already moved this frame.
    /// </summary>
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;
        // After a crash the camera stops following and only turns toward the first child of the
        // last child under the target's parent.
        if (Motorcycle_Controller.crashed)
        {
            transform.LookAt(target.parent.GetChild(target.parent.childCount - 1).GetChild(0));
            return;
        }

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        // Each frame closes a fraction of the remaining gap. At 60 fps, 3 × 0.0167 ≈ 0.05, so
        // about 5% of the yaw gap closes, and LerpAngle goes the short way across 0/360.
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Only yaw is used here, so the bike's pitch and roll never tilt the offset; the height
        // line below then replaces the y value.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
    /// <summary>
    /// Disables only the Camera on this object, so LateUpdate keeps moving the transform.
    /// </summary>
    void DisableCamera()
    {
        GetComponent<Camera>().enabled = false;
    }
}
