using UnityEngine;

/// <summary>
/// Full-screen glitch pass; the four amounts are handed to the material every frame.
/// </summary>
public class GlitchEffect : MonoBehaviour
{
    public Material glitchMat;
    public float scanLineJitter;
    public float verticalJump;
    public float horizontalShake;
    public float colorDrift;

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        glitchMat.SetFloat("scanLineJitter", scanLineJitter);
        glitchMat.SetFloat("verticalJump", verticalJump);
        glitchMat.SetFloat("horizontalShake", horizontalShake);
        glitchMat.SetFloat("colorDrift", colorDrift);
        Graphics.Blit(source, destination, glitchMat);
    }
}
