using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The table's texts and slots: HP, buffs and the limit for each side, the card slots and the
/// message.
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    public Text hpTextDown;
    public Text hpTextUp;
    public Text buffTextDown;
    public Text buffTextUp;
    public Text maxScoreText;
    public MessageShowUIRootActive messageShowUIRootActive;
    public Sprite[] kingSprites;
    // A slot per number card, and per special card, of each side.
    public Transform[] paiDown;
    public Transform[] paiUp;
    public Transform[] kingDown;
    public Transform[] kingUp;

    public void ChangeHp(PlayerEnum p, int hp, int hpDown)
    {
        (p == PlayerEnum.player1 ? hpTextDown : hpTextUp).text = "HP " + hp + " (-" + hpDown + ")";
    }

    public void AddBuff(PlayerEnum p, BuffEnum buff)
    {
        (p == PlayerEnum.player1 ? buffTextDown : buffTextUp).text += buff + " ";
    }

    public void FreshenMaxScore(int n)
    {
        maxScoreText.text = n.ToString();
    }
}
