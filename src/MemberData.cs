/*
 * Holds one player's working data: a 23-slot status list and a 52-flag list that records, for each
 * of 13 abilities, which of four limit stages are cleared. Constructors fill both lists from a
 * level-indexed parameter record, an enemy record, a team record, or another instance. The check
 * and limit methods find an ability's current stage as the first unset flag of its four. They then
 * pass that stage to the parameter record that DbData returns for SerialId, and compare the bounds
 * it gives with the stored status. UpdateAllStatus raises the abilities toward the upper bound
 * from GetLimitStatusValue. The Rot setter accepts some values only depending on PreRot, so PreRot
 * has to be assigned before Rot.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// メンバー試用データ
/// </summary>
public class MemberData
{
    /// <summary>
    /// Every check and limit method passes this key to DbData.getMemberParameters to get the record
    /// whose NextLimit, NextNextLimit and PreviousLimit supply the stage bounds, so changing it
    /// changes which bounds all of them use.
    /// </summary>
    public int SerialId { get; set; }
    /// <summary>
    /// Only the enemy and copy constructors assign this; the parameter, team and parameterless
    /// constructors leave it at the int default of 0.
    /// </summary>
    public int Position { get; set; }
    /// <summary>
    /// Like Position, this is set only by the enemy and copy constructors and stays 0 otherwise.
    /// </summary>
    public int Grade { get; set; }

    /// <summary>
    /// The constructors use this layout: 0 to 12 hold the abilities in the order Meet, Power, Run,
    /// Throw, Defensive, Speed, Control, Stamina, Slider, Curve, Fork, Sinker, Shoot; 13 to 19 hold
    /// Pitcher, Catcher, First, Second, Third, Short, Outfielder; 20 to 22 hold TopGroup,
    /// MiddleGroup, LastGroup. The methods below read it as StatusList[(int)type], so each
    /// StatusType reads the slot equal to its numeric value.
    /// </summary>
    public List<double> StatusList { get; set; }
    /// <summary>
    /// Each ability owns four consecutive flags, so the ability at position i in the StatusList
    /// order owns flags 4*i to 4*i+3. For example Speed, position 5, owns 20 to 23. A true flag
    /// marks a cleared stage, and every method here takes the first false flag of the four as the
    /// current stage, ignoring any true flags after it.
    /// </summary>
    public List<bool> LimitterStatusList { get; set; }

    /// <summary>
    /// Backing field for Rot. It starts at 0 and changes only through the Rot setter's guarded
    /// assignments.
    /// </summary>
    private int rot;
    /// <summary>
    /// The setter stores 1 only when PreRot is at most 1 and stores 2 only when PreRot is at least
    /// 1. A rejected value is dropped without an error and the previous value is kept. Any other
    /// value, including 0 and negatives, is always stored. Example: with PreRot 0, setting 2 leaves
    /// Rot as it was; with PreRot 2, setting 1 is ignored while setting 2 succeeds.
    /// </summary>
    public int Rot
    {
        get { return rot; }
        set
        {
            switch (value)
            {
                case 1:
                    // PreRot values of 1, 0 or any negative number let the move to 1 through.
                    if (PreRot <= 1)
                    {
                        rot = value;
                    }
                    break;
                case 2:
                    // Value 2 equals MemberRotType.Wow. It needs PreRot of 1 or more, so while
                    // PreRot is 0 or negative an assignment of 2 has no effect.
                    if (1 <= PreRot)
                    {
                        rot = value;
                    }
                    break;
                // There is no guard here, so assigning 0 always resets rot whatever PreRot holds.
                default:
                    rot = value;
                    break;
            }
        }
    }
    /// <summary>
    /// The Rot setter reads this at the moment Rot is assigned, so code that updates both must set
    /// PreRot first for the guard to see the intended value.
    /// </summary>
    public int PreRot { get; set; }

    /// <summary>
    /// 空のデータを作成する
    /// </summary>
    public MemberData() 
    { 
        // Both lists start empty here. GetLimit, the check methods, UpdateAllStatus and
        // KeepUpperLimit index into them, and the List indexer throws ArgumentOutOfRangeException
        // until the caller adds 23 statuses and 52 flags.
        StatusList = new List<double>(); 
        LimitterStatusList = new List<bool>(); 
    }

    /// <summary>
    /// 選手情報から選手データを作成する
    /// </summary>
    /// <param name="member">選手情報</param>
    /// <param name="limitLevel">リミット強度</param>
    public MemberData(MemberParametersEntity member, int limitLevel)
    {
        // Only SerialId is taken from the record. Position, Grade, Rot and PreRot keep their
        // defaults of 0.
        SerialId = member.SerialId;

        // とりあえず全部0を設定しておく
        StatusList = new List<double>();

        // Adds 23 zero slots (i runs 0 through 22 inclusive) so that every index assigned below
        // already exists; assigning through the indexer to a slot never added would throw. The
        // float literal 0.0f widens to double 0.0.
        for (int i = 0; i <= 22; i++)
        {
            StatusList.Add(0.0f);
        }

        LimitterStatusList = new List<bool>();

        // Adds 52 false flags (0 through 51), which puts every ability at stage 0. This
        // constructor never sets any of them to true.
        for (int i = 0; i <= 51; i++)
        {
            LimitterStatusList.Add(false);
        }

        // limitLevel chooses which of five numbered field sets supplies the 13 abilities. A value
        // outside 0 to 4 matches no case, so slots 0 to 12 stay 0.0, while the position and group
        // slots below are still filled.
        switch (limitLevel)
        {
            // Level 0 fields fill slots 0 to 12 in the StatusList order.
            case 0:
                StatusList[0] = member.Meet0;
                StatusList[1] = member.Power0;
                StatusList[2] = member.Run0;
                StatusList[3] = member.Throw0;
                StatusList[4] = member.Defensive0;
                StatusList[5] = member.Speed0;
                StatusList[6] = member.Control0;
                StatusList[7] = member.Stamina0;
                StatusList[8] = member.Slider0;
                StatusList[9] = member.Curve0;
                StatusList[10] = member.Fork0;
                StatusList[11] = member.Sinker0;
                StatusList[12] = member.Shoot0;
                break;
            // Same slot mapping as case 0, using the fields numbered 1.
            case 1:
                StatusList[0] = member.Meet1;
                StatusList[1] = member.Power1;
                StatusList[2] = member.Run1;
                StatusList[3] = member.Throw1;
                StatusList[4] = member.Defensive1;
                StatusList[5] = member.Speed1;
                StatusList[6] = member.Control1;
                StatusList[7] = member.Stamina1;
                StatusList[8] = member.Slider1;
                StatusList[9] = member.Curve1;
                StatusList[10] = member.Fork1;
                StatusList[11] = member.Sinker1;
                StatusList[12] = member.Shoot1;
                break;
            // Same mapping, using the fields numbered 2.
            case 2:
                StatusList[0] = member.Meet2;
                StatusList[1] = member.Power2;
                StatusList[2] = member.Run2;
                StatusList[3] = member.Throw2;
                StatusList[4] = member.Defensive2;
                StatusList[5] = member.Speed2;
                StatusList[6] = member.Control2;
                StatusList[7] = member.Stamina2;
                StatusList[8] = member.Slider2;
                StatusList[9] = member.Curve2;
                StatusList[10] = member.Fork2;
                StatusList[11] = member.Sinker2;
                StatusList[12] = member.Shoot2;
                break;
            // Same mapping, using the fields numbered 3.
            case 3:
                StatusList[0] = member.Meet3;
                StatusList[1] = member.Power3;
                StatusList[2] = member.Run3;
                StatusList[3] = member.Throw3;
                StatusList[4] = member.Defensive3;
                StatusList[5] = member.Speed3;
                StatusList[6] = member.Control3;
                StatusList[7] = member.Stamina3;
                StatusList[8] = member.Slider3;
                StatusList[9] = member.Curve3;
                StatusList[10] = member.Fork3;
                StatusList[11] = member.Sinker3;
                StatusList[12] = member.Shoot3;
                break;
            // Same mapping, using the fields numbered 4, the highest level handled.
            case 4:
                StatusList[0] = member.Meet4;
                StatusList[1] = member.Power4;
                StatusList[2] = member.Run4;
                StatusList[3] = member.Throw4;
                StatusList[4] = member.Defensive4;
                StatusList[5] = member.Speed4;
                StatusList[6] = member.Control4;
                StatusList[7] = member.Stamina4;
                StatusList[8] = member.Slider4;
                StatusList[9] = member.Curve4;
                StatusList[10] = member.Fork4;
                StatusList[11] = member.Sinker4;
                StatusList[12] = member.Shoot4;
                break;
        }

        // Position aptitudes go to slots 13 to 19 and do not depend on limitLevel.
        StatusList[13] = member.Pitcher;
        StatusList[14] = member.Catcher;
        StatusList[15] = member.First;
        StatusList[16] = member.Second;
        StatusList[17] = member.Third;
        StatusList[18] = member.Short;
        StatusList[19] = member.Outfielder;

        // The three group values fill the last slots, 20 to 22.
        StatusList[20] = member.TopGroup;
        StatusList[21] = member.MiddleGroup;
        StatusList[22] = member.LastGroup;
    }

    /// <summary>
    /// エネミー情報から選手データを作成する
    /// </summary>
    /// <param name="enemy">エネミー情報</param>
    public MemberData(EnemyEntity enemy)
    {
        // An enemy record has one set of ability fields instead of per-level ones, and unlike the
        // parameter constructor this one also copies Position and Grade.
        SerialId = enemy.SerialId;
        Position = enemy.Position;
        Grade = enemy.Grade;

        // とりあえず全部0を設定しておく
        StatusList = new List<double>();

        // Uses the same zero-filled 23-slot layout as the parameter constructor, so each
        // assignment below overwrites an existing slot.
        for (int i = 0; i <= 22; i++)
        {
            StatusList.Add(0.0f);
        }

        LimitterStatusList = new List<bool>();

        // All 52 flags stay false, so an enemy built here starts with every ability at stage 0 for
        // GetLimit and the limit checks.
        for (int i = 0; i <= 51; i++)
        {
            LimitterStatusList.Add(false);
        }

        // These are assigned before the abilities, but each slot is written once, so the order
        // does not change the result; the final layout matches the other constructors.
        StatusList[13] = enemy.Pitcher;
        StatusList[14] = enemy.Catcher;
        StatusList[15] = enemy.First;
        StatusList[16] = enemy.Second;
        StatusList[17] = enemy.Third;
        StatusList[18] = enemy.Short;
        StatusList[19] = enemy.Outfielder;

        // Abilities go into slots 0 to 12 in the same order the parameter constructor uses.
        StatusList[0] = enemy.Meet;
        StatusList[1] = enemy.Power;
        StatusList[2] = enemy.Run;
        StatusList[3] = enemy.Throw;
        StatusList[4] = enemy.Defensive;
        StatusList[5] = enemy.Speed;
        StatusList[6] = enemy.Control;
        StatusList[7] = enemy.Stamina;
        StatusList[8] = enemy.Slider;
        StatusList[9] = enemy.Curve;
        StatusList[10] = enemy.Fork;
        StatusList[11] = enemy.Sinker;
        StatusList[12] = enemy.Shoot;

        // Group values fill slots 20 to 22.
        StatusList[20] = enemy.TopGroup;
        StatusList[21] = enemy.MiddleGroup;
        StatusList[22] = enemy.LastGroup;
    }

    /// <summary>
    /// マイチーム選手情報から選手データを作成する
    /// </summary>
    /// <param name="myTeamMember">マイチーム選手情報</param>
    public MemberData(MyTeamEntity myTeamMember)
    {
        // The parameter record is looked up by the team member's SerialId only so its SerialId can
        // be copied. All status values below come from myTeamMember, not from this record.
        var entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(myTeamMember.SerialId);

        // Position and Grade are not set here and stay 0.
        SerialId = entity.SerialId;

        // とりあえず全部0を設定しておく
        StatusList = new List<double>();


        // Here 0.0 is a double literal. The stored value is the same as the 0.0f used by the other
        // constructors.
        for (int i = 0; i <= 22; i++)
        {
            StatusList.Add(0.0);
        }

        LimitterStatusList = new List<bool>();

        // All flags start false; the loop further down sets the ones the team record reports as
        // broken.
        for (int i = 0; i <= 51; i++)
        {
            LimitterStatusList.Add(false);
        }

        // Position aptitudes come straight from the team record into slots 13 to 19.
        StatusList[13] = myTeamMember.Pitcher;
        StatusList[14] = myTeamMember.Catcher;
        StatusList[15] = myTeamMember.First;
        StatusList[16] = myTeamMember.Second;
        StatusList[17] = myTeamMember.Third;
        StatusList[18] = myTeamMember.Short;
        StatusList[19] = myTeamMember.Outfielder;

        // Abilities from the team record fill slots 0 to 12 in the shared order.
        StatusList[0] = myTeamMember.Meet;
        StatusList[1] = myTeamMember.Power;
        StatusList[2] = myTeamMember.Run;
        StatusList[3] = myTeamMember.Throw;
        StatusList[4] = myTeamMember.Defensive;
        StatusList[5] = myTeamMember.Speed;
        StatusList[6] = myTeamMember.Control;
        StatusList[7] = myTeamMember.Stamina;
        StatusList[8] = myTeamMember.Slider;
        StatusList[9] = myTeamMember.Curve;
        StatusList[10] = myTeamMember.Fork;
        StatusList[11] = myTeamMember.Sinker;
        StatusList[12] = myTeamMember.Shoot;

        // Group values go to slots 20 to 22.
        StatusList[20] = myTeamMember.TopGroup;
        StatusList[21] = myTeamMember.MiddleGroup;
        StatusList[22] = myTeamMember.LastGroup;

        // 能力リミットの特別解除状況を計算する
        for (int i = 0; i < 13; i++)
        {
            // The loop index i picks an ability, and each case marks that ability's flags starting
            // at 4*i. Inside, j runs from 0 to count minus 1. A j of 0, 1 or 2 sets the first,
            // second or third flag, and any j of 3 or more sets the fourth, so any count of 4 or
            // more marks all four. Example: MeetLimitBreak 2 sets flags 0 and 1, and
            // PowerLimitBreak 6 sets 4, 5, 6 and 7, with 7 set three times. A count of 0 or less
            // runs no iterations.
            switch (i)
            {
                case 0:
                    // Meet owns flags 0 to 3. The flags are set from the first upward, which keeps
                    // them contiguous for the first-false search used elsewhere.
                    for (int j = 0; j < myTeamMember.MeetLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[0] = true;
                                break;
                            case 1:
                                LimitterStatusList[1] = true;
                                break;
                            case 2:
                                LimitterStatusList[2] = true;
                                break;
                            // Every j of 3 or more lands here, so a count larger than 4 cannot
                            // write past this ability's four flags into the next ability's range.
                            default:
                                LimitterStatusList[3] = true;
                                break;
                        }
                    }
                    break;
                case 1:
                    // Power owns flags 4 to 7.
                    for (int j = 0; j < myTeamMember.PowerLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[4] = true;
                                break;
                            case 1:
                                LimitterStatusList[5] = true;
                                break;
                            case 2:
                                LimitterStatusList[6] = true;
                                break;
                            default:
                                LimitterStatusList[7] = true;
                                break;
                        }
                    }
                    break;
                case 2:
                    // Run owns flags 8 to 11.
                    for (int j = 0; j < myTeamMember.RunLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[8] = true;
                                break;
                            case 1:
                                LimitterStatusList[9] = true;
                                break;
                            case 2:
                                LimitterStatusList[10] = true;
                                break;
                            default:
                                LimitterStatusList[11] = true;
                                break;
                        }
                    }
                    break;
                case 3:
                    // Throw owns flags 12 to 15.
                    for (int j = 0; j < myTeamMember.ThrowLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[12] = true;
                                break;
                            case 1:
                                LimitterStatusList[13] = true;
                                break;
                            case 2:
                                LimitterStatusList[14] = true;
                                break;
                            default:
                                LimitterStatusList[15] = true;
                                break;
                        }
                    }
                    break;
                case 4:
                    // Defensive owns flags 16 to 19; elsewhere the StatusType name for this
                    // ability is Defense.
                    for (int j = 0; j < myTeamMember.DefensiveLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[16] = true;
                                break;
                            case 1:
                                LimitterStatusList[17] = true;
                                break;
                            case 2:
                                LimitterStatusList[18] = true;
                                break;
                            default:
                                LimitterStatusList[19] = true;
                                break;
                        }
                    }
                    break;
                case 5:
                    // Speed owns flags 20 to 23.
                    for (int j = 0; j < myTeamMember.SpeedLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[20] = true;
                                break;
                            case 1:
                                LimitterStatusList[21] = true;
                                break;
                            case 2:
                                LimitterStatusList[22] = true;
                                break;
                            default:
                                LimitterStatusList[23] = true;
                                break;
                        }
                    }
                    break;
                case 6:
                    // Control owns flags 24 to 27.
                    for (int j = 0; j < myTeamMember.ControlLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[24] = true;
                                break;
                            case 1:
                                LimitterStatusList[25] = true;
                                break;
                            case 2:
                                LimitterStatusList[26] = true;
                                break;
                            default:
                                LimitterStatusList[27] = true;
                                break;
                        }
                    }
                    break;
                case 7:
                    // Stamina owns flags 28 to 31.
                    for (int j = 0; j < myTeamMember.StaminaLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[28] = true;
                                break;
                            case 1:
                                LimitterStatusList[29] = true;
                                break;
                            case 2:
                                LimitterStatusList[30] = true;
                                break;
                            default:
                                LimitterStatusList[31] = true;
                                break;
                        }
                    }
                    break;
                case 8:
                    // Slider owns flags 32 to 35.
                    for (int j = 0; j < myTeamMember.SliderLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[32] = true;
                                break;
                            case 1:
                                LimitterStatusList[33] = true;
                                break;
                            case 2:
                                LimitterStatusList[34] = true;
                                break;
                            default:
                                LimitterStatusList[35] = true;
                                break;
                        }
                    }
                    break;
                case 9:
                    // Curve owns flags 36 to 39.
                    for (int j = 0; j < myTeamMember.CurveLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[36] = true;
                                break;
                            case 1:
                                LimitterStatusList[37] = true;
                                break;
                            case 2:
                                LimitterStatusList[38] = true;
                                break;
                            default:
                                LimitterStatusList[39] = true;
                                break;
                        }
                    }
                    break;
                case 10:
                    // Fork owns flags 40 to 43.
                    for (int j = 0; j < myTeamMember.ForkLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[40] = true;
                                break;
                            case 1:
                                LimitterStatusList[41] = true;
                                break;
                            case 2:
                                LimitterStatusList[42] = true;
                                break;
                            default:
                                LimitterStatusList[43] = true;
                                break;
                        }
                    }
                    break;
                case 11:
                    // Sinker owns flags 44 to 47.
                    for (int j = 0; j < myTeamMember.SinkerLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[44] = true;
                                break;
                            case 1:
                                LimitterStatusList[45] = true;
                                break;
                            case 2:
                                LimitterStatusList[46] = true;
                                break;
                            default:
                                LimitterStatusList[47] = true;
                                break;
                        }
                    }
                    break;
                case 12:
                    // Shoot owns flags 48 to 51, the last four entries of the list.
                    for (int j = 0; j < myTeamMember.ShootLimitBreak; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                LimitterStatusList[48] = true;
                                break;
                            case 1:
                                LimitterStatusList[49] = true;
                                break;
                            case 2:
                                LimitterStatusList[50] = true;
                                break;
                            default:
                                LimitterStatusList[51] = true;
                                break;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 他の選手データをコピーしてデータを作る
    /// </summary>
    /// <param name="master">元の選手</param>
    public MemberData(MemberData master)
    {
        // Every scalar is copied from master, including Position and Grade, which only some
        // constructors set.
        SerialId = master.SerialId;
        Position = master.Position;
        Grade = master.Grade;
        // PreRot is copied before Rot because the Rot setter checks PreRot. If Rot were copied
        // first, the guard would see the new instance's PreRot of 0 and would drop a source Rot of
        // 2.
        PreRot = master.PreRot;
        Rot = master.Rot;

        // とりあえず全部0を設定しておく
        StatusList = new List<double>();

        // The element-by-element copy gives the new instance its own lists, so later changes to
        // the statuses or flags on either side do not affect the other. The loop copies whatever
        // count the source holds, so a source built by the parameterless constructor gives empty
        // lists here too.
        foreach (var status in master.StatusList)
        {
            StatusList.Add(status);
        }

        LimitterStatusList = new List<bool>();

        // Flags are copied in order, so each ability keeps the same four-flag range and the same
        // current stage.
        foreach (var limitter in master.LimitterStatusList)
        {
            LimitterStatusList.Add(limitter);
        }
    }

    /// <summary>
    /// 選手の限界突破が可能か判定する（ポイント)
    /// </summary>
    /// <returns>判定結果</returns>
    public bool IsCanLimitBreakWithPoint(MemberParametersEntity.StatusType type)
    {
        // Fetches the parameter record for this SerialId. Its NextNextLimit and NextLimit, called
        // with the stage found below, supply the values the first two checks compare.
        var entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(SerialId);

        // Both variables stay -1 when all four of the ability's flags are set, or when type is not
        // one of the 13 abilities the switch lists.
        int nextLimit = -1;
        int reqPoint = -1;

        // Each case takes the first unset flag of the ability's four as nextLimit (0 to 3). It
        // then reads the matching First, Second, Third or Fourth cost from the ability's row of
        // LimitBreakPointList, whose row number is the ability's position 0 to 12. Example: Meet
        // flags true, false, false, false give nextLimit 1 and reqPoint
        // LimitBreakPointList[0].Second.
        switch (type)
        {
            case MemberParametersEntity.StatusType.Meet:
                if (LimitterStatusList[0] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[0].First;
                }
                else if (LimitterStatusList[1] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[0].Second;
                }
                else if (LimitterStatusList[2] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[0].Third;
                }
                else if (LimitterStatusList[3] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[0].Fourth;
                }
                break;
            // Power checks flags 4 to 7 and reads its costs from row 1.
            case MemberParametersEntity.StatusType.Power:
                if (LimitterStatusList[4] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[1].First;
                }
                else if (LimitterStatusList[5] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[1].Second;
                }
                else if (LimitterStatusList[6] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[1].Third;
                }
                else if (LimitterStatusList[7] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[1].Fourth;
                }
                break;
            // Run checks flags 8 to 11 and reads its costs from row 2.
            case MemberParametersEntity.StatusType.Run:
                if (LimitterStatusList[8] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[2].First;
                }
                else if (LimitterStatusList[9] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[2].Second;
                }
                else if (LimitterStatusList[10] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[2].Third;
                }
                else if (LimitterStatusList[11] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[2].Fourth;
                }
                break;
            // Throw checks flags 12 to 15 and reads its costs from row 3.
            case MemberParametersEntity.StatusType.Throw:
                if (LimitterStatusList[12] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[3].First;
                }
                else if (LimitterStatusList[13] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[3].Second;
                }
                else if (LimitterStatusList[14] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[3].Third;
                }
                else if (LimitterStatusList[15] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[3].Fourth;
                }
                break;
            // Defense checks flags 16 to 19 and reads its costs from row 4.
            case MemberParametersEntity.StatusType.Defense:
                if (LimitterStatusList[16] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[4].First;
                }
                else if (LimitterStatusList[17] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[4].Second;
                }
                else if (LimitterStatusList[18] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[4].Third;
                }
                else if (LimitterStatusList[19] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[4].Fourth;
                }
                break;
            // Speed checks flags 20 to 23 and reads its costs from row 5.
            case MemberParametersEntity.StatusType.Speed:
                if (LimitterStatusList[20] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[5].First;
                }
                else if (LimitterStatusList[21] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[5].Second;
                }
                else if (LimitterStatusList[22] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[5].Third;
                }
                else if (LimitterStatusList[23] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[5].Fourth;
                }
                break;
            // Control checks flags 24 to 27 and reads its costs from row 6.
            case MemberParametersEntity.StatusType.Control:
                if (LimitterStatusList[24] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[6].First;
                }
                else if (LimitterStatusList[25] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[6].Second;
                }
                else if (LimitterStatusList[26] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[6].Third;
                }
                else if (LimitterStatusList[27] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[6].Fourth;
                }
                break;
            // Stamina checks flags 28 to 31 and reads its costs from row 7.
            case MemberParametersEntity.StatusType.Stamina:
                if (LimitterStatusList[28] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[7].First;
                }
                else if (LimitterStatusList[29] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[7].Second;
                }
                else if (LimitterStatusList[30] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[7].Third;
                }
                else if (LimitterStatusList[31] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[7].Fourth;
                }
                break;
            // Slider checks flags 32 to 35 and reads its costs from row 8.
            case MemberParametersEntity.StatusType.Slider:
                if (LimitterStatusList[32] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[8].First;
                }
                else if (LimitterStatusList[33] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[8].Second;
                }
                else if (LimitterStatusList[34] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[8].Third;
                }
                else if (LimitterStatusList[35] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[8].Fourth;
                }
                break;
            // Curve checks flags 36 to 39 and reads its costs from row 9.
            case MemberParametersEntity.StatusType.Curve:
                if (LimitterStatusList[36] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[9].First;
                }
                else if (LimitterStatusList[37] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[9].Second;
                }
                else if (LimitterStatusList[38] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[9].Third;
                }
                else if (LimitterStatusList[39] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[9].Fourth;
                }
                break;
            // Fork checks flags 40 to 43 and reads its costs from row 10.
            case MemberParametersEntity.StatusType.Fork:
                if (LimitterStatusList[40] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[10].First;
                }
                else if (LimitterStatusList[41] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[10].Second;
                }
                else if (LimitterStatusList[42] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[10].Third;
                }
                else if (LimitterStatusList[43] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[10].Fourth;
                }
                break;
            // Sinker checks flags 44 to 47 and reads its costs from row 11.
            case MemberParametersEntity.StatusType.Sinker:
                if (LimitterStatusList[44] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[11].First;
                }
                else if (LimitterStatusList[45] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[11].Second;
                }
                else if (LimitterStatusList[46] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[11].Third;
                }
                else if (LimitterStatusList[47] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[11].Fourth;
                }
                break;
            // Shoot checks flags 48 to 51 and reads its costs from the last row used, 12.
            case MemberParametersEntity.StatusType.Shoot:
                if (LimitterStatusList[48] == false)
                {
                    nextLimit = 0;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[12].First;
                }
                else if (LimitterStatusList[49] == false)
                {
                    nextLimit = 1;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[12].Second;
                }
                else if (LimitterStatusList[50] == false)
                {
                    nextLimit = 2;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[12].Third;
                }
                else if (LimitterStatusList[51] == false)
                {
                    nextLimit = 3;
                    reqPoint = SingletonMonoBehaviour<DbData>.Instance.LimitBreakPointList[12].Fourth;
                }
                break;
        }

        // また上限到達者は省く
        if (0.0f == entity.NextNextLimit(type, nextLimit)) {
            // A NextNextLimit of exactly 0.0 for the found stage ends the check here, and the
            // status and point checks below are not evaluated.
            return false;
        }

        // 突破ポイントを満たさない者は省く
        if (entity.NextLimit(type, nextLimit) > System.Math.Round(StatusList[(int)type], 1)) {
            // The status is rounded to one decimal with Math.Round, whose default rounds midpoints
            // to even, before it is compared. Example: a stored 79.96 rounds to 80.0 and passes a
            // NextLimit of 80, while 79.94 rounds to 79.9 and returns false.
            return false;
        }

        // 所持ポイントが足りない者は省く
        if (0 > SingletonMonoBehaviour<GameData>.Instance.Point - reqPoint) {
            // The player's Point from GameData is only compared, never deducted. Example: Point
            // 300 and reqPoint 500 give -200 and return false; equal values give 0 and pass.
            return false;
        }

        // True only after all three checks pass. This method changes no flag, status or point, so
        // actually clearing a stage is left to the caller.
        return true;
    }

    /// <summary>
    /// 選手の限界突破が可能か判定する
    /// </summary>
    /// <returns>判定結果</returns>
    public bool IsCanLimitBreak(MemberParametersEntity.StatusType type)
    {
        // Uses the same stage search and the same first two checks as IsCanLimitBreakWithPoint,
        // but does no point lookup and no point check.
        var entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(SerialId);

        // Stays -1 when all four flags are set or the type is outside the 13 abilities.
        int nextLimit = -1;

        // Each case sets nextLimit to the index, 0 to 3, of the first false flag in the ability's
        // four. Example: Power flags true, true, false, false give 2.
        switch (type)
        {
            case MemberParametersEntity.StatusType.Meet:
                if (LimitterStatusList[0] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[1] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[2] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[3] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Power checks flags 4 to 7.
            case MemberParametersEntity.StatusType.Power:
                if (LimitterStatusList[4] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[5] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[6] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[7] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Run checks flags 8 to 11.
            case MemberParametersEntity.StatusType.Run:
                if (LimitterStatusList[8] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[9] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[10] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[11] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Throw checks flags 12 to 15.
            case MemberParametersEntity.StatusType.Throw:
                if (LimitterStatusList[12] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[13] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[14] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[15] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Defense checks flags 16 to 19.
            case MemberParametersEntity.StatusType.Defense:
                if (LimitterStatusList[16] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[17] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[18] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[19] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Speed checks flags 20 to 23.
            case MemberParametersEntity.StatusType.Speed:
                if (LimitterStatusList[20] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[21] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[22] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[23] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Control checks flags 24 to 27.
            case MemberParametersEntity.StatusType.Control:
                if (LimitterStatusList[24] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[25] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[26] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[27] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Stamina checks flags 28 to 31.
            case MemberParametersEntity.StatusType.Stamina:
                if (LimitterStatusList[28] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[29] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[30] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[31] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Slider checks flags 32 to 35.
            case MemberParametersEntity.StatusType.Slider:
                if (LimitterStatusList[32] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[33] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[34] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[35] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Curve checks flags 36 to 39.
            case MemberParametersEntity.StatusType.Curve:
                if (LimitterStatusList[36] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[37] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[38] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[39] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Fork checks flags 40 to 43.
            case MemberParametersEntity.StatusType.Fork:
                if (LimitterStatusList[40] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[41] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[42] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[43] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Sinker checks flags 44 to 47.
            case MemberParametersEntity.StatusType.Sinker:
                if (LimitterStatusList[44] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[45] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[46] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[47] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Shoot checks flags 48 to 51.
            case MemberParametersEntity.StatusType.Shoot:
                if (LimitterStatusList[48] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[49] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[50] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[51] == false)
                {
                    nextLimit = 3;
                }
                break;
        }

        // また上限到達者は省く
        if (0.0f == entity.NextNextLimit(type, nextLimit))
        {
            // A NextNextLimit of exactly 0.0 for this stage gives false before the status is
            // looked at.
            return false;
        }

        // 突破ポイントを満たさない者は省く
        if (entity.NextLimit(type, nextLimit) > System.Math.Round(StatusList[(int)type], 1))
        {
            // The same one-decimal rounding applies as in the point version: the status must round
            // to at least NextLimit for the current stage.
            return false;
        }

        // Passing both checks means the rounded status has reached the current stage's bound and
        // the record reports a nonzero value beyond it.
        return true;
    }

    /// <summary>
    /// 選手の調味料の使用判定
    /// </summary>
    /// <returns>判定結果</returns>
    public bool IsCanUseSeasoning(MemberParametersEntity.StatusType type)
    {
        // Keeps only the NextNextLimit check. It returns true even when the status has not reached
        // the current stage's NextLimit, and it looks at neither status nor points.
        var entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(SerialId);

        // Stays -1 when the ability has all four flags set or the type is not one of the 13
        // abilities.
        int nextLimit = -1;

        // The stage search here matches the one in IsCanLimitBreak, case for case and flag for
        // flag.
        switch (type)
        {
            case MemberParametersEntity.StatusType.Meet:
                if (LimitterStatusList[0] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[1] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[2] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[3] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Power checks flags 4 to 7.
            case MemberParametersEntity.StatusType.Power:
                if (LimitterStatusList[4] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[5] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[6] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[7] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Run checks flags 8 to 11.
            case MemberParametersEntity.StatusType.Run:
                if (LimitterStatusList[8] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[9] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[10] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[11] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Throw checks flags 12 to 15.
            case MemberParametersEntity.StatusType.Throw:
                if (LimitterStatusList[12] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[13] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[14] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[15] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Defense checks flags 16 to 19.
            case MemberParametersEntity.StatusType.Defense:
                if (LimitterStatusList[16] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[17] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[18] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[19] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Speed checks flags 20 to 23.
            case MemberParametersEntity.StatusType.Speed:
                if (LimitterStatusList[20] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[21] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[22] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[23] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Control checks flags 24 to 27.
            case MemberParametersEntity.StatusType.Control:
                if (LimitterStatusList[24] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[25] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[26] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[27] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Stamina checks flags 28 to 31.
            case MemberParametersEntity.StatusType.Stamina:
                if (LimitterStatusList[28] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[29] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[30] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[31] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Slider checks flags 32 to 35.
            case MemberParametersEntity.StatusType.Slider:
                if (LimitterStatusList[32] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[33] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[34] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[35] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Curve checks flags 36 to 39.
            case MemberParametersEntity.StatusType.Curve:
                if (LimitterStatusList[36] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[37] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[38] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[39] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Fork checks flags 40 to 43.
            case MemberParametersEntity.StatusType.Fork:
                if (LimitterStatusList[40] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[41] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[42] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[43] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Sinker checks flags 44 to 47.
            case MemberParametersEntity.StatusType.Sinker:
                if (LimitterStatusList[44] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[45] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[46] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[47] == false)
                {
                    nextLimit = 3;
                }
                break;
            // Shoot checks flags 48 to 51.
            case MemberParametersEntity.StatusType.Shoot:
                if (LimitterStatusList[48] == false)
                {
                    nextLimit = 0;
                }
                else if (LimitterStatusList[49] == false)
                {
                    nextLimit = 1;
                }
                else if (LimitterStatusList[50] == false)
                {
                    nextLimit = 2;
                }
                else if (LimitterStatusList[51] == false)
                {
                    nextLimit = 3;
                }
                break;
        }

        // また上限到達者は省く
        if (0.0f == entity.NextNextLimit(type, nextLimit))
        {
            // The only condition that rejects is NextNextLimit being exactly 0.0 for the stage
            // found above.
            return false;
        }

        // Every other outcome of that single comparison allows the use.
        return true;
    }


    /// <summary>
    /// 選手の限界値を取得する
    /// </summary>
    /// <param name="type">ステータスタイプ</param>
    /// <param name="limitType">リミットタイプ</param>
    public double GetLimitStatusValue(MemberParametersEntity.StatusType type, int limitType)
    {
        // The record is fetched up front even for position and group types, which return before
        // they use it.
        var entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(SerialId);

        // Unlike the check methods, this search yields 4 when all four flags are set, so an
        // ability with every stage cleared still maps to a stage number. A value of -1 remains
        // only for types the switch does not list.
        int nowLimit = -1;

        // Each ability case gives the index of the first false flag, or 4 if none is false.
        // Example: Meet flags true, true, false, false give nowLimit 2.
        switch (type)
        {
            case MemberParametersEntity.StatusType.Meet:
                if (LimitterStatusList[0] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[1] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[2] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[3] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    // All four Meet flags are set, so nowLimit is past the last stage index.
                    nowLimit = 4;
                }
                break;
            // Power reads flags 4 to 7 and gives 4 when all four are set.
            case MemberParametersEntity.StatusType.Power:
                if (LimitterStatusList[4] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[5] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[6] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[7] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Run reads flags 8 to 11.
            case MemberParametersEntity.StatusType.Run:
                if (LimitterStatusList[8] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[9] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[10] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[11] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Throw reads flags 12 to 15.
            case MemberParametersEntity.StatusType.Throw:
                if (LimitterStatusList[12] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[13] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[14] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[15] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Defense reads flags 16 to 19.
            case MemberParametersEntity.StatusType.Defense:
                if (LimitterStatusList[16] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[17] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[18] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[19] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Speed reads flags 20 to 23.
            case MemberParametersEntity.StatusType.Speed:
                if (LimitterStatusList[20] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[21] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[22] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[23] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Control reads flags 24 to 27.
            case MemberParametersEntity.StatusType.Control:
                if (LimitterStatusList[24] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[25] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[26] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[27] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Stamina reads flags 28 to 31.
            case MemberParametersEntity.StatusType.Stamina:
                if (LimitterStatusList[28] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[29] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[30] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[31] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Slider reads flags 32 to 35.
            case MemberParametersEntity.StatusType.Slider:
                if (LimitterStatusList[32] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[33] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[34] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[35] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Curve reads flags 36 to 39.
            case MemberParametersEntity.StatusType.Curve:
                if (LimitterStatusList[36] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[37] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[38] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[39] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Fork reads flags 40 to 43.
            case MemberParametersEntity.StatusType.Fork:
                if (LimitterStatusList[40] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[41] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[42] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[43] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Sinker reads flags 44 to 47.
            case MemberParametersEntity.StatusType.Sinker:
                if (LimitterStatusList[44] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[45] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[46] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[47] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Shoot reads flags 48 to 51 and gives 4 when all are set.
            case MemberParametersEntity.StatusType.Shoot:
                if (LimitterStatusList[48] == false)
                {
                    nowLimit = 0;
                }
                else if (LimitterStatusList[49] == false)
                {
                    nowLimit = 1;
                }
                else if (LimitterStatusList[50] == false)
                {
                    nowLimit = 2;
                }
                else if (LimitterStatusList[51] == false)
                {
                    nowLimit = 3;
                }
                else
                {
                    nowLimit = 4;
                }
                break;
            // Position and group types have no stages and no flags. They return the fixed bounds
            // 0.0 for limitType 0 and 100.0 for any other limitType, without asking the record.
            case MemberParametersEntity.StatusType.Pitcher:
            case MemberParametersEntity.StatusType.Catcher:
            case MemberParametersEntity.StatusType.First:
            case MemberParametersEntity.StatusType.Second:
            case MemberParametersEntity.StatusType.Third:
            case MemberParametersEntity.StatusType.Short:
            case MemberParametersEntity.StatusType.Outfielder:
            case MemberParametersEntity.StatusType.TopGroup:
            case MemberParametersEntity.StatusType.MiddleGroup:
            case MemberParametersEntity.StatusType.LastGroup:
                if (limitType == 0)
                {
                    return 0.0f;
                }
                else
                {
                    return 100.0f;
                }
        }

        // A limitType of 0 asks for the lower bound, and every other value, not only 1, is treated
        // as the upper bound. Example: Meet at nowLimit 2 with limitType 1 returns
        // entity.NextLimit(Meet, 2), the value UpdateAllStatus uses as its ceiling.
        if (limitType == 0)
        {
            // 下限を返す
            return entity.PreviousLimit(type, nowLimit);
        } else
        {
            // 上限を返す
            return entity.NextLimit(type, nowLimit);
        }
    }

    /// <summary>
    /// 今のStatusの最大値を取得する
    /// </summary>
    /// <param name="type">ステータスタイプ</param>
    public int GetLimit(MemberParametersEntity.StatusType type)
    {
        // Returns the stage number for the ability, the same one GetLimitStatusValue computes, and
        // not a status value. The number is the count of leading set flags, from 0 to 4. A set
        // flag after an unset one is ignored: true, false, true, true gives 1.
        switch (type)
        {
            // Meet reads flags 0 to 3, and the first false one ends the search.
            case MemberParametersEntity.StatusType.Meet:
                if (LimitterStatusList[0] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[1] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[2] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[3] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Power reads flags 4 to 7.
            case MemberParametersEntity.StatusType.Power:
                if (LimitterStatusList[4] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[5] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[6] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[7] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Run reads flags 8 to 11.
            case MemberParametersEntity.StatusType.Run:
                if (LimitterStatusList[8] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[9] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[10] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[11] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Throw reads flags 12 to 15.
            case MemberParametersEntity.StatusType.Throw:
                if (LimitterStatusList[12] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[13] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[14] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[15] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Defense reads flags 16 to 19.
            case MemberParametersEntity.StatusType.Defense:
                if (LimitterStatusList[16] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[17] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[18] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[19] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Speed reads flags 20 to 23.
            case MemberParametersEntity.StatusType.Speed:
                if (LimitterStatusList[20] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[21] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[22] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[23] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Control reads flags 24 to 27.
            case MemberParametersEntity.StatusType.Control:
                if (LimitterStatusList[24] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[25] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[26] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[27] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Stamina reads flags 28 to 31.
            case MemberParametersEntity.StatusType.Stamina:
                if (LimitterStatusList[28] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[29] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[30] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[31] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Slider reads flags 32 to 35.
            case MemberParametersEntity.StatusType.Slider:
                if (LimitterStatusList[32] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[33] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[34] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[35] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Curve reads flags 36 to 39.
            case MemberParametersEntity.StatusType.Curve:
                if (LimitterStatusList[36] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[37] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[38] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[39] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Fork reads flags 40 to 43.
            case MemberParametersEntity.StatusType.Fork:
                if (LimitterStatusList[40] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[41] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[42] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[43] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Sinker reads flags 44 to 47.
            case MemberParametersEntity.StatusType.Sinker:
                if (LimitterStatusList[44] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[45] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[46] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[47] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Shoot reads flags 48 to 51.
            case MemberParametersEntity.StatusType.Shoot:
                if (LimitterStatusList[48] == false)
                {
                    return 0;
                }
                else if (LimitterStatusList[49] == false)
                {
                    return 1;
                }
                else if (LimitterStatusList[50] == false)
                {
                    return 2;
                }
                else if (LimitterStatusList[51] == false)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            // Position and group types, which have no flags, fall through to -1, so callers have
            // to treat -1 as having no stage.
            default:
                break;
        }

        return -1;
    }

    /// <summary>
    /// Totalpow補正の取得
    /// </summary>
    /// <returns>補正値</returns>
    public double GetTotalPowerCorrectValue()
    {
        // Both totals come from GameDataCalculate, which is passed this instance and so sees its
        // current StatusList.
        double fielderValue = GameDataCalculate.getFielderTotalPower(this);
        double pitcherValue = GameDataCalculate.getPitcherTotalPower(this);

        double value = 0.0f;

        // The larger of the two totals decides the factor. On a tie the fielder value is taken,
        // which is the same number.
        if (fielderValue < pitcherValue)
        {
            value = pitcherValue;
        }
        else
        {
            value = fielderValue;
        }

        // The bands are tested from low to high, so the first bound above value decides. Below 20
        // gives 1.5, below 40 gives 1.3, below 60 gives 1.0, below 70 gives 0.8, below 80 gives
        // 0.4, below 100 gives 0.3, and 100 or more gives 0.2. Example: fielder 45 and pitcher 72
        // use 72 and return 0.4.
        if (value < 20)
        {
            return 1.5;
        }
        else if (value < 40)
        {
            return 1.3;
        }
        else if (value < 50)
        {
            // The 40 to 50 band returns the same factor as the 50 to 60 band below, so the split
            // at 50 does not change the result.
            return 1.0;
        }
        else if (value < 60)
        {
            return 1.0;
        }
        else if (value < 70)
        {
            return 0.8;
        }
        else if (value < 80)
        {
            return 0.4;
        }
        else if (value < 100)
        {
            return 0.3;
        }
        else
        {
            return 0.2;
        }
    }

    /// <summary>
    /// メンバーの全能力値を上げる
    /// </summary>
    /// <param name="upStatus">上げ幅</param>
    public void UpdateAllStatus(double upStatus)
    {
        // Walks only the 13 abilities; the position and group slots 13 to 22 are never raised by
        // this method.
        for (int i = 0; i < 13; i++)
        {
            MemberParametersEntity.StatusType type;

            // Maps the loop index to its ability type in StatusList order. Index 12 is handled by
            // the default branch and becomes Shoot.
            switch (i)
            {
                case 0:
                    type = MemberParametersEntity.StatusType.Meet;
                    break;
                case 1:
                    type = MemberParametersEntity.StatusType.Power;
                    break;
                case 2:
                    type = MemberParametersEntity.StatusType.Run;
                    break;
                case 3:
                    type = MemberParametersEntity.StatusType.Throw;
                    break;
                case 4:
                    type = MemberParametersEntity.StatusType.Defense;
                    break;
                case 5:
                    type = MemberParametersEntity.StatusType.Speed;
                    break;
                case 6:
                    type = MemberParametersEntity.StatusType.Control;
                    break;
                case 7:
                    type = MemberParametersEntity.StatusType.Stamina;
                    break;
                case 8:
                    type = MemberParametersEntity.StatusType.Slider;
                    break;
                case 9:
                    type = MemberParametersEntity.StatusType.Curve;
                    break;
                case 10:
                    type = MemberParametersEntity.StatusType.Fork;
                    break;
                case 11:
                    type = MemberParametersEntity.StatusType.Sinker;
                    break;
                default:
                    type = MemberParametersEntity.StatusType.Shoot;
                    break;

            }

            // Receives the upper bound of the ability's current stage from GetLimitStatusValue
            // with limitType 1, which is entity.NextLimit for the stage read from the flags.
            double limitValue = 0.0f;

            // 現在の限界値を取得する
            limitValue = GetLimitStatusValue(type, 1);

            // 現在値の表記が0の時は（すなわち上限値なし）アップ処理をしない
            if (limitValue == 0.0f)
            {
                // A bound of exactly 0.0 skips the ability entirely and leaves its status
                // unchanged.
                continue;
            }

            // 現在上限値に到達していたらアップしない
            if (limitValue <= StatusList[(int)type])
            {
                // A status already at or above the bound is left unchanged, even when it is above
                // it.
                continue;
            }

            // 指定値をアップした場合に超える数値だった場合上限値付近をセットする
            if (limitValue <= GameDataCalculate.FloorToDouble(StatusList[(int)type], 1) + upStatus)
            {
                // The step is compared using GameDataCalculate.FloorToDouble of the status at 1,
                // and when the step would reach the bound the status is set to the bound exactly.
                // Example: bound 80, status 78.0 and step 2.5 reach 80.5, so the status becomes
                // 80.
                StatusList[(int)type] = limitValue;
            }
            else
            {
                // Below the bound even after the step, so the step is added to the stored status,
                // not to the floored value used in the comparison.
                StatusList[(int)type] += upStatus;
            }
        }
    }

    /// <summary>
    /// Caps one status in place: Speed at 170, and every other type, positions and groups included,
    /// at 100. Values at or below the cap are left alone, so this never raises a value. Example:
    /// Speed 182.5 becomes 170, while Meet 100.0 stays. The type's number must be a valid
    /// StatusList index, or the List indexer throws.
    /// </summary>
    public void KeepUpperLimit(MemberParametersEntity.StatusType type)
    {
        switch (type)
        {
            case MemberParametersEntity.StatusType.Speed:
                // Only a Speed value strictly above 170 is replaced.
                if (170 < StatusList[(int)type])
                {
                    StatusList[(int)type] = 170;
                }
                break;
            default:
                // For every type except Speed, only a value strictly above 100 is replaced.
                if (100 < StatusList[(int)type])
                {
                    StatusList[(int)type] = 100;
                }
                break;
        }
    }

    /// <summary>
    /// Rot の値 (0 は通常、1 はくさりかけ)
    /// </summary>
    public static class MemberRotType
    {
        /// <summary>
        /// くさった (能力が上がらない)
        /// </summary>
        public const int Wow = 2;
    }
}
