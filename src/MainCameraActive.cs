/*
 * A singleton on the main camera that drives its screen effects: a glitch effect, a grey screen
 * used while a king is dragged, and a mask effect. Start plays an intro glitch and then stays in a
 * loop that pulses scan-line jitter every 10 seconds. Short burst methods switch the glitch on
 * briefly and turn it off afterwards. While the error effect holds isLock, neither the bursts nor
 * the loop switch the glitch off, so the error effect stays visible.
 */
using UnityEngine;
using System.Collections;

public class MainCameraActive : MonoSingleton<MainCameraActive>
{
    GraySceenEffect graySceenEffect;
    MskEffectActive mskEffectActive;
    GlitchEffect glitchEffect;
    Coroutine startcor;
    /// <summary>
    /// True while ErrorEffectCor runs. Every piece of code that disables the glitch checks it
    /// first.
    /// </summary>
    bool isLock;
    void Start()
    {
        isLock = false;
        graySceenEffect = GetComponent<GraySceenEffect>();
        mskEffectActive = GetComponent<MskEffectActive>();
        glitchEffect = GetComponent<GlitchEffect>();
        // The grey screen starts off, and StartGrayMid enables it on demand.
        graySceenEffect.enabled = false;

        // The handle is kept so StartEffect can stop this loop, which never ends by itself.
        startcor = StartCoroutine(startCor());

    }

    public void StartEffect()
    {
        // Does nothing until Start has found a GlitchEffect.
        if (glitchEffect == null) return;
        // Starting this again ends the running loop, so one loop drives the effect.
        if (startcor != null)
        {
            StopCoroutine(startcor);
        }
        startcor = StartCoroutine(startCor());
    }

    IEnumerator startCor()
    {
        MonoSingleton<AudioManager>.Instance.PlayAudio(5);
        glitchEffect.enabled = true; 
        float sc = 1f;
        // Intro: jitter and colour drift both fall from 1 by 0.05 every 0.02 s, which takes about
        // 20 steps, or 0.4 s.
        while(sc>0)
        {
            sc -= 0.05f;
            glitchEffect.scanLineJitter = sc;
            glitchEffect.colorDrift = sc;
            yield return new WaitForSeconds(0.02f);
        }

        yield return new WaitForSeconds(0.5f);

        // After a 0.5 s pause, jitter alone falls from 0.6 in about 12 steps.
        sc = 0.6f;
        while (sc > 0)
        {
            sc -= 0.05f;
            glitchEffect.scanLineJitter = sc;
            yield return new WaitForSeconds(0.02f);
        }

        // Idle loop: every 10 s the glitch is switched on for the same 0.6 jitter fade, and it is
        // switched off at the top of the next pass unless isLock is set.
        while (true)
        {
            if(!isLock)
            {
                glitchEffect.enabled = false;
            }
            yield return new WaitForSeconds(10f);
            glitchEffect.enabled = true;
            sc = 0.6f;

            while (sc > 0)
            {
                sc -= 0.05f;
                glitchEffect.scanLineJitter = sc;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }

    public void Glitch()
    {
        StartCoroutine(glitchCor());
    }

    IEnumerator glitchCor()
    {
        glitchEffect.enabled = true;
        // Full jitter for 0.3 s. The other bursts each set a single parameter for 0.1 s.
        glitchEffect.scanLineJitter = 1;
        yield return new WaitForSeconds(0.3f);
        glitchEffect.scanLineJitter = 0;
        if (!isLock)
        {
            glitchEffect.enabled = false;
        }
    }

    public void Horizontal()
    {
        StartCoroutine(HorizontalCor());
    }

    IEnumerator HorizontalCor()
    {
        glitchEffect.enabled = true;
        glitchEffect.horizontalShake = 0.2f;
        yield return new WaitForSeconds(0.1f);
        glitchEffect.horizontalShake = 0;
        if (!isLock)
        {
            glitchEffect.enabled = false;
        }
    }

    public void Vertical()
    {
        StartCoroutine(verticalCor());
    }

    IEnumerator verticalCor()
    {
        glitchEffect.enabled = true;
        glitchEffect.verticalJump=1;
        yield return new WaitForSeconds(0.1f);
        glitchEffect.verticalJump = 0;
        if (!isLock)
        {
            glitchEffect.enabled = false;
        }
    }

    public void ColorOffset()
    {
        StartCoroutine(ColorOffsetCor());
    }

    IEnumerator ColorOffsetCor()
    {
        glitchEffect.enabled = true;
        glitchEffect.colorDrift = 1;
        yield return new WaitForSeconds(0.1f);
        glitchEffect.colorDrift = 0;
        if (!isLock)
        {
            glitchEffect.enabled = false;
        }
    }

    public void StartGrayMid()
    {
        // Fetched here as well, in case this is called before Start.
        if (graySceenEffect == null) graySceenEffect = GetComponent<GraySceenEffect>();
        graySceenEffect.enabled = true;
        graySceenEffect.StartRender();
    }

    public void StopGrayMid()
    {
        // Only RecoverRender is called here; the component itself is not disabled.
        graySceenEffect.RecoverRender();
    }

    public void Gray()
    {

    }

    public void Fault()
    {
        glitchEffect.enabled = true;
        glitchEffect.scanLineJitter = 0.5f;
        // Restarting the timer means the 0.5 jitter ends 1 s after the last Fault call, not the
        // first.
        if(stopFaultCor!=null)
        {
            StopCoroutine(stopFaultCor);
        }
        stopFaultCor = StartCoroutine(StopFault());
    }

    Coroutine stopFaultCor;
    Coroutine errorEffectCor;
    public void ErrorEffect()
    {
        // Any running ramp is stopped, and the new one continues from the current drift and jitter
        // values.
        if (errorEffectCor != null)
        {
            StopCoroutine(errorEffectCor);
        }
        errorEffectCor = StartCoroutine(ErrorEffectCor());
    }

    public void StopErrorEffect()
    {
        glitchEffect.colorDrift = 0;
        glitchEffect.scanLineJitter = 0;
        // Unlocking lets the next burst or idle pass switch the glitch off again.
        isLock = false;

        StopCoroutine(errorEffectCor);
    }

    IEnumerator ErrorEffectCor()
    {
        isLock = true;
        glitchEffect.enabled = true;
        int i = 0;
        float add = 0;
        // Step n adds n × 0.0001 to both drift and jitter, so after three steps each has risen by
        // 0.0006.
        while (i<100)
        {
            glitchEffect.colorDrift += 0.0001f + add;
            glitchEffect.scanLineJitter += 0.0001f + add;
            add += 0.0001f;
            yield return new WaitForSeconds(0.02f);
        }
        glitchEffect.colorDrift = 0;
        glitchEffect.scanLineJitter = 0;
        isLock = false;
    }

    IEnumerator StopFault()
    {
        yield return new WaitForSeconds(1);
        if (!isLock)
        {
            glitchEffect.enabled = false;
        }
        glitchEffect.scanLineJitter = 0;
    }

    /// <summary>
    /// Enables the mask component before its fade-in starts.
    /// </summary>
    public void StartMsk()
    {
        mskEffectActive.enabled = true;
        mskEffectActive.StartRender();
    }

    public void StopMsk()
    {
        mskEffectActive.StopRender();
    }

    public void SetMsk()
    {
        mskEffectActive.enabled = true;
        // Sets the factor on the material directly, with no fade. StopMsk's fade-up starts from
        // whatever value the material holds, including this one.
        mskEffectActive.mskMat.SetInt("mskFactor",100);
    }
}
