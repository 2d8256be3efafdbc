/*
 * Plays the game through GameScene commands and Host frames, then checks GameData, the UI slots
 * and the text GameScene.Screen reports. Start wipes the host's single scene, rebuilds it with the
 * given arguments and runs 3 s so the deal settles. Every test shares that static scene, so the
 * assembly turns test parallelization off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // The stand-in keeps one scene; each test builds it afresh as the start does.
    internal static CardManager Start(params string[] args)
    {
        Host.Clear();
        GameScene.Build(args);
        Run(3);
        return MonoSingleton<CardManager>.Instance;
    }

    internal static void Run(float seconds)
    {
        // Rounds the frame count up: Run(1) is 50 frames of 0.02 s, Run(0.5f) is 25, and
        // Run(0.01f) still runs 1 frame because 0 < 0.5.
        for (int i = 0; i < seconds / 0.02f; i++) Host.Frame();
    }

    static UIManager UI => MonoSingleton<UIManager>.Instance;

    /// <summary>
    /// One sum per slot of the nums of the PaiActive cards under it, 0 for an empty slot.
    /// </summary>
    static int[] Hand(Transform[] slots) => slots.Select(s => s.GetComponentsInChildren<PaiActive>().Sum(p => p.num)).ToArray();

    [Fact]
    public void StartDealsBothHandsAndShowsTheTable()
    {
        GameData data = Start().gameData;
        Assert.All(UI.kingDown.Concat(UI.kingUp), slot => Assert.Single(slot.GetComponentsInChildren<KingActive>()));
        Assert.Equal("TwoActive", UI.kingDown[6].GetComponentsInChildren<Image>()[0].sprite.name);
        Assert.Null(UI.kingUp[6].GetComponentsInChildren<Image>()[0].sprite);
        Assert.Equal((2, 2, 7), (data.pai_count_down, data.pai_count_up, data.surplusPais.Count));
        Assert.Equal(data.score_down, Hand(UI.paiDown).Sum());
        // Glided into the slots; player2's first card lies face down.
        Assert.True(Vector2.Distance(UI.paiDown[1].GetComponentsInChildren<PaiActive>()[0].transform.localPosition, Vector2.zero) < 0.01f);
        Assert.Empty(UI.paiUp[0].GetComponentsInChildren<Text>());
        Assert.Single(UI.paiUp[1].GetComponentsInChildren<Text>());
        Assert.Contains("UI/hpUp: HP 100 (-20)", GameScene.Screen());
        Assert.Contains("UI/maxScore: 21", GameScene.Screen());
        // A number card melts through its image's material.
        PaiActive card = UI.paiDown[0].GetComponentsInChildren<PaiActive>()[0];
        // The chained assignment gives the new Image and melt the same Material, so the check
        // reads what Melt wrote over 2.1 s.
        Material melt = card.gameObject.AddComponent<Image>().material = new Material();
        card.Melt();
        Run(2.1f);
        Assert.True(melt.GetFloat(107) > 0.99f);
    }

    [Fact]
    public void DrawPassesTheTurnAndTheComputerDrawsOnlyIfMostCardsFit()
    {
        GameData data = Start().gameData;
        GameScene.Command("draw");
        Assert.Equal((3, PlayerEnum.player2), (data.pai_count_down, data.currentPlayer));
        // A second draw on player2's turn leaves player1's count at 3.
        GameScene.Command("draw");
        Assert.Equal(3, data.pai_count_down);
        // Counted before any frames run, so before the computer acts: with 7 cards left and 4 that
        // fit, 4 > 3 and it draws to 3 cards; with 3 that fit it keeps 2.
        int fit = data.surplusPais.Count(n => n <= data.max_score_pai - data.score_up);
        Run(1.2f);
        Assert.Equal(fit > data.surplusPais.Count - fit ? 3 : 2, data.pai_count_up);
        Assert.Equal(PlayerEnum.player1, data.currentPlayer);
    }

    /// <summary>
    /// Rows are player1's score, player2's score and the HP each should end with: a bust loses,
    /// with both over 21 the 25 loses to 23, a tie hits nobody, and each hit costs 20.
    /// </summary>
    [Theory]
    [InlineData(20, 15, 100, 80)]
    [InlineData(22, 15, 80, 100)]
    [InlineData(23, 25, 100, 80)]
    [InlineData(18, 18, 100, 100)]
    public void TwoStaysEndTheRoundAndHitTheLoser(int down, int up, int hpDown, int hpUp)
    {
        CardManager cards = Start();
        cards.ai = null;
        // With ai cleared, player1 stays and the test writes both scores directly before ending
        // the round.
        GameScene.Command("stay");
        (cards.gameData.score_down, cards.gameData.score_up) = (down, up);
        cards.RoundChange(false);
        Run(0.5f);
        // Half a second in, player2's face-down first card shows its text.
        Assert.Single(UI.paiUp[0].GetComponentsInChildren<Text>());
        Run(1);
        Assert.Equal((hpDown, hpUp), (cards.gameData.player1.HP, cards.gameData.player2.HP));
        Assert.Equal("HP " + hpUp + " (-20)", UI.hpTextUp.text);
        Assert.Equal(2, UI.paiDown[0].GetComponentsInChildren<PaiActive>().Length);
        Run(2);
        Assert.Equal((2, 2, 7), (cards.gameData.pai_count_down, cards.gameData.pai_count_up, cards.gameData.surplusPais.Count));
    }

    [Fact]
    public void ZeroHpEndsTheGame()
    {
        CardManager cards = Start();
        cards.ai = null;
        cards.gameData.player1.HP = 20;
        PaiActive first = UI.paiDown[0].GetComponentsInChildren<PaiActive>()[0];
        GameScene.Command("stay");
        (cards.gameData.score_down, cards.gameData.score_up) = (22, 15);
        cards.RoundChange(false);
        Run(4);
        Assert.Equal("player2 获胜！", UI.messageShowUIRootActive.message_down.GetComponent<Text>().text);
        // No new round: the cards stay and nothing more can be played.
        Assert.True(first != null && cards.gameData.isDealing);
    }

    /// <summary>
    /// The active name of the first king in each of player1's slots, null where a slot is empty.
    /// </summary>
    static string[] KingsDown() => UI.kingDown.Select(s => s.GetComponentsInChildren<KingActive>().FirstOrDefault()?.KInfo.active).ToArray();

    [Fact]
    public void DraggingPlaysACardOnlyAboveTheLineOnOnesTurnAndUnjammed()
    {
        CardManager cards = Start();
        cards.ai = null;
        // A drop leaves slot 0's attack card in place, while play 0 spends it and the row closes
        // up, leaving the last slot empty.
        GameScene.Command("drop 0");
        Run(1);
        Assert.Equal(KingBaseData.AtkActive, KingsDown()[0]);
        GameScene.Command("play 0");
        Run(1);
        Assert.Equal(new[] { "DefActive", "FaultActive", "NTSActive", "ChangeActive", "ReverseActive", "TwoActive", "AtkActive", null }, KingsDown());
        Assert.Equal((20, "atk ", "HP 100 (-40)"), (cards.gameData.player1.atk_item, UI.buffTextDown.text, UI.hpTextUp.text));
        // After stay it is player2's turn, so play 0 changes nothing; in the next round a fault
        // buff blocks play 0 and shows a message.
        GameScene.Command("stay");
        GameScene.Command("play 0");
        Run(1);
        Assert.Equal(KingBaseData.DefActive, KingsDown()[0]);
        cards.RoundChange(true);
        cards.gameData.player1.buffs.Add(BuffEnum.fault);
        GameScene.Command("play 0");
        Run(1);
        Assert.Equal(KingBaseData.DefActive, KingsDown()[0]);
        Assert.Equal("发生故障！", UI.messageShowUIRootActive.message_down.GetComponent<Text>().text);
    }

    [Fact]
    public void SpecialCardsChangeStatsLimitAndHands()
    {
        CardManager cards = Start();
        GameData data = cards.gameData;
        cards.ai = null;
        // Each play 1 uses the card that has moved into slot 1: def, fault on player2, a max of
        // 27, a swap of the second cards, a swap back, then a 2 drawn if the deck holds one.
        GameScene.Command("play 1");
        Run(1);
        Assert.Equal((20, "def ", "HP 100 (-0)"), (data.player1.def_item, UI.buffTextDown.text, UI.hpTextDown.text));
        GameScene.Command("play 1");
        Run(1);
        Assert.Equal((true, "fault "), (data.player2.buffs.Contains(BuffEnum.fault), UI.buffTextUp.text));
        GameScene.Command("play 1");
        Run(1);
        Assert.Equal((27, "27"), (data.max_score_pai, UI.maxScoreText.text));
        int[] down = Hand(UI.paiDown), up = Hand(UI.paiUp);
        GameScene.Command("play 1");
        Run(3);
        // Hands of 5|3 and 9|4 become scores 5 + 4 = 9 and 9 + 3 = 12.
        Assert.Equal((down[0] + up[1], up[0] + down[1]), (data.score_down, data.score_up));
        Assert.Equal(up[1], Hand(UI.paiDown)[1]);
        GameScene.Command("play 1");
        Run(3);
        Assert.Equal(down, Hand(UI.paiDown));
        bool two = data.surplusPais.Contains(2);
        GameScene.Command("play 1");
        Run(1);
        Assert.Equal((two ? 3 : 2, false), (data.pai_count_down, data.surplusPais.Contains(2)));
    }
}
