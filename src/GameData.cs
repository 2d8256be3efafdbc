using System.Collections.Generic;

/// <summary>
/// The state of a game: both players, whose turn it is, the scores and the deck left.
/// </summary>
public class GameData
{
    public PlayerInfo player1;
    public PlayerInfo player2;
    public PlayerEnum currentPlayer;
    public bool isDealing;
    public int max_score_pai = 21;
    public int score_down;
    public int score_up;
    public int pai_count_down;
    public int pai_count_up;
    public List<int> surplusPais = new List<int>();

    /// <summary>
    /// The hit p takes on losing a round: the other's attack less p's defence, not below 0.
    /// </summary>
    public int GetHpDown(PlayerEnum p)
    {
        PlayerInfo self = p == PlayerEnum.player1 ? player1 : player2;
        PlayerInfo other = p == PlayerEnum.player1 ? player2 : player1;
        return System.Math.Max(0, other.atk + other.atk_item - self.def - self.def_item);
    }
}
