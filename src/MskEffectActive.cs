/*
 * A camera post-process that blits each image through mskMat when one is set, and animates the
 * material's integer mskFactor. StartRender fades the factor down to 0; StopRender fades it back
 * up to 400 and then parks it at 800.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MskEffectActive : MonoBehaviour
{
    public Material mskMat;
    int mskFactor = 1000;
    bool isRender;
    Coroutine rendercor;
    void Start()
    {
        isRender = false;
    }

    void Update()
    {
        
    }

    public void StartRender()
    {
        // RenderCor replaces this 400 with 200 as soon as it starts.
        mskFactor = 400;
        rendercor=StartCoroutine(RenderCor());
    }

    public void StopRender()
    {
        StopCoroutine(rendercor);
        StartCoroutine(DisRenderCor());
    }

    IEnumerator RenderCor()
    {
        mskFactor = 200;
        mskMat.SetInt("mskFactor", mskFactor);
        // Falls from 200 by 5 every 0.02 s, reaching 0 after 40 steps, or 0.8 s.
        while (mskFactor>0)
        {
            mskFactor -= 5;
            mskMat.SetInt("mskFactor",mskFactor);

            yield return new WaitForSeconds(0.02f);
        }
    }

    IEnumerator DisRenderCor()
    {
        // Starts from the material's current value, so it picks up wherever the fade-down stopped.
        // From 0, it takes 40 steps of 10 to reach 400.
        mskFactor = mskMat.GetInt("mskFactor");
        while (mskFactor < 400)
        {
            mskFactor += 10;
            mskMat.SetInt("mskFactor", mskFactor);

            yield return new WaitForSeconds(0.02f);
        }
        mskMat.SetInt("mskFactor",800);
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if(mskMat!=null)
        {
            Graphics.Blit(source, destination, mskMat);
        }
        else
        {
            Graphics.Blit(source,destination);
        }
    }
}
