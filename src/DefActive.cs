/*
 * A king that gives its owner the def buff and +20 on def_item, then refreshes the owner's own HP
 * display from GetHpDown.
 */
using UnityEngine;

using UnityEngine.UI;


public class DefActive : KingActive
{
    public override void Active()
    {
        base.Active();
        if(KInfo.player==PlayerEnum.player1)
        {
            gameData.player1.buffs.Add(BuffEnum.def);
            gameData.player1.def_item += 20;
            MonoSingleton<UIManager>.Instance.ChangeHp(PlayerEnum.player1,gameData.player1.HP,gameData.GetHpDown(PlayerEnum.player1));
        }
        else
        {
            gameData.player2.buffs.Add(BuffEnum.def);
            gameData.player2.def_item += 20;
            MonoSingleton<UIManager>.Instance.ChangeHp(PlayerEnum.player2, gameData.player2.HP, gameData.GetHpDown(PlayerEnum.player2));
        }
        // buffs is a list, so each def king played adds another entry and another +20, and they
        // stack.
        MonoSingleton<UIManager>.Instance.AddBuff(KInfo.player, BuffEnum.def);

    }
}
