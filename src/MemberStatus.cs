/// <summary>
/// 選手ステータスの種類 (DbData のマイチーム保存で使う)
/// </summary>
public class MemberStatus
{
    /// <summary>
    /// 値は MemberData.StatusList の添字 (MemberParametersEntity.StatusType と同じ並び)
    /// </summary>
    public enum StutasType
    {
        /// <summary>
        /// Values run from 0 without gaps, so they can index a list directly; MEET to SHOOT (0-12)
        /// are the thirteen stats, in MyTeamEntity's stat order.
        /// </summary>
        MEET = 0,
        POWER = 1,
        RUN = 2,
        THROW = 3,
        DEFENCE = 4,
        SPEED = 5,
        CONTROLL = 6,
        STAMINA = 7,
        SLIDER = 8,
        CURVE = 9,
        FORK = 10,
        SINKER = 11,
        SHOOT = 12,
        /// <summary>
        /// Positions take 13-19, and the three groups take 20-22.
        /// </summary>
        PITCHER = 13,
        CATCHER = 14,
        FIRST = 15,
        SECOND = 16,
        THIRD = 17,
        SHORT = 18,
        OUTFIELD = 19,
        TOP_GROUP = 20,
        MIDDLE_GROUP = 21,
        LAST_GROUP = 22,
    }
}
