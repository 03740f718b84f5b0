/*
 * Turns raw numbers into what the screens show: rank letters, rich-text colour markup for high
 * values, and rank or position sprites loaded from Resources. Pitch speeds are first shifted onto
 * the ability scale, and all ability-style values then share ValueToSg's thresholds. Team power
 * uses its own ConstValue thresholds and adds a G rank below F.
 */
using UnityEngine;

/// <summary>
/// 能力値・チーム力の表示用の変換
/// </summary>
public static class GameDataDisplay
{
    /// <summary>
    /// 数値表示の種類
    /// </summary>
    public enum DisplayValueType
    {
        Usually,
        Speed,
        TotalPower,
    }

    /// <summary>
    /// ランク画像のパス (後ろに S-G が付く)
    /// </summary>
    public const string RankSpritePath = "Sprites/Common/Rank/icon_rank_";

    /// <summary>
    /// 守備位置画像のパス (後ろに Position の値が付く)
    /// </summary>
    private const string PositionSpritePath = "Sprites/Common/Position/icon_position_";

    /// <summary>
    /// 能力値 (0-100) のランク。区切りは ExpExchangeController.getDefenceExchangePoint と
    /// MemberData.GetTotalPowerCorrectValue と同じ F 20 未満、E 40、D 50、C 60、B 70、A 80 未満、S それ以上
    /// </summary>
    public static string ValueToSg(double value)
    {
        // Checks from the top, so the first threshold met wins. For example, 65 fails 80 and 70
        // but passes 60 and gives B. 19.9 falls through to F, and negative values also give F.
        if (80 <= value)
        {
            return "S";
        }
        else if (70 <= value)
        {
            return "A";
        }
        else if (60 <= value)
        {
            return "B";
        }
        else if (50 <= value)
        {
            return "C";
        }
        else if (40 <= value)
        {
            return "D";
        }
        else if (20 <= value)
        {
            return "E";
        }
        return "F";
    }

    /// <summary>
    /// 野手・投手パワーのランク (パワーも 0-100 なので能力値と同じ区切り)
    /// </summary>
    public static string TotalValueToSg(double value)
    {
        return ValueToSg(value);
    }

    /// <summary>
    /// 球速 (km/h) をランク用の 0-100 にする (170km/h で 100、70km/h 以下は 0)
    /// </summary>
    public static double SpeedToSgValue(double speed)
    {
        // Subtracts 70 with a floor of 0 and no upper cap. So 150 km/h gives 80 and ranks S, 65
        // km/h gives 0, and 180 km/h gives 110, which is still S.
        return System.Math.Max(0d, speed - 70d);
    }

    /// <summary>
    /// 数値をランクに応じた色 (S 赤、A 橙) の文字列にする
    /// </summary>
    public static string ValueToColorValue(DisplayValueType type, double value)
    {
        string grade;
        switch (type)
        {
            case DisplayValueType.Speed:
                grade = ValueToSg(SpeedToSgValue(value));
                break;
            case DisplayValueType.TotalPower:
                grade = TotalValueToSg(value);
                break;
            default:
                grade = ValueToSg(value);
                break;
        }

        // Only S and A are coloured. The printed number is the original value, not the shifted
        // speed, so 150 km/h shows as a red 150. double.ToString formats with the current culture.
        switch (grade)
        {
            case "S":
                return "<color=#FF0000>" + value.ToString() + "</color>";
            case "A":
                return "<color=#ff7800>" + value.ToString() + "</color>";
        }
        return value.ToString();
    }

    /// <summary>
    /// チーム力のランク (ConstValue.TeamPowerS-F、F 未満は G)
    /// </summary>
    private static string teamPowerToSg(double teamPower)
    {
        // Thresholds are tried from S downward and the first one met wins; any value below
        // TeamPowerF gives G.
        if (ConstValue.TeamPowerS <= teamPower)
        {
            return "S";
        }
        else if (ConstValue.TeamPowerA <= teamPower)
        {
            return "A";
        }
        else if (ConstValue.TeamPowerB <= teamPower)
        {
            return "B";
        }
        else if (ConstValue.TeamPowerC <= teamPower)
        {
            return "C";
        }
        else if (ConstValue.TeamPowerD <= teamPower)
        {
            return "D";
        }
        else if (ConstValue.TeamPowerE <= teamPower)
        {
            return "E";
        }
        else if (ConstValue.TeamPowerF <= teamPower)
        {
            return "F";
        }
        return "G";
    }

    /// <summary>
    /// チーム力のランク画像
    /// </summary>
    public static Sprite TeamPowerToSprite(double teamPower)
    {
        // Appends the letter to RankSpritePath; Resources.Load returns null if no sprite exists at
        // that path.
        return Resources.Load<Sprite>(RankSpritePath + teamPowerToSg(teamPower));
    }

    /// <summary>
    /// 守備位置の画像。投手 (0) と守備位置 (1-8) 以外の控えは画像なし (null)
    /// </summary>
    public static Sprite PositionValueToSprite(int position)
    {
        // Accepts 0 through 8, since RIT is 8. For example, 3 loads the sprite with suffix 3,
        // while 10, 11 and negative values get null.
        if (position < 0 || (int)Constants.POSITION.RIT < position)
        {
            return null;
        }
        return Resources.Load<Sprite>(PositionSpritePath + position.ToString());
    }
}
