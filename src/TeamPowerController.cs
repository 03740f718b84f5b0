/*
 * Fills the team-power panel: it picks one team's fielder, pitcher and sub lists from GameData,
 * asks GameDataCalculate for the total and four breakdowns, and writes them into the linked Text
 * and Image fields. The same lists and team type go to every call, so the numbers on one panel
 * describe a single team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チーム力 (数値・ランク画像・4 つの内訳) と選手パワーのランク画像の表示
/// </summary>
public class TeamPowerController : MonoBehaviour
{
    public Text TeamPowerText;
    public Image TeamPowerImage;
    public Text KnockPowerText;
    public Text MobilityPowerText;
    public Text DefencePowerText;
    public Text PitcherPowerText;

    /// <summary>
    /// チーム力を表示する
    /// </summary>
    /// <param name="team">0:本編のチーム 1:マイチーム 2:対戦校 3:CPUチーム</param>
    public void DisplayTeamPower(int team)
    {
        List<MemberData> fielderList;
        List<MemberData> pitcherList;
        List<MemberData> subList;
        // MyTeam is the default type, and only the enemy and CPU cases change it, so the home team
        // and the main team share it.
        GameDataCalculate.TeamType teamType = GameDataCalculate.TeamType.MyTeam;
        switch (team)
        {
            case (int)TeamId.Home:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                break;
            case 2:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.EnemySubList;
                teamType = GameDataCalculate.TeamType.EnemyTeam;
                break;
            case 3:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.CpuFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.CpuSubList;
                teamType = GameDataCalculate.TeamType.EnemyTeam;
                break;
            // Any value other than 1, 2 or 3, including 0, shows the main team.
            default:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                break;
        }

        double teamPower = GameDataCalculate.CalculateTeamPower(fielderList, pitcherList, subList, teamType, true);
        // The total is written as the raw double, while the four breakdowns below are floored, so
        // a breakdown of 412.7 is shown as 412.
        TeamPowerText.text = teamPower.ToString();
        TeamPowerImage.sprite = GameDataDisplay.TeamPowerToSprite(teamPower);
        KnockPowerText.text = Math.Floor(GameDataCalculate.GetKnockPower(fielderList, subList, teamType, true)).ToString();
        MobilityPowerText.text = Math.Floor(GameDataCalculate.GetMobilityPower(fielderList, subList, teamType, true)).ToString();
        DefencePowerText.text = Math.Floor(GameDataCalculate.GetDefencePower(fielderList, subList, teamType, true)).ToString();
        // Pitcher power takes the fielder and pitcher lists; the other three breakdowns take the
        // fielder and sub lists.
        PitcherPowerText.text = Math.Floor(GameDataCalculate.GetPitcherPower(fielderList, pitcherList, teamType, true)).ToString();
    }

    /// <summary>
    /// パワーのランク画像を貼る
    /// </summary>
    /// <param name="kind">1:選手の野手・投手パワー それ以外:チーム力</param>
    public void SetTotalPowerImage(Image image, double power, int kind)
    {
        // Kind 1 builds a resource path from the rank prefix and the rank text for the value, then
        // loads that sprite; every other kind uses the team-power sprite.
        if (kind == 1)
        {
            image.sprite = Resources.Load<Sprite>(GameDataDisplay.RankSpritePath + GameDataDisplay.TotalValueToSg(power));
        }
        else
        {
            image.sprite = GameDataDisplay.TeamPowerToSprite(power);
        }
    }

    /// <summary>
    /// 本編のチームのチーム力 (整数)
    /// </summary>
    public static int GetTeamPower()
    {
        // The cast drops the fraction, so 1234.9 gives 1234; the lists and team type are the same
        // as in DisplayTeamPower's default case.
        return (int)GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
    }
}
