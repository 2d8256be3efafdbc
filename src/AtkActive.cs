/*
 * A king whose activation gives its owner the atk buff and a flat +20 on atk_item, refreshes the
 * opponent's HP display from GetHpDown, and adds the buff icon on the owner's side.
 */
using UnityEngine;



public class AtkActive:KingActive
{
    public override void Active()
    {
        base.Active();
        if(KInfo.player==PlayerEnum.player1)
        {
            gameData.player1.buffs.Add(BuffEnum.atk);
            gameData.player1.atk_item += 20;
            // The HP display refreshed here is the opponent's, not the owner's. DefActive
            // refreshes the owner's instead.
            MonoSingleton<UIManager>.Instance.ChangeHp(PlayerEnum.player2,gameData.player2.HP,gameData.GetHpDown(PlayerEnum.player2));
        }
        else
        {
            gameData.player2.buffs.Add(BuffEnum.atk);
            gameData.player2.atk_item += 20;
            MonoSingleton<UIManager>.Instance.ChangeHp(PlayerEnum.player1, gameData.player1.HP, gameData.GetHpDown(PlayerEnum.player1));
        }
        MonoSingleton<UIManager>.Instance.AddBuff(KInfo.player,BuffEnum.atk);
    }
}
