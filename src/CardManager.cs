using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The local game against the computer: deals the number cards, passes the turns, ends the rounds
/// and keeps both hands of special cards. Its own transform is where the deck lies.
/// </summary>
public class CardManager : MonoSingleton<CardManager>
{
    public AI ai;
    public Material meltMaterial;
    public GameData gameData;
    // A field, so that networked play can seed it.
    protected System.Random random = new System.Random();
    List<GameObject> pais_down = new List<GameObject>();
    List<GameObject> pais_up = new List<GameObject>();
    List<GameObject> kings_down = new List<GameObject>();
    protected List<GameObject> kings_up = new List<GameObject>();
    // Stays in a row; two end the round.
    int stayCount;

    void Awake()
    {
        gameData = new GameData();
        gameData.player1 = NewPlayer(PlayerEnum.player1, "player1");
        gameData.player2 = NewPlayer(PlayerEnum.player2, "player2");
    }

    protected virtual void Start()
    {
        StartGame(PlayerEnum.player1);
    }

    PlayerInfo NewPlayer(PlayerEnum p, string name)
    {
        PlayerInfo info = new PlayerInfo(p, name, name, 0, 30, 10, 100, new List<int>(), new List<WeaponEnum>(), new List<BuffEnum>());
        // Every kind once, then the first again.
        for (int i = 0; i < info.kingnum; i++)
        {
            info.kings.Add(i % KingBaseData.actives.Length);
        }
        return info;
    }

    protected void StartGame(PlayerEnum first)
    {
        UIManager ui = MonoSingleton<UIManager>.Instance;
        gameData.currentPlayer = first;
        KingInit(PlayerEnum.player1, gameData.player1.kings, ui.kingDown, kings_down);
        KingInit(PlayerEnum.player2, gameData.player2.kings, ui.kingUp, kings_up);
        ui.ChangeHp(PlayerEnum.player1, gameData.player1.HP, gameData.GetHpDown(PlayerEnum.player1));
        ui.ChangeHp(PlayerEnum.player2, gameData.player2.HP, gameData.GetHpDown(PlayerEnum.player2));
        ui.FreshenMaxScore(gameData.max_score_pai);
        StartCoroutine(DealCor());
    }

