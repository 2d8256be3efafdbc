/*
 * A king that raises the score ceiling max_score_pai to 27 and updates its display.
 */
using UnityEngine;



public class NTSActive : KingActive {
    public override void Active()
    {
        base.Active();
        gameData.max_score_pai = 27;
        MonoSingleton<UIManager>.Instance.FreshenMaxScore(27);
    }
}
