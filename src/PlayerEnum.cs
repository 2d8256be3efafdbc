/// <summary>
/// player1 sits at the bottom (*_down) and is the person; player2 at the top (*_up) is the
/// computer or the peer.
/// </summary>
public enum PlayerEnum
{
    player1,
    player2
}
