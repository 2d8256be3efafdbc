/*
 * Starts a fresh game and drives the main camera's screen effects, checking the enabled state and
 * values they leave on their components and materials. Each call is followed by GameTests.Run, so
 * the checks fall just before and just after an effect's duration.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class EffectTests
{
    [Fact]
    public void ScreenEffectsSetAndClearTheirValues()
    {
        GameTests.Start();
        MainCameraActive main = MonoSingleton<MainCameraActive>.Instance;
        GlitchEffect glitch = main.GetComponent<GlitchEffect>();
        GraySceenEffect gray = main.GetComponent<GraySceenEffect>();
        Material mask = main.GetComponent<MskEffectActive>().mskMat;
        // The intro glitch has run and switched itself off.
        Assert.False(glitch.enabled);

        KingActive king = MonoSingleton<UIManager>.Instance.kingDown[0].GetComponentsInChildren<KingActive>()[0];
        king.OnPointerDown(new PointerEventData(null));
        Assert.Equal((true, 1f), (gray.enabled, gray.grayMat.GetFloat("gray")));
        // After the press turned gray fully on, releasing with the pointer at (0, -200) switches
        // it off and back to 0.
        Input.mousePosition = new Vector3(0, -200, 0);
        king.OnPointerUp(new PointerEventData(null));
        Assert.Equal((false, 0f), (gray.enabled, gray.grayMat.GetFloat("gray")));

        // Each row gives the effect call, a getter for the field it drives, that field's material
        // property, the value while on, and the duration; Fault drives scanLineJitter again, at
        // 0.5 for 1 s.
        foreach ((Action call, Func<float> value, string name, float on, float seconds) in new (Action, Func<float>, string, float, float)[]
        {
            (main.Glitch, () => glitch.scanLineJitter, "scanLineJitter", 1, 0.3f),
            (main.Horizontal, () => glitch.horizontalShake, "horizontalShake", 0.2f, 0.1f),
            (main.Vertical, () => glitch.verticalJump, "verticalJump", 1, 0.1f),
            (main.ColorOffset, () => glitch.colorDrift, "colorDrift", 1, 0.1f),
            (main.Fault, () => glitch.scanLineJitter, "scanLineJitter", 0.5f, 1),
        })
        {
            call();
            // Stops 0.04 s short of the duration: Glitch's 0.3 s gives 13 frames (0.26 s), and the
            // next 0.06 s crosses the end.
            GameTests.Run(seconds - 0.04f);
            // The effect hands its value to its material as it renders.
            Assert.Equal((true, on, on), (glitch.enabled, value(), glitch.glitchMat.GetFloat(name)));
            GameTests.Run(0.06f);
            Assert.Equal((false, 0f), (glitch.enabled, value()));
        }

        main.ErrorEffect();
        GameTests.Run(1);
        // The error effect ramps colorDrift; a Glitch on top still leaves it higher, and
        // StopErrorEffect brings both fields to 0 within 0.1 s.
        float ramp = glitch.colorDrift;
        main.Glitch();
        GameTests.Run(1);
        Assert.True(glitch.enabled && glitch.colorDrift > ramp);
        main.StopErrorEffect();
        GameTests.Run(0.1f);
        Assert.Equal((0f, 0f), (glitch.colorDrift, glitch.scanLineJitter));

        // The mask factor reaches 0 after StartMsk and 800 after StopMsk, while SetMsk sets 100 at
        // once with no frames run.
        main.StartMsk();
        GameTests.Run(1);
        Assert.Equal(0, mask.GetInt("mskFactor"));
        main.StopMsk();
        GameTests.Run(1);
        Assert.Equal(800, mask.GetInt("mskFactor"));
        main.SetMsk();
        Assert.Equal(100, mask.GetInt("mskFactor"));
    }
}
