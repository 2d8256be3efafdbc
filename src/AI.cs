/*
 * Empty virtual hooks for computer opponents; KingActive calls KingDoneCallBack after it
 * auto-plays a king.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour {
    public virtual void TurnStart(GameData gameData,List<GameObject> kings)
    {
        
    }

    public virtual void KingDoneCallBack()
    {

    }
}
