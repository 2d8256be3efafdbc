using UnityEngine;

/// <summary>
/// Full-screen grey pass; the material's gray amount is 1 while rendering and 0 once recovered.
/// </summary>
public class GraySceenEffect : MonoBehaviour
{
    public Material grayMat;

    public void StartRender()
    {
        grayMat.SetFloat("gray", 1);
    }

    public void RecoverRender()
    {
        grayMat.SetFloat("gray", 0);
        enabled = false;
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, grayMat);
    }
}
