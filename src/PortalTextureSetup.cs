/*
 * At Start, gives each of two cameras a new screen-sized render texture with a 24-bit depth buffer
 * and sets it as the main texture of its matching material, so each material shows what its camera
 * renders.
 */
using UnityEngine;

public class PortalTextureSetup : MonoBehaviour
{
    public Camera cameraA;
    public Camera cameraB;

    public Material CcameraMatB;
    public Material CcameraMatA;

    // Start is called before the first frame update
    void Start()
    {
        // Any texture already assigned is released before being replaced.
        if(cameraB.targetTexture != null)
        {
            cameraB.targetTexture.Release();
        }

        cameraB.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
        CcameraMatB.mainTexture = cameraB.targetTexture;

        if(cameraA.targetTexture != null)
        {
            cameraA.targetTexture.Release();
        }

        cameraA.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
        CcameraMatA.mainTexture = cameraA.targetTexture;
    }
}
