/*
 * Scrolls the renderer's main texture diagonally over time. With the default speeds of 0.5, the
 * offset is (2, 2) after four seconds.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour 
{
	public float scrollSpeed_X;
	public float scrollSpeed_Y;
	
	public ScrollUV(){
		scrollSpeed_X = 0.5f;
		scrollSpeed_Y = 0.5f;
	}
	public void Update() {
		float offset_X = Time.time * scrollSpeed_X;
		float offset_Y = Time.time * scrollSpeed_Y;
		
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);
	} 

	public void Main () {
	}
}
