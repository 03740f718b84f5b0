/*
 * AutoSortStart pools every member of one team, either the four GameData lists or their MyTeam
 * versions, orders them by SerialId and, when there are at least 12, deals them out in a fixed
 * sequence: the strongest pitcher plus a pitching staff, eight fielders given positions by
 * aptitude, two tiers of substitutes, then a nine-slot batting order built from the eight fielders
 * and that strongest pitcher. Each step takes members from the front of the shared allMemberList
 * and removes them, so later steps only see what is left. SetBattingOrder relies on
 * fielderMemberList and firstPitcher, which the two selection steps fill. Every ranking is the
 * same exchange sort with a strict comparison, started from SerialId order, so the outcome for
 * equal scores depends only on SerialIds. AutoSortWhenLeaveGrade3members is separate: it removes
 * grade-3 members from the team 0 lists and promotes replacements upward from the lower tiers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// チームの選手を並び変える
/// </summary>
public class AutoSortMembers
{
    /// <summary>
    /// 並び替え対象の全選手
    /// </summary>
    List<MemberData> allMemberList;
    /// <summary>
    /// 打者決定時に取得する
    /// </summary>
    List<MemberData> fielderMemberList;
    /// <summary>
    /// 投手パワーが一番高い選手
    /// </summary>
    MemberData firstPitcher;

    /// <summary>
    /// Selects which GameData lists are read and written: 0 uses FielderList, PitcherList,
    /// SubMember1List and SubMember2List, and any other value uses the MyTeam versions.
    /// AutoSortStart sets it and every later step reads it, so those steps must not run before it.
    /// </summary>
    int teamType;
    /// <summary>
    /// Does nothing; the working state is filled by AutoSortStart, while
    /// AutoSortWhenLeaveGrade3members uses none of these fields.
    /// </summary>
    public AutoSortMembers()
    {

    }

    /// <summary>
    /// オートソートを呼び出す
    /// </summary>
    /// <param name="teamType">0:南高校 1:ライバル校</param>
    public void AutoSortStart(int teamType)
    {
        this.teamType = teamType;
        // Both branches build the same pool from different GameData lists; only the fielder list
        // goes through MemberDataDeepCopy, and the pitcher and two sub lists are appended element
        // by element as GameData returns them.
        if (teamType == 0)
        {
            allMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.PitcherList[i]);
            }
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[i]);
            }
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[i]);
            }

            // Sorting the pool by SerialId gives every ranking pass below the same starting order,
            // so equal scores are broken the same way on each run.
            allMemberList = SortBySerialId(allMemberList);
        }
        else
        {
            allMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[i]);
            }
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[i]);
            }
            for (var i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count; i++)
            {
                allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[i]);
            }

            allMemberList = SortBySerialId(allMemberList);


        }

        //そもそもメンバー人数がそんだけしかいない時の処理をスルーする
        if (allMemberList.Count >= 12)
        {
            // The four steps must run in this order: each takes its share from the front of
            // allMemberList and removes it, and SetBattingOrder reads the firstPitcher and
            // fielderMemberList set by the first two. With fewer than 12 members none of them runs
            // and no GameData list is reassigned.
            SelectPitcher();
            SelectFielder();
            SetSubMember();
            SetBattingOrder();
        }
        // Save runs whether or not the roster was rebuilt.
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// SerialIdで並び替える
    /// </summary>
    public List<MemberData> SortBySerialId(List<MemberData> list)
    {
        // Exchange sort into ascending SerialId: for each index i, any later entry with a smaller
        // SerialId is swapped into i, so after pass i the smallest remaining SerialId sits at i.
        // Example [3,1,2]: i=0 swaps 1 in, giving [1,3,2]; i=1 swaps 2 in, giving [1,2,3]. Equal
        // SerialIds are never swapped. The list is changed in place and the same instance is
        // returned.
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = i + 1; j < list.Count; j++)
            {
                if (list[j].SerialId < list[i].SerialId)
                {
                    // The two entries written back are taken from fresh MemberDataDeepCopy results
                    // of the whole list, not read from list itself, so each swap calls it twice
                    // over all entries; every ranking loop in this class swaps the same way.
                    MemberData temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(list)[i];
                    MemberData replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(list)[j];
                    list[i] = replaceMember;
                    list[j] = temMember;
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 投手の選定
    /// </summary>
    void SelectPitcher()
    {
        List<MemberData> pitcherList = new List<MemberData>();
        // パワーを算出
        for (int i = 0; i < allMemberList.Count - 1; i++)
        {
            for (int j = i + 1; j < allMemberList.Count; j++)
            {
                // Sorts the whole pool into descending pitcher power from getPitcherTotalPower;
                // with the strict comparison, an entry at j is swapped only when it is strictly
                // stronger.
                if (GameDataCalculate.getPitcherTotalPower(allMemberList[i]) < GameDataCalculate.getPitcherTotalPower(allMemberList[j]))
                {
                    var temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
                    var replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
                    allMemberList[i] = replaceMember;
                    allMemberList[j] = temMember;
                }
            }
        }
        // The strongest pitcher is kept out of the pitching list in firstPitcher; SetBattingOrder
        // adds it to the fielders, where its Position of 0 is what AutoSortWhenLeaveGrade3members
        // uses to recognise the batting pitcher.
        firstPitcher = allMemberList[0];
        firstPitcher.Position = 0;
        allMemberList.Remove(allMemberList[0]);

        // The next ConstValue.PitcherMemberCount members by pitcher power form the pitching list,
        // each with Position 0; the pool must still hold that many after the first is taken, or
        // indexing at 0 throws.
        for (int i = 0; i < ConstValue.PitcherMemberCount; i++)
        {
            pitcherList.Add(allMemberList[0]);
            pitcherList[i].Position = 0;
            allMemberList.Remove(allMemberList[0]);
        }
        // Assigning the new list replaces the stored pitching list of the selected team.
        if (teamType == 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.PitcherList = pitcherList;
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList = pitcherList;
        }
    }

    /// <summary>
    /// 野手の選定
    /// </summary>
    void SelectFielder()
    {
        // The pool left after SelectPitcher is put back into SerialId order before ranking, so
        // ties in fielder power do not depend on the pitcher ranking.
        allMemberList = SortBySerialId(allMemberList);
        fielderMemberList = new List<MemberData>();

        // パワーを算出
        for (int i = 0; i < allMemberList.Count - 1; i++)
        {
            for (int j = i + 1; j < allMemberList.Count; j++)
            {
                // Descending order by getFielderTotalPower; only the top eight are used below.
                if (GameDataCalculate.getFielderTotalPower(allMemberList[i]) < GameDataCalculate.getFielderTotalPower(allMemberList[j]))
                {
                    var temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
                    var replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
                    allMemberList[i] = replaceMember;
                    allMemberList[j] = temMember;
                }
            }
        }
        //パワーの高い野手を取得する
        List<MemberData> fielderCandidateList = new List<MemberData>();
        // Exactly eight candidates are taken in power order; with firstPitcher they make the nine
        // members SetBattingOrder fills its slots from.
        for (int i = 0; i < 8; i++)
        {
            fielderCandidateList.Add(allMemberList[0]);
            allMemberList.Remove(allMemberList[0]);
        }

        //ポジションを決める
        for (int positionCount = 0; positionCount < 8; positionCount++)
        {
            // Each pass re-sorts the shrinking candidate list by SerialId, ranks it by one
            // aptitude value in StatusList, gives the top candidate the matching position and
            // moves it to fielderMemberList. Positions are filled in pass order, so the catcher is
            // chosen from all eight, while the last outfield slot goes to the one candidate left
            // without any comparison.
            fielderCandidateList = SortBySerialId(fielderCandidateList);
            for (int i = 0; i < fielderCandidateList.Count - 1; i++)
            {
                for (int j = i + 1; j < fielderCandidateList.Count; j++)
                {
                    double calc1 = 0;
                    double calc2 = 0;
                    switch (positionCount)
                    {
                        case 0:
                            calc1 = fielderCandidateList[i].StatusList[14]; //is_catcher_sense
                            calc2 = fielderCandidateList[j].StatusList[14];  //is_catcher_sense
                            break;
                        case 1:
                            calc1 = fielderCandidateList[i].StatusList[16]; //Second
                            calc2 = fielderCandidateList[j].StatusList[16];  //Second
                            break;
                        case 2:
                            calc1 = fielderCandidateList[i].StatusList[17]; //Third
                            calc2 = fielderCandidateList[j].StatusList[17];  //Third
                            break;
                        case 3:
                            calc1 = fielderCandidateList[i].StatusList[15]; //First
                            calc2 = fielderCandidateList[j].StatusList[15];  //First
                            break;
                        case 4:
                            calc1 = fielderCandidateList[i].StatusList[18]; //Short
                            calc2 = fielderCandidateList[j].StatusList[18];  //Short
                            break;
                        // Passes 5, 6 and 7 rank by the outfielder aptitude, so left, right and
                        // center field go to its top three in turn.
                        case 5:
                            calc1 = fielderCandidateList[i].StatusList[19]; //Outfielder
                            calc2 = fielderCandidateList[j].StatusList[19];  //Outfielder
                            break;
                        case 6:
                            calc1 = fielderCandidateList[i].StatusList[19]; //Outfielder
                            calc2 = fielderCandidateList[j].StatusList[19];  //Outfielder
                            break;
                        case 7:
                            calc1 = fielderCandidateList[i].StatusList[19]; //Outfielder
                            calc2 = fielderCandidateList[j].StatusList[19];  //Outfielder
                            break;
                    }
                    // Swapping when the earlier entry scores lower moves the highest aptitude to
                    // index 0, the only entry the assignment below uses.
                    if (calc1 < calc2)
                    {
                        var temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderCandidateList)[i];
                        var replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderCandidateList)[j];
                        fielderCandidateList[i] = replaceMember;
                        fielderCandidateList[j] = temMember;
                    }
                }
            }
            // positionCount maps to a POSITION value in the same order as the aptitude switch
            // above, so the two switches must be changed together.
            switch (positionCount)
            {
                case 0:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.CAT;
                    break;
                case 1:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.SEC;
                    break;
                case 2:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.THD;
                    break;
                case 3:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.FST;
                    break;
                case 4:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.SSH;
                    break;
                case 5:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.SHT;
                    break;
                case 6:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.RIT;
                    break;
                case 7:
                    fielderCandidateList[0].Position = (int)Constants.POSITION.CTR;
                    break;
            }
            // Removing the chosen candidate keeps it out of later passes, so each of the eight
            // receives exactly one position.
            fielderMemberList.Add(fielderCandidateList[0]);
            fielderCandidateList.Remove(fielderCandidateList[0]);
        }
    }

    /// <summary>
    /// サブメンバー決定。現状、全レコードを野手パワー降順に並び替え、上から5番までを控え候補とし、その次の9人をBのメンバーに設定する。
    /// </summary>
    void SetSubMember()
    {
        // The remaining pool returns to SerialId order and is ranked by fielder power, the same
        // measure used for the starting fielders.
        allMemberList = SortBySerialId(allMemberList);
        // パワーを算出
        for (int i = 0; i < allMemberList.Count - 1; i++)
        {
            for (int j = i + 1; j < allMemberList.Count; j++)
            {
                if (GameDataCalculate.getFielderTotalPower(allMemberList[i]) < GameDataCalculate.getFielderTotalPower(allMemberList[j]))
                {
                    var temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
                    var replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
                    allMemberList[i] = replaceMember;
                    allMemberList[j] = temMember;
                }
            }
        }

        //控え候補
        List<MemberData> subMember1List = new List<MemberData>();
        // Up to ConstValue.SubMemberCount top members become the first sub tier with Position 10.
        // The Count check stops taking once the pool is empty, and since nothing is added after
        // that, subMember1List[i] always refers to the entry just added.
        for (int i = 0; i < ConstValue.SubMemberCount; i++)
        {
            if (0 < allMemberList.Count)
            {
                subMember1List.Add(allMemberList[0]);
                subMember1List[i].Position = 10;
                allMemberList.Remove(allMemberList[0]);
            }
        }
        if (teamType == 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List = subMember1List;
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List = subMember1List;
        }

        //bタイプ候補
        List<MemberData> subMember2aList = new List<MemberData>();
        // The next ConstValue.Sub2MemberCount members form the second tier with
        // MemberPosition.Waiting; members left after both loops stay only in allMemberList and are
        // not written to GameData here.
        for (int i = 0; i < ConstValue.Sub2MemberCount; i++)
        {
            if (0 < allMemberList.Count)
            {
                subMember2aList.Add(allMemberList[0]);
                subMember2aList[i].Position = (int)MemberPosition.Waiting;
                allMemberList.Remove(allMemberList[0]);
            }
        }
        if (teamType == 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List = subMember2aList;
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = subMember2aList;
        }
    }

    #region 打順
                                                                          /// <summary>
    /// 打順決定
    /// </summary>
    void SetBattingOrder()
    {
        // 投手、打者を合体
        fielderMemberList.Add(firstPitcher);
        // fielderMemberList now holds the eight fielders plus firstPitcher; sorting by SerialId
        // fixes the starting order for every ranking below and for the final lookup loop.
        fielderMemberList = SortBySerialId(fielderMemberList);

        MemberData temMember;
        MemberData replaceMember;
        // The rankings work on the list returned by MemberDataDeepCopy and change CON and POW on
        // its entries; the saved list is rebuilt at the end by SerialId lookup into
        // fielderMemberList, not taken from these working lists.
        List<MemberData> battingOrderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);

        foreach (var member in battingOrderList)
        {
            // CON and POW are reweighted by CalculateAptitude with the IS_CLEANUP value before
            // ranking for the 3rd to 5th slots.
            member.StatusList[(int)Constants.STATUS.CON] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.CON], member.StatusList[(int)Constants.STATUS.IS_CLEANUP]);
            member.StatusList[(int)Constants.STATUS.POW] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.POW], member.StatusList[(int)Constants.STATUS.IS_CLEANUP]);
        }

        //////////////////////
        // 3,4,5番決定
        //////////////////////
        for (int i = 0; i < battingOrderList.Count - 1; i++)
        {
            for (int j = i + 1; j < battingOrderList.Count; j++)
            {
                // The batting score is CON plus three times POW, so power dominates: CON 50 with
                // POW 40 scores 170 and ranks above CON 80 with POW 20, which scores 140.
                double calc1 = battingOrderList[i].StatusList[(int)Constants.STATUS.CON] + battingOrderList[i].StatusList[(int)Constants.STATUS.POW] * 3;
                double calc2 = battingOrderList[j].StatusList[(int)Constants.STATUS.CON] + battingOrderList[j].StatusList[(int)Constants.STATUS.POW] * 3;
                if (calc1 < calc2)
                {
                    temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(battingOrderList)[i];
                    replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(battingOrderList)[j];
                    battingOrderList[i] = replaceMember;
                    battingOrderList[j] = temMember;
                }
            }
        }

        Dictionary<int, MemberData> batterList = new Dictionary<int, MemberData>();
        //既に打順が決まった人のIDを保管しておく
        List<int> completeBattingOrderIdList = new List<int>();
        // The top three by score fill slots 4, 3 and 5 in that order, so the highest score bats
        // fourth. Their SerialIds are recorded so the later stages can leave them out.
        batterList.Add(4, battingOrderList[0]);
        completeBattingOrderIdList.Add(battingOrderList[0].SerialId);
        batterList.Add(3, battingOrderList[1]);
        completeBattingOrderIdList.Add(battingOrderList[1].SerialId);
        batterList.Add(5, battingOrderList[2]);
        completeBattingOrderIdList.Add(battingOrderList[2].SerialId);

        //////////////////////
        // 1,2番決定
        //////////////////////
        //既に打順が決まっている人を抜いたリスト
        List<MemberData> notCompleteBattingOrderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);
        //上で作った打順決定済みのIDのリストを参照して、野手一覧から打順決定済みの野手を省く
        foreach (int i in completeBattingOrderIdList)
        {
            // Placed members are dropped by comparing SerialIds, so the match works whatever
            // objects MemberDataDeepCopy returns.
            for (int j = 0; j < notCompleteBattingOrderList.Count; j++)
            {
                if (i == notCompleteBattingOrderList[j].SerialId)
                {
                    notCompleteBattingOrderList.Remove(notCompleteBattingOrderList[j]);
                }
            }
        }
        foreach (var member in notCompleteBattingOrderList)
        {
            // The members not yet placed are reweighted with IS_ON_BASE instead, then ranked by
            // the same CON plus three times POW score to choose the 1st and 2nd batters.
            member.StatusList[(int)Constants.STATUS.CON] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.CON], member.StatusList[(int)Constants.STATUS.IS_ON_BASE]);
            member.StatusList[(int)Constants.STATUS.POW] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.POW], member.StatusList[(int)Constants.STATUS.IS_ON_BASE]);
        }

        //残った野手の一覧を並び替えていく
        for (int i = 0; i < notCompleteBattingOrderList.Count - 1; i++)
        {
            for (int j = i + 1; j < notCompleteBattingOrderList.Count; j++)
            {
                // 並び変えるべき人の中からパワーが高い人二人を取得
                double calc1 = notCompleteBattingOrderList[i].StatusList[(int)Constants.STATUS.CON] + notCompleteBattingOrderList[i].StatusList[(int)Constants.STATUS.POW] * 3;
                double calc2 = notCompleteBattingOrderList[j].StatusList[(int)Constants.STATUS.CON] + notCompleteBattingOrderList[j].StatusList[(int)Constants.STATUS.POW] * 3;
                if (calc1 < calc2)
                {
                    temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(notCompleteBattingOrderList)[i];
                    replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(notCompleteBattingOrderList)[j];
                    notCompleteBattingOrderList[i] = replaceMember;
                    notCompleteBattingOrderList[j] = temMember;
                }
            }
        }
        //最終的に打順決定済みの野手のリストを作る
        for (int i = 0; i < 2; i++)
        {
            // The two best fill slots 1 and 2, with the higher score leading off.
            batterList.Add(i + 1, notCompleteBattingOrderList[i]);
            completeBattingOrderIdList.Add(notCompleteBattingOrderList[i].SerialId);
        }

        //////////////////////
        // 残りを決める
        //////////////////////
        List<MemberData> notCompleteBattingOrderList2 = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);
        // The same SerialId filtering leaves the members not yet placed; with nine members and
        // distinct SerialIds that is four.
        foreach (int i in completeBattingOrderIdList)
        {
            for (int j = 0; j < notCompleteBattingOrderList2.Count; j++)
            {
                if (i == notCompleteBattingOrderList2[j].SerialId)
                {
                    notCompleteBattingOrderList2.Remove(notCompleteBattingOrderList2[j]);
                }
            }
        }
        foreach (var member in notCompleteBattingOrderList2)
        {
            // The last group is reweighted with IS_8TH_BATTER before ranking.
            member.StatusList[(int)Constants.STATUS.CON] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.CON], member.StatusList[(int)Constants.STATUS.IS_8TH_BATTER]);
            member.StatusList[(int)Constants.STATUS.POW] = GameDataCalculate.CalculateAptitude(member.StatusList[(int)Constants.STATUS.POW], member.StatusList[(int)Constants.STATUS.IS_8TH_BATTER]);
        }
        for (int i = 0; i < notCompleteBattingOrderList2.Count - 1; i++)
        {
            for (int j = i + 1; j < notCompleteBattingOrderList2.Count; j++)
            {
                double calc1 = notCompleteBattingOrderList2[i].StatusList[(int)Constants.STATUS.CON] + notCompleteBattingOrderList2[i].StatusList[(int)Constants.STATUS.POW] * 3;
                double calc2 = notCompleteBattingOrderList2[j].StatusList[(int)Constants.STATUS.CON] + notCompleteBattingOrderList2[j].StatusList[(int)Constants.STATUS.POW] * 3;
                if (calc1 < calc2)
                {
                    temMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(notCompleteBattingOrderList2)[i];
                    replaceMember = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(notCompleteBattingOrderList2)[j];
                    notCompleteBattingOrderList2[i] = replaceMember;
                    notCompleteBattingOrderList2[j] = temMember;
                }
            }
        }
        // The four best of the rest fill slots 6 to 9 in score order; indexing up to 3 needs at
        // least four members left, which holds for nine members with distinct SerialIds.
        for (int i = 0; i < 4; i++)
        {
            batterList.Add(i + 6, notCompleteBattingOrderList2[i]);
            completeBattingOrderIdList.Add(notCompleteBattingOrderList2[i].SerialId);
        }
        List<MemberData> resultMemberList = new List<MemberData>();
        // Walks slots 1 to batterList.Count and appends, for each, the fielderMemberList entry
        // with the same SerialId, so the stored list is in batting order and carries the Position
        // values set in SelectPitcher and SelectFielder.
        for (int battingOrder = 1; battingOrder < batterList.Count + 1; battingOrder++)
        {
            foreach (var tempMember in fielderMemberList)
            {
                if (tempMember.SerialId == batterList[battingOrder].SerialId)
                {
                    resultMemberList.Add(tempMember);
                }
            }
        }
        if (teamType == 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.FielderList = resultMemberList;
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList = resultMemberList;

        }
    }
    # endregion

    /// <summary>
    /// 引退したメンバーをメンバーリストから除く
    /// </summary>
    public void AutoSortWhenLeaveGrade3members()
    {
        // Handles SubMember2List, SubMember1List, PitcherList, then FielderList. Each tier is
        // cleared of grade-3 members before anything is promoted out of it, so every member moved
        // upward has already been checked. Only the team 0 lists are used, and Save is not called
        // here.
        for (int i = 0; i < 4; i++)
        {
            List<MemberData> members = new List<MemberData>();
            int resultErasedMembersCount = 0;
            switch (i)
            {
                case 0:
                    members = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                    break;
                case 1:
                    members = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    break;
                case 2:
                    members = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    break;
                case 3:
                    members = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    break;

            }
            int count;
            List<int> elementIndexList = new List<int>();

            switch (i)
            {
                case 0:
                    // Indices of grade-3 members are collected first and removed from the highest
                    // down, so each removal leaves the earlier stored indices valid. Example:
                    // matches at 1 and 3 remove 3 and then 1; removing 1 first would shift the
                    // member at 3 to index 2.
                    count = 0;

                    foreach (var member in members)
                    {
                        if (member.Grade == 3)
                        {
                            elementIndexList.Add(count);
                        }
                        count++;
                    }
                    for (int listCount = elementIndexList.Count - 1; 0 <= listCount; listCount--)
                    {
                        members.RemoveAt(elementIndexList[listCount]);
                    }
                    break;
                case 1:
                    resultErasedMembersCount = 0;
                    count = 0;
                    foreach (var member in members)
                    {
                        if (member.Grade == 3)
                        {
                            elementIndexList.Add(count);
                        }
                        count++;
                    }
                    for (int listCount = elementIndexList.Count - 1; 0 <= listCount; listCount--)
                    {
                        members.RemoveAt(elementIndexList[listCount]);
                        resultErasedMembersCount++;
                    }
                    // Each removed substitute is replaced by the front of SubMember2List with
                    // Position 10, for as long as that list has members.
                    for (int listCount = 0; listCount < resultErasedMembersCount; listCount++)
                    {
                        if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0].Position = 10;
                            members.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0]);
                            SingletonMonoBehaviour<GameData>.Instance.SubMember2List.RemoveAt(0);
                        }
                    }
                    break;
                case 2:
                    resultErasedMembersCount = 0;
                    count = 0;
                    foreach (var member in members)
                    {
                        if (member.Grade == 3)
                        {
                            elementIndexList.Add(count);
                        }
                        count++;
                    }
                    for (int listCount = elementIndexList.Count - 1; 0 <= listCount; listCount--)
                    {
                        members.RemoveAt(elementIndexList[listCount]);
                        resultErasedMembersCount++;
                    }
                    // For each removed pitcher, the SubMember1List member with the highest pitcher
                    // power moves into PitcherList with Position 0, and the front of
                    // SubMember2List refills SubMember1List with Position 10.
                    for (int listCount = 0; listCount < resultErasedMembersCount; listCount++)
                    {
                        if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count)
                        {
                            int indexCount = 0;
                            int addPitcherIndex = 0;
                            double pitcherPower = 0;
                            foreach (var member in SingletonMonoBehaviour<GameData>.Instance.SubMember1List)
                            {
                                var temPitcherPower = GameDataCalculate.getPitcherTotalPower(member);
                                // The running maximum starts at 0 and the comparison is strict, so
                                // the first of equal highest powers wins, and index 0 is chosen
                                // when no power exceeds 0.
                                if (pitcherPower < temPitcherPower)
                                {
                                    addPitcherIndex = indexCount;
                                    pitcherPower = temPitcherPower;
                                }

                                indexCount++;
                            }
                            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addPitcherIndex].Position = 0;
                            members.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addPitcherIndex]);
                            SingletonMonoBehaviour<GameData>.Instance.SubMember1List.RemoveAt(addPitcherIndex);

                            if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count)
                            {
                                SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0].Position = 10;
                                SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0]);
                                SingletonMonoBehaviour<GameData>.Instance.SubMember2List.RemoveAt(0);
                            }
                        }
                    }
                    break;
                case 3:
                    count = 0;
                    // Iterates over a snapshot because members[count] is reassigned inside the
                    // loop, and setting an element of a List<T> invalidates an enumerator over
                    // that same list. count stays aligned with members because slots are replaced,
                    // not removed, which also keeps the batting order.
                    foreach (var member in new List<MemberData>(members))
                    {
                        if (member.Grade == 3)
                        {
                            // A departing member with Position 0 is the batting pitcher; when
                            // PitcherList is not empty its front takes the slot, then positions
                            // pass down a chain: the new batter gets the old Position, the best
                            // pitcher from SubMember1List takes the front pitcher's old Position
                            // and joins PitcherList, and the front of SubMember2List takes that
                            // sub's old Position and joins SubMember1List.
                            if (member.Position == 0 && 0 < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count)
                            {
                                int position = members[count].Position;
                                int addPitcherNewPitcherPosition = SingletonMonoBehaviour<GameData>.Instance.PitcherList[0].Position;
                                SingletonMonoBehaviour<GameData>.Instance.PitcherList[0].Position = position;
                                members[count] = SingletonMonoBehaviour<GameData>.Instance.PitcherList[0];
                                SingletonMonoBehaviour<GameData>.Instance.PitcherList.RemoveAt(0);

                                if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count)
                                {
                                    int indexCount = 0;
                                    int addPitcherIndex = 0;
                                    double pitcherPower = 0;
                                    foreach (var subMember1Member in SingletonMonoBehaviour<GameData>.Instance.SubMember1List)
                                    {
                                        var temPitcherPower = GameDataCalculate.getPitcherTotalPower(subMember1Member);
                                        if (pitcherPower < temPitcherPower)
                                        {
                                            addPitcherIndex = indexCount;
                                            pitcherPower = temPitcherPower;
                                        }

                                        indexCount++;
                                    }
                                    int subMemberPosition = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addPitcherIndex].Position;
                                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addPitcherIndex].Position = addPitcherNewPitcherPosition;
                                    SingletonMonoBehaviour<GameData>.Instance.PitcherList.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addPitcherIndex]);
                                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List.RemoveAt(addPitcherIndex);

                                    if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count)
                                    {
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0].Position = subMemberPosition;
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0]);
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List.RemoveAt(0);
                                    }
                                }
                            }
                            else
                            {

                                // Other departing members, and a departing pitcher when
                                // PitcherList is empty, are replaced by the SubMember1List member
                                // with the highest fielder power, who takes the slot's Position;
                                // if SubMember1List is empty the departing member stays in place.
                                if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count)
                                {
                                    int indexCount = 0;
                                    int addFielerIndex = 0;
                                    double fieldPower = 0;
                                    foreach (var subMember1Member in SingletonMonoBehaviour<GameData>.Instance.SubMember1List)
                                    {
                                        double temFieldPower = GameDataCalculate.getFielderTotalPower(subMember1Member);
                                        if (fieldPower < temFieldPower)
                                        {
                                            addFielerIndex = indexCount;
                                            fieldPower = temFieldPower;
                                        }

                                        indexCount++;
                                    }

                                    int memberPosition = members[count].Position;
                                    int subMemberPosition = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addFielerIndex].Position;
                                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addFielerIndex].Position = memberPosition;
                                    members[count] = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[addFielerIndex];
                                    SingletonMonoBehaviour<GameData>.Instance.SubMember1List.RemoveAt(addFielerIndex);

                                    if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count)
                                    {
                                        // The promoted SubMember2List member inherits the Position
                                        // the chosen substitute held.
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0].Position = subMemberPosition;
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[0]);
                                        SingletonMonoBehaviour<GameData>.Instance.SubMember2List.RemoveAt(0);
                                    }
                                }
                            }
                        }
                        count++;
                    }
                    break;
            }
        }
    }

}
