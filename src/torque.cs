/*
 * Spins a wheel Rigidbody on every physics step by adding angular acceleration about an axis
 * picked by isBack and isRight. The spin stops while GameManager's level failed or level complete
 * panel is shown. If the wheel hits an object tagged rigid, the wheel stops spinning and that
 * object becomes a loose physics body tagged Hurdle.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class torque : MonoBehaviour
{
    Rigidbody rigid;
    public float speed;
    public bool isRight, isBack;

    void Start()
    {
        rigid = GetComponent<Rigidbody>();
        // Back wheels keep whatever constraints are already set on their Rigidbody.
        if (!isBack)
        {
            if (isRight)
            {
                rigid.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
            }
            else
            {
                rigid.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
            }
        }
    }


    void FixedUpdate()
    {
        if (!GameManager.instance.LevelFailedPanel.activeSelf && !GameManager.instance.LevelCompletepanel.activeSelf)
        {
            if (isBack) rigid.AddTorque(Vector3.forward * speed, ForceMode.Acceleration);
            else
            {
                if (!isRight)
                {
                    rigid.AddTorque(-Vector3.forward * speed, ForceMode.Acceleration);
                }
                else
                {
                    rigid.AddTorque(-Vector3.right * speed, ForceMode.Acceleration);
                }
            }

        }
    }
    private void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "rigid")
        {
            speed = 0;
            rigid.angularVelocity = Vector3.zero;
            rigid.AddForce(-Vector3.forward * speed * 100000000000000, ForceMode.Impulse);
            // The mesh collider is made convex first, because Unity needs a convex MeshCollider on
            // a non-kinematic Rigidbody.
            obj.gameObject.GetComponent<MeshCollider>().convex = true;
            obj.gameObject.AddComponent<Rigidbody>();
            // Retagging means a later hit on the same object cannot run this conversion again.
            obj.gameObject.tag = "Hurdle";
        }
        else if (obj.gameObject.tag == "punch")
        {
            rigid.AddForce(-Vector3.up * speed * 100000000000000, ForceMode.Acceleration);
        }
    }
}
