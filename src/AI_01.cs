/*
 * A computer opponent that waits one second after its turn starts, counts how many remaining cards
 * would fit under the score ceiling, and passes CardManager.RoundChange true when those outnumber
 * the ones that would not.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class AI_01 : AI
{
    PlayerInfo info;

	void Start () {

	}

    public override void TurnStart(GameData gameData,List<GameObject> kings)
    {
        base.TurnStart(gameData, kings);
        StartCoroutine(TurnActive(gameData,kings));
    }

    IEnumerator TurnActive(GameData gameData, List<GameObject> kings)
    {
        yield return new WaitForSeconds(1);
        int ablePais = 0;
        int unablePais = 0;
        // Headroom left below the ceiling. For example, max 21 and score 15 give 6, so remaining
        // cards {3,5,6,9,10} count 3 able and 2 unable, and RoundChange gets true. A tie passes
        // false.
        int overScore = gameData.max_score_pai - gameData.score_up;
        foreach (int i in gameData.surplusPais)
        {
            if (i <= overScore)
            {
                ablePais++;
            }
            else
            {
                unablePais++;
            }
        }
        if (ablePais > unablePais)
        {
            MonoSingleton<CardManager>.Instance.RoundChange(true);
        }
        else
        {
            MonoSingleton<CardManager>.Instance.RoundChange(false);
        }
    }

    private void PopKing(KingActive kingActive)
    {
        kingActive.AutoPop(this);
    }
}
