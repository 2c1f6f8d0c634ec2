/*
 * Each frame the K key goes down, renders the assigned camera into an off-screen texture of
 * resWidth by resHeight, copies it into a CPU-side texture and shows that on this object's
 * RawImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class HiResScreenShots : MonoBehaviour {
    public Camera cam;
    public int resWidth = 1280;
    public int resHeight = 800;
    Texture2D screenShot;


    void LateUpdate ()
    {
        if (Input.GetKeyDown("k"))
        {
            RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
            cam.targetTexture = rt;
            // Destroying the previous capture before making a new one stops each key press from
            // leaving an old texture in memory.
            if (screenShot != null) Destroy(screenShot);
            screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
            cam.Render();
            // ReadPixels reads from the active render texture, so rt must be both the camera's
            // render target and active before the read.
            RenderTexture.active = rt;
            screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);
            screenShot.Apply();
            GetComponent<RawImage>().texture = screenShot;
        }
    }
}
