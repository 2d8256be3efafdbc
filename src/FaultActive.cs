/*
 * A king that puts the fault buff and its icon on the owner's opponent. A player carrying fault
 * has drops rejected in KingActive.OnPointerUp, and player2 kings are skipped by AutoPop.
 */
using UnityEngine;



public class FaultActive : KingActive
{
    public override void Active()
    {
        base.Active();
        if(KInfo.player==PlayerEnum.player1)
        {
            gameData.player2.buffs.Add(BuffEnum.fault);
        }
        else
        {
            gameData.player1.buffs.Add(BuffEnum.fault);
        }
        if(KInfo.player==PlayerEnum.player1)
        {
            MonoSingleton<UIManager>.Instance.AddBuff(PlayerEnum.player2, BuffEnum.fault);
        }
        else
        {
            MonoSingleton<UIManager>.Instance.AddBuff(PlayerEnum.player1, BuffEnum.fault);
        }
        
    }
}
