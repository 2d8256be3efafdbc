/*
 * A king that passes 2 to TwoKingCallBack: on CardManager when offline, or on NetCardManage
 * together with the owner in any network mode.
 */
using UnityEngine;


public class TwoActive : KingActive
{
    public override void Active()
    {
        base.Active();

        // The route depends on NetManager's mode, not on isnet.
        if(MonoSingleton<NetManager>.Instance.curNetModeEnum==NetModeEnum.none)
        {
            MonoSingleton<CardManager>.Instance.TwoKingCallBack(2);
            return;
        }
        MonoSingleton<NetCardManage>.Instance.TwoKingCallBack(KInfo.player,2);
    }
}
