/*
 * A king that calls ChangeEndPai for its owner, on NetCardManage when isnet is set and on
 * CardManager otherwise, only while pai_count_down and pai_count_up both exceed 1.
 */
using UnityEngine;



public class ReverseActive : KingActive
{
    public override void Active()
    {
        base.Active();
        if (isnet)
        {
            if (gameData.pai_count_down > 1 & gameData.pai_count_up > 1)
            {
                MonoSingleton<NetCardManage>.Instance.ChangeEndPai(KInfo.player);
            }
        }
        else
        {
            if (gameData.pai_count_down > 1 & gameData.pai_count_up > 1)
            {
                MonoSingleton<CardManager>.Instance.ChangeEndPai(KInfo.player);
            }
        }
    }
}
