/*
 * A king that calls CardManager.ChangeEndPai for its owner, only while pai_count_down and
 * pai_count_up both exceed 1.
 */
using UnityEngine;



public class ChangeActive : KingActive
{
    public override void Active()
    {
        base.Active();
        if(gameData.pai_count_down>1&&gameData.pai_count_up>1)
        {
            MonoSingleton<CardManager>.Instance.ChangeEndPai(KInfo.player);
        }
    }
}