    /// <summary>
    /// Makes each card of the heap a special card and flies it from the deck to its slot.
    /// </summary>
    void KingInit(PlayerEnum p, List<int> heap, Transform[] slots, List<GameObject> kings)
    {
        for (int i = 0; i < heap.Count; i++)
        {
            string key = KingBaseData.actives[heap[i]];
            GameObject king = new GameObject(key);
            Image image = king.AddComponent<Image>();
            KingActive kingActive = (KingActive)king.AddComponent(System.Type.GetType(key));
            kingActive.KInfo.active = key;
            kingActive.KInfo.player = p;
            kingActive.index = i;
            kingActive.meltMaterial = meltMaterial;
            kingActive.isnet = MonoSingleton<NetManager>.Instance.curNetModeEnum != NetModeEnum.none;
            if (p == PlayerEnum.player1)
            {
                image.sprite = MonoSingleton<UIManager>.Instance.kingSprites[heap[i]];
            }
            else
            {
                // The other side's cards lie face down until played.
                king.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
            GameObject effect = new GameObject("KingEffect");
            effect.transform.position = transform.position;
            king.transform.SetParent(effect.transform);
            king.transform.localPosition = Vector3.zero;
            effect.AddComponent<KingEffectActive>().Active(slots[i], king);
            kings.Add(king);
        }
    }

    /// <summary>
    /// Two number cards to each player, 0.3 s apart, starting with the one whose turn it is.
    /// </summary>
    IEnumerator DealCor()
    {
        gameData.isDealing = true;
        gameData.surplusPais = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        PlayerEnum p = gameData.currentPlayer;
        for (int i = 0; i < 4; i++)
        {
            Deal(p, -1);
            p = Other(p);
            yield return new WaitForSeconds(0.3f);
        }
        gameData.isDealing = false;
        TurnStart();
    }

    /// <summary>
    /// Deals the card num to p, or a random one when num is negative; nothing if it is not in the
    /// deck.
    /// </summary>
    void Deal(PlayerEnum p, int num)
    {
        if (num < 0 && gameData.surplusPais.Count > 0)
        {
            num = gameData.surplusPais[random.Next(gameData.surplusPais.Count)];
        }
        if (!gameData.surplusPais.Remove(num))
        {
            return;
        }
        List<GameObject> pais = p == PlayerEnum.player1 ? pais_down : pais_up;
        UIManager ui = MonoSingleton<UIManager>.Instance;
        GameObject pai = new GameObject("pai");
        pai.SetActive(false);
        PaiActive paiActive = pai.AddComponent<PaiActive>();
        paiActive.num = num;
        GameObject face = new GameObject("num");
        face.AddComponent<Text>().text = num.ToString();
        face.transform.SetParent(pai.transform);
        pai.transform.SetParent((p == PlayerEnum.player1 ? ui.paiDown : ui.paiUp)[pais.Count]);
        pai.SetActive(true);
        paiActive.Pop(transform.position, Vector3.zero);
        // The other side's first card of a round lies face down.
        if (p == PlayerEnum.player2 && pais.Count == 0)
        {
            paiActive.Hide();
        }
        pais.Add(pai);
        FreshenScore();
    }

    void FreshenScore()
    {
        gameData.pai_count_down = pais_down.Count;
        gameData.pai_count_up = pais_up.Count;
        gameData.score_down = pais_down.Sum(pai => pai.GetComponent<PaiActive>().num);
        gameData.score_up = pais_up.Sum(pai => pai.GetComponent<PaiActive>().num);
    }

    static PlayerEnum Other(PlayerEnum p)
    {
        return p == PlayerEnum.player1 ? PlayerEnum.player2 : PlayerEnum.player1;
    }

    void TurnStart()
    {
        if (gameData.currentPlayer == PlayerEnum.player2 && ai != null)
        {
            ai.TurnStart(gameData, kings_up);
        }
    }

    /// <summary>
    /// The draw and stay buttons: they answer only on player1's turn while no cards are being dealt.
    /// </summary>
    public void RoundChangeButton(bool draw)
    {
        if (gameData.currentPlayer == PlayerEnum.player1 && !gameData.isDealing)
        {
            RoundChange(draw);
        }
    }

    /// <summary>
    /// The player whose turn it is draws a card or stays, and the turn passes; two stays in a row
    /// end the round.
    /// </summary>
    public virtual void RoundChange(bool draw)
    {
        if (draw)
        {
            Deal(gameData.currentPlayer, -1);
            stayCount = 0;
        }
        else
        {
            stayCount++;
        }
        gameData.currentPlayer = Other(gameData.currentPlayer);
        if (stayCount == 2)
        {
            StartCoroutine(RoundEndCor());
        }
        else
        {
            TurnStart();
        }
    }

    IEnumerator RoundEndCor()
    {
        gameData.isDealing = true;
        stayCount = 0;
        UIManager ui = MonoSingleton<UIManager>.Instance;
        pais_up[0].GetComponent<PaiActive>().OverTurnToFace();
        yield return new WaitForSeconds(1);
        int down = gameData.score_down;
        int up = gameData.score_up;
        int max = gameData.max_score_pai;
        if (down != up)
        {
            // Over the limit loses to within it; both over, the higher loses; both within, the lower.
            bool downLoses = (down > max) != (up > max) ? down > max : (down > max) == (down > up);
            PlayerEnum loser = downLoses ? PlayerEnum.player1 : PlayerEnum.player2;
            PlayerInfo info = downLoses ? gameData.player1 : gameData.player2;
            int hpDown = gameData.GetHpDown(loser);
            info.HP -= hpDown;
            ui.ChangeHp(loser, info.HP, hpDown);
            if (info.HP <= 0)
            {
                // Game over: no new round, and isDealing stays on so nothing more is played.
                ui.messageShowUIRootActive.message_down.Show((downLoses ? gameData.player2 : gameData.player1).name + " 获胜！");
                yield break;
            }
        }
        foreach (GameObject pai in pais_down.Concat(pais_up))
        {
            pai.GetComponent<PaiActive>().Recover(pais_down.Contains(pai) ? PlayerEnum.player1 : PlayerEnum.player2);
        }
        yield return new WaitForSeconds(1);
        foreach (GameObject pai in pais_down.Concat(pais_up))
        {
            Destroy(pai);
        }
        pais_down.Clear();
        pais_up.Clear();
        FreshenScore();
        StartCoroutine(DealCor());
    }

    /// <summary>
    /// The last number cards of the two sides change places.
    /// </summary>
    public void ChangeEndPai(PlayerEnum p)
    {
        UIManager ui = MonoSingleton<UIManager>.Instance;
        int d = pais_down.Count - 1;
        int u = pais_up.Count - 1;
        GameObject down = pais_down[d];
        pais_down[d] = pais_up[u];
        pais_up[u] = down;
        pais_down[d].GetComponent<PaiActive>().StartMove(ui.paiDown[d]);
        pais_up[u].GetComponent<PaiActive>().StartMove(ui.paiUp[u]);
        FreshenScore();
    }

    public void TwoKingCallBack(int num)
    {
        TwoKingCallBack(gameData.currentPlayer, num);
    }

    public void TwoKingCallBack(PlayerEnum player, int num)
    {
        Deal(player, num);
    }

    public void AskRemoveKing(GameObject card, PlayerEnum p)
    {
        (p == PlayerEnum.player1 ? kings_down : kings_up).Remove(card);
        AdjustKing(p);
    }

    /// <summary>
    /// Lays p's hand out again in slots 0, 1, … of its side.
    /// </summary>
    public void AdjustKing(PlayerEnum p)
    {
        List<GameObject> kings = p == PlayerEnum.player1 ? kings_down : kings_up;
        Transform[] slots = p == PlayerEnum.player1 ? MonoSingleton<UIManager>.Instance.kingDown : MonoSingleton<UIManager>.Instance.kingUp;
        for (int i = 0; i < kings.Count; i++)
        {
            kings[i].transform.SetParent(slots[i]);
            kings[i].transform.localPosition = Vector3.zero;
        }
    }
}
