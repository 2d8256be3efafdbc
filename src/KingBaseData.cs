/// <summary>
/// The special cards' keys, each the name of its card class; a key's number is its place in
/// actives and in UIManager.kingSprites.
/// </summary>
public class KingBaseData
{
    public const string AtkActive = "AtkActive";
    public const string DefActive = "DefActive";
    public const string FaultActive = "FaultActive";
    public const string NTSActive = "NTSActive";
    public const string ChangeActive = "ChangeActive";
    public const string ReverseActive = "ReverseActive";
    public const string TwoActive = "TwoActive";

    public static readonly string[] actives = { AtkActive, DefActive, FaultActive, NTSActive, ChangeActive, ReverseActive, TwoActive };

    public static int StringToInt(string key)
    {
        return System.Array.IndexOf(actives, key);
    }
}
