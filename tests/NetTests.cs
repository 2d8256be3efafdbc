/*
 * Plays the remote peer over a loopback TCP socket: the game joins the listener, and the test
 * writes lines and reads those the game sends, stepping frames until each is handled. It checks
 * that the deal follows the shared seed, that king plays travel both ways and that the mask shows
 * while a play awaits the peer's answer.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class NetTests
{
    [Fact]
    public void APeerSeedsTheDealAndMovesAndCardsAreMirrored()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 lets the system pick a free port, which the game is told to join.
        CardManager cards = GameTests.Start("join", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
        using TcpClient peer = listener.AcceptTcpClient();
        // ReadLine fails after 5 s instead of hanging.
        peer.ReceiveTimeout = 5000;
        StreamReader reader = new StreamReader(peer.GetStream());
        StreamWriter writer = new StreamWriter(peer.GetStream()) { AutoFlush = true };
        GameData data = cards.gameData;
        GameObject mask = ((NetCardManage)cards).mask;
        Assert.Equal(0, data.pai_count_down);

        // The host's player goes first; with the same seed both copies deal the same cards.
        writer.WriteLine("active start:7");
        Until(() => data.isDealing);
        GameTests.Run(3);
        System.Random random = new System.Random(7);
        var deck = Enumerable.Range(1, 11).ToList();
        // Rebuilds the deal from seed 7: five draws without replacement from 1..11, where draws 0,
        // 2 and 4 count for player2 and 1 and 3 for player1.
        int[] dealt = Enumerable.Range(0, 5).Select(i => { int n = deck[random.Next(deck.Count)]; deck.Remove(n); return n; }).ToArray();
        Assert.Equal((dealt[1] + dealt[3], dealt[0] + dealt[2]), (data.score_down, data.score_up));
        writer.WriteLine("active roundchange:true");
        Until(() => data.pai_count_up == 3);
        Assert.Equal((dealt[0] + dealt[2] + dealt[4], PlayerEnum.player1), (data.score_up, data.currentPlayer));

        GameScene.Command("play 0");
        Assert.Equal("active kingactive:0", reader.ReadLine());
        GameScene.Command("stay");
        Assert.True(mask.activeSelf);
        writer.WriteLine("back kingactivedone");
        Until(() => !mask.activeSelf);

        writer.WriteLine("active kingactive:1");
        Until(() => data.player2.def_item == 20);
        Assert.Equal("back kingactivedone", reader.ReadLine());
        GameScene.Command("stay");
        Assert.Equal("active roundchange:false", reader.ReadLine());
    }

    // Runs frames until the peer's line has been handled, for at most 5 s.
    static void Until(System.Func<bool> done)
    {
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Host.Frame();
            // The short sleep gives the peer's line time to arrive between frames; the final
            // assert fails the test on a timeout.
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(done());
    }
}
