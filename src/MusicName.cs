/*
 * Holds string constants naming the game's audio clips, so other code can pick each sound by a
 * compile-time constant instead of repeating the literal.
 */
using UnityEngine;
/// <summary>
/// 游戏音频名
/// </summary>
public class MusicName {

    public const string BGMName0 = "BGM0";
    public const string BGMName1 = "BGM1";
    public const string ZQ = "ZQ";

    public const string medium_horn_0 = "medium_horn_0";
    public const string medium_horn_1 = "medium_horn_1";
    public const string Collsion = "Collsion";

    public const string dq = "dq";

    public const string MoneyCounter = "MoneyCounter";
    public const string ClockTicking = "ClockTicking";
    public const string Failed = "Failed";
    public const string Success = "Success";
}
