/*
 * Adds or removes the Depth flag on this object's camera according to RenderDepth. It does this on
 * enable and, because the component also runs in the editor, whenever an inspector edit calls
 * OnValidate.
 */
using UnityEngine;

/// <summary>
/// This simple script automatically sets the depthTextureMode to DepthTextureMode.Depth
/// This is required for the RimLight Effector source 'Depth Map' to work, for instance
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class TCP2_CameraDepth : MonoBehaviour
{
	public bool RenderDepth = true;
	
	#region MonoBehaviour Methods

	void OnEnable()
	{
		SetCameraDepth();
	}

	void OnValidate()
	{
		SetCameraDepth();
	}

	void SetCameraDepth()
	{
		var cam = GetComponent<Camera>();
		if (RenderDepth)
		{
			// The bitwise OR leaves any other depth texture flags already set.
			cam.depthTextureMode |= DepthTextureMode.Depth;
		}
		else
		{
			// The mask clears only the Depth bit and keeps other modes.
			cam.depthTextureMode &= ~DepthTextureMode.Depth;
		}
	}
	
	#endregion
}
