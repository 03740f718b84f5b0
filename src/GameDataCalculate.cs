/*
 * Computes team power as the floored sum of four parts: batting, mobility, defense and pitching.
 * Each part combines the starting nine with the bench average as one more member, scaled by
 * PowerRate. Batting and defense can apply aptitude inline when calcAptitude is true.
 * Alternatively, a caller applies it once through the copies made by CalculateBattingOrder and
 * CalculatePosition and then passes false. Aptitude scales a stat to between half and all of its
 * value. Pitching weights the starter at Position 0 by 6 and up to three relievers by 2, 1 and 1,
 * over a fixed total of 10.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// チーム力と選手パワーの計算
/// </summary>
/// <remarks>
/// 能力値は 0-100 (球速だけ km/h)。チーム力は 打撃力・機動力・守備力・投手力 の合計で、
/// 各 250 点満点、全員 90 のチームで 900 (ConstValue.TeamPowerS) になる。
/// FielderList は打順に並んだ 9 人 (Position 0 が先発投手、1-8 が守備位置)。
/// </remarks>
public static class GameDataCalculate
{
    /// <summary>
    /// 計算するチーム
    /// </summary>
    public enum TeamType
    {
        MyTeam,
        EnemyTeam,
    }

    /// <summary>
    /// 能力値 1 点あたりのチーム力 (9 人 × 100 × 0.25 = 225、控えの平均 100 × 0.25 = 25)
    /// </summary>
    private const double PowerRate = 0.25;

    /// <summary>
    /// 投手力のチーム力への倍率 (投手パワー 100 で 250)
    /// </summary>
    private const double PitcherPowerRate = 2.5;

    /// <summary>
    /// 小数点以下 digits 桁で切り捨てる
    /// </summary>
    public static double FloorToDouble(double value, int digits)
    {
        // decimal で計算して 0.3 * 10 = 2.999... のような誤差で 1 つ下がらないようにする
        decimal rate = (decimal)Math.Pow(10, digits);
        // FloorToDouble(1.2345, 2) gives rate 100, 123.45 floors to 123, and the result is 1.23.
        // Negative values floor downward, so -1.235 gives -1.24.
        return (double)(Math.Floor((decimal)value * rate) / rate);
    }

    /// <summary>
    /// 適正を反映した能力値。適正 100 でそのまま、適正 0 で半分
    /// </summary>
    public static double CalculateAptitude(double statusValue, double aptitudeValue)
    {
        // A stat of 80 with aptitude 50 gives 80 × 75 / 100 = 60. Aptitude 100 keeps 80, and
        // aptitude 0 gives 40.
        return statusValue * (50d + aptitudeValue / 2d) / 100d;
    }

    /// <summary>
    /// 野手パワー: ミート・パワー・走力・肩力・守備力の平均
    /// </summary>
    public static double getFielderTotalPower(MemberData member)
    {
        double total = 0;
        // Sums every StatusList entry from Meet to Defense inclusive. The divisor 5 holds only
        // while that range of StatusType values spans five consecutive entries.
        for (int i = (int)MemberParametersEntity.StatusType.Meet; i <= (int)MemberParametersEntity.StatusType.Defense; i++)
        {
            total += member.StatusList[i];
        }
        return total / 5d;
    }

    /// <summary>
    /// 投手パワー: 球速 (-70)・コントロール・スタミナ・得意な変化球 2 つの平均
    /// </summary>
    public static double getPitcherTotalPower(MemberData member)
    {
        List<double> breakingBallList = new List<double>();
        for (int i = (int)MemberParametersEntity.StatusType.Slider; i <= (int)MemberParametersEntity.StatusType.Shoot; i++)
        {
            breakingBallList.Add(member.StatusList[i]);
        }
        // Sorting and then reversing puts the breaking balls in descending order. Only the best
        // two are used, so the range from Slider to Shoot must hold at least two.
        breakingBallList.Sort();
        breakingBallList.Reverse();

        double total = GameDataDisplay.SpeedToSgValue(member.StatusList[(int)MemberParametersEntity.StatusType.Speed]);
        total += member.StatusList[(int)MemberParametersEntity.StatusType.Control];
        total += member.StatusList[(int)MemberParametersEntity.StatusType.Stamina];
        // With control 70, stamina 60 and breaking balls 80, 50 and 40, the balls add 80 + 50, and
        // the sum with the converted speed is divided by 5.
        total += breakingBallList[0] + breakingBallList[1];
        return total / 5d;
    }

    /// <summary>
    /// チーム力 (整数)
    /// </summary>
    /// <param name="calcAptitude">打順・守備位置の適正を計算に含めるか (CalculateBattingOrder/CalculatePosition 済みなら false)</param>
    public static double CalculateTeamPower(List<MemberData> fielderList, List<MemberData> pitcherList, List<MemberData> subList, TeamType teamType, bool calcAptitude)
    {
        double power = GetKnockPower(fielderList, subList, teamType, calcAptitude);
        power += GetMobilityPower(fielderList, subList, teamType, calcAptitude);
        power += GetDefencePower(fielderList, subList, teamType, calcAptitude);
        power += GetPitcherPower(fielderList, pitcherList, teamType, calcAptitude);
        // Fractions are summed first and floored once. For a team with every stat at 90 and
        // calcAptitude false, each of the four parts is 225, giving 900.
        return Math.Floor(power);
    }

    /// <summary>
    /// 打撃力: 打者の (ミート + パワー × 3) / 4 (AutoSortMembers の打順の評価と同じ重み)
    /// </summary>
    public static double GetKnockPower(List<MemberData> fielderList, List<MemberData> subList, TeamType teamType, bool calcAptitude)
    {
        double power = 0;
        for (int i = 0; i < fielderList.Count; i++)
        {
            MemberData member = fielderList[i];
            double meet = member.StatusList[(int)MemberParametersEntity.StatusType.Meet];
            double pow = member.StatusList[(int)MemberParametersEntity.StatusType.Power];
            if (calcAptitude)
            {
                // The aptitude is chosen by list position, so fielderList must be in batting
                // order.
                double aptitude = member.StatusList[getBattingGroupIndex(i)];
                meet = CalculateAptitude(meet, aptitude);
                pow = CalculateAptitude(pow, aptitude);
            }
            power += getBatterValue(meet, pow);
        }

        double sub = 0;
        foreach (MemberData member in subList)
        {
            // Bench players count without aptitude.
            sub += getBatterValue(member.StatusList[(int)MemberParametersEntity.StatusType.Meet], member.StatusList[(int)MemberParametersEntity.StatusType.Power]);
        }

        // The bench average counts as a tenth batter. With all stats at 90: (9 × 90 + 90) × 0.25 =
        // 225. An empty bench adds 0.
        return (power + getAverage(sub, subList.Count)) * PowerRate;
    }

    /// <summary>
    /// 機動力: 走力 (適正は関係しない)
    /// </summary>
    public static double GetMobilityPower(List<MemberData> fielderList, List<MemberData> subList, TeamType teamType, bool calcAptitude)
    {
        double power = 0;
        foreach (MemberData member in fielderList)
        {
            // Mobility uses Run only and ignores calcAptitude.
            power += member.StatusList[(int)MemberParametersEntity.StatusType.Run];
        }

        double sub = 0;
        foreach (MemberData member in subList)
        {
            sub += member.StatusList[(int)MemberParametersEntity.StatusType.Run];
        }

        return (power + getAverage(sub, subList.Count)) * PowerRate;
    }

    /// <summary>
    /// 守備力: (肩力 + 守備力) / 2 に守備位置の適正を反映
    /// </summary>
    public static double GetDefencePower(List<MemberData> fielderList, List<MemberData> subList, TeamType teamType, bool calcAptitude)
    {
        double power = 0;
        foreach (MemberData member in fielderList)
        {
            double throwValue = member.StatusList[(int)MemberParametersEntity.StatusType.Throw];
            double defense = member.StatusList[(int)MemberParametersEntity.StatusType.Defense];
            // The starter at Position 0 uses pitcher aptitude. Any position without a mapping
            // gives -1 and keeps its raw stats.
            int aptitudeIndex = getPositionAptitudeIndex(member.Position);
            if (calcAptitude && 0 <= aptitudeIndex)
            {
                throwValue = CalculateAptitude(throwValue, member.StatusList[aptitudeIndex]);
                defense = CalculateAptitude(defense, member.StatusList[aptitudeIndex]);
            }
            power += (throwValue + defense) / 2d;
        }

        double sub = 0;
        foreach (MemberData member in subList)
        {
            sub += (member.StatusList[(int)MemberParametersEntity.StatusType.Throw] + member.StatusList[(int)MemberParametersEntity.StatusType.Defense]) / 2d;
        }

        return (power + getAverage(sub, subList.Count)) * PowerRate;
    }

    /// <summary>
    /// 投手力: 先発 (野手の Position 0) 6、投手 1 人目 2、2・3 人目 1 の重みで投手パワーを平均
    /// (Match の getTotalControl/getTotalStamina と同じ重み)
    /// </summary>
    public static double GetPitcherPower(List<MemberData> fielderList, List<MemberData> pitcherList, TeamType teamType, bool calcAptitude)
    {
        double power = 0;
        foreach (MemberData member in fielderList)
        {
            // Only the first member at Position 0 counts. Without one, the starter adds nothing,
            // but the divisor stays 10.
            if (member.Position == 0)
            {
                power += getPitcherTotalPower(member) * 6d;
                break;
            }
        }

        double[] weightList = new double[] { 2d, 1d, 1d };
        // Pitchers beyond the third are ignored. A shorter list simply drops the missing weights.
        for (int i = 0; i < pitcherList.Count && i < weightList.Length; i++)
        {
            power += getPitcherTotalPower(pitcherList[i]) * weightList[i];
        }

        // With every pitcher power at 90: (90 × 6 + 90 × 2 + 90 + 90) / 10 = 90, times 2.5 gives
        // 225.
        return power / 10d * PitcherPowerRate;
    }

    /// <summary>
    /// 打順の適正を反映したコピーを返す (ミートとパワーに打線の適正を掛ける)
    /// </summary>
    public static List<MemberData> CalculateBattingOrder(List<MemberData> fielderList, TeamType teamType)
    {
        List<MemberData> resultList = new List<MemberData>();
        for (int i = 0; i < fielderList.Count; i++)
        {
            // The adjusted values are written into new MemberData objects, and the result keeps
            // the input order. Passing this result to CalculateTeamPower with calcAptitude true
            // would apply aptitude twice.
            MemberData member = new MemberData(fielderList[i]);
            double aptitude = member.StatusList[getBattingGroupIndex(i)];
            member.StatusList[(int)MemberParametersEntity.StatusType.Meet] = CalculateAptitude(member.StatusList[(int)MemberParametersEntity.StatusType.Meet], aptitude);
            member.StatusList[(int)MemberParametersEntity.StatusType.Power] = CalculateAptitude(member.StatusList[(int)MemberParametersEntity.StatusType.Power], aptitude);
            resultList.Add(member);
        }
        return resultList;
    }

    /// <summary>
    /// 守備位置の適正を反映したコピーを返す (肩力と守備力に守備位置の適正を掛ける)
    /// </summary>
    public static List<MemberData> CalculatePosition(List<MemberData> fielderList, TeamType teamType)
    {
        List<MemberData> resultList = new List<MemberData>();
        foreach (MemberData fielder in fielderList)
        {
            MemberData member = new MemberData(fielder);
            int aptitudeIndex = getPositionAptitudeIndex(member.Position);
            // Members without a mapped position are copied without any adjustment.
            if (0 <= aptitudeIndex)
            {
                double aptitude = member.StatusList[aptitudeIndex];
                member.StatusList[(int)MemberParametersEntity.StatusType.Throw] = CalculateAptitude(member.StatusList[(int)MemberParametersEntity.StatusType.Throw], aptitude);
                member.StatusList[(int)MemberParametersEntity.StatusType.Defense] = CalculateAptitude(member.StatusList[(int)MemberParametersEntity.StatusType.Defense], aptitude);
            }
            resultList.Add(member);
        }
        return resultList;
    }

    /// <summary>
    /// 打順 (0 始まり) の打線適正の添字: 1,2番 上位、3-5番 クリーンアップ、6番以降 下位
    /// </summary>
    private static int getBattingGroupIndex(int battingOrderIndex)
    {
        // Indexes 0 and 1 are the on-base group, 2 to 4 the cleanup group, and 5 onward the lower
        // order. The fourth batter, index 3, gets IS_CLEANUP.
        if (battingOrderIndex < 2)
        {
            return (int)Constants.STATUS.IS_ON_BASE;
        }
        else if (battingOrderIndex < 5)
        {
            return (int)Constants.STATUS.IS_CLEANUP;
        }
        return (int)Constants.STATUS.IS_8TH_BATTER;
    }

    /// <summary>
    /// 守備位置の適正の添字 (13 投手 - 19 外野手)。控えなど守備位置がない時は -1
    /// </summary>
    private static int getPositionAptitudeIndex(int position)
    {
        switch (position)
        {
            case 0:
                return (int)MemberParametersEntity.StatusType.Pitcher;
            case (int)Constants.POSITION.CAT:
                return (int)MemberParametersEntity.StatusType.Catcher;
            case (int)Constants.POSITION.FST:
                return (int)MemberParametersEntity.StatusType.First;
            case (int)Constants.POSITION.SEC:
                return (int)MemberParametersEntity.StatusType.Second;
            case (int)Constants.POSITION.THD:
                return (int)MemberParametersEntity.StatusType.Third;
            case (int)Constants.POSITION.SSH:
                return (int)MemberParametersEntity.StatusType.Short;
            case (int)Constants.POSITION.SHT:
            // All three outfield positions share one aptitude entry.
            case (int)Constants.POSITION.CTR:
            case (int)Constants.POSITION.RIT:
                return (int)MemberParametersEntity.StatusType.Outfielder;
        }
        return -1;
    }

    private static double getBatterValue(double meet, double power)
    {
        // Weights power three times as much as meet: meet 60 and power 80 give (60 + 240) / 4 =
        // 75.
        return (meet + power * 3d) / 4d;
    }

    private static double getAverage(double total, int count)
    {
        // An empty bench contributes 0 instead of dividing by zero.
        if (count == 0)
        {
            return 0;
        }
        return total / count;
    }
}
