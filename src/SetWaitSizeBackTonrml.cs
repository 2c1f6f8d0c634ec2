/*
 * When a collider tagged Player enters this trigger, calls BodyTrigger.ins.NormilizeWait and
 * ignores any exception it throws.
 */
using UnityEngine;

public class SetWaitSizeBackTonrml : MonoBehaviour
{
    void OnTriggerEnter(Collider col)

    {
        if (col.tag == "Player")
        {
        	
        	try
        	{
        		BodyTrigger.ins.NormilizeWait();
        	}
        	catch(System.Exception ex)
        	{
        		
        	}
        }

    }
}
