using UnityEngine;

/// <summary>
/// The game against a peer over the network: each copy is player1 on its own screen and the peer
/// is player2. No game starts until connected; the host's seed makes both copies deal the same.
/// </summary>
public class NetCardManage : CardManager
{
    // Blocks input from a played card until the peer has shown it.
    public GameObject mask;

    protected override void Start()
    {
    }

    /// <summary>
    /// On connecting, the host picks the seed, sends it and begins.
    /// </summary>
    public void Connected()
    {
        if (MonoSingleton<NetManager>.Instance.curNetModeEnum == NetModeEnum.server)
        {
            int seed = new System.Random().Next();
            MonoSingleton<NetManager>.Instance.SendMessage(new NetData(NetEnum.active, "start:" + seed));
            Begin(seed, PlayerEnum.player1);
        }
    }

    void Begin(int seed, PlayerEnum first)
    {
        random = new System.Random(seed);
        StartGame(first);
    }

    public override void RoundChange(bool draw)
    {
        if (gameData.currentPlayer == PlayerEnum.player1)
        {
            MonoSingleton<NetManager>.Instance.SendMessage(new NetData(NetEnum.active, "roundchange:" + (draw ? "true" : "false")));
        }
        base.RoundChange(draw);
    }

    /// <summary>
    /// A message from the peer: its start, its moves and its played cards, which are player2's here.
    /// </summary>
    public void Receive(NetData data)
    {
        if (data.netEnum == NetEnum.back)
        {
            mask.SetActive(false);
            return;
        }
        string[] parts = data.message.Split(':');
        switch (parts[0])
        {
            case "start":
                Begin(int.Parse(parts[1]), PlayerEnum.player2);
                break;
            case "roundchange":
                RoundChange(bool.Parse(parts[1]));
                break;
            case "kingactive":
                kings_up.Find(k => k.GetComponent<KingActive>().index == int.Parse(parts[1])).GetComponent<KingActive>().AutoPop(null);
                break;
        }
    }
}
