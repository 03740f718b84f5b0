/*
 * Runs one random team event by picking a squad member, choosing a good or bad event by luck, and
 * applying its effects to shared game state. RandomEventStart passes the member from chooseMember
 * into updateStatus, which reads the GameData and DbData singletons and writes back to them.
 * updateStatus adjusts points, training levels, tickets, the lottery adjustment and the member's
 * stats, and returns the text pages to show. It also stores the member's picture path, so
 * GetMemeberPicturePath returns a real value only after RandomEventStart has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 試合前、試合後に進行するランダムイベントを行う。
/// </summary>
public class RandomEvent
{
    /// <summary>
    /// Chooses which half of RandomEventList can be drawn: positive events use GroupId 1 and
    /// negative events use GroupId 2.
    /// </summary>
    private enum RondomEventType
    {
        positiveEvent,
        negativeEvent
    };
    
    /// <summary>
    /// 指定する部員の画像のパス。
    /// </summary>
    string memberPicturePath;

    /// <summary>
    /// RandomEventクラスのコンストラクタ。
    /// </summary>
    public RandomEvent () {}

    /// <summary>
    /// ランダムイベントを開始する。
    /// </summary>
    /// <returns>行われたランダムイベントのコメント群。</returns>
    public List<string> RandomEventStart()
    {
        // The member must be chosen first, because updateStatus both reads that member's stats and
        // changes them in place.
        return updateStatus(chooseMember());
    }

    /// <summary>
    /// 画像を指定するメンバーを選ぶ。
    /// </summary>
    /// <returns>指定したメンバー。</returns>
    private MemberData chooseMember()
    {
        int randomMemberType;
        // The roll is 0 to 99. Values below 70 pick from the regulars (fielders or pitchers), so a
        // sub is picked 30% of the time when subs exist.
        int rand = Random.Range(0, 100);
        //控えがいなければレギュラーから、いればランダムで表示するメンバーの種類を決定。
        if(SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count == 0)
        {
            // With no first-group subs, forcing the roll to 0 always picks a regular, so the later
            // index draw is never made on an empty sub list.
            rand = 0;
        }
        if(rand < 70)
        {
            randomMemberType = 0;
        }
        else
        {
            randomMemberType = 1;
        }

        int listCategory = 0;

        List<MemberData> targetMemberData = new List<MemberData>();
        switch (randomMemberType)
        {
            case 0:
                // Random.Range with int bounds excludes its maximum, so this gives 0 or 1, a coin
                // flip between the fielder list and the pitcher list.
                listCategory = Random.Range(0, 2);
                switch(listCategory)
                {
                    case 0: targetMemberData = SingletonMonoBehaviour<GameData>.Instance.FielderList; break;
                    case 1: targetMemberData = SingletonMonoBehaviour<GameData>.Instance.PitcherList; break;
                }
                break;
            case 1:
                // When the second sub list is empty, only the first sub list is used. That list is
                // known to be non-empty, because otherwise the roll would have been forced to 0.
                if (0 < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count)
                {
                    listCategory = Random.Range(0, 2);
                    switch (listCategory)
                    {
                        case 0: targetMemberData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List; break;
                        case 1: targetMemberData = SingletonMonoBehaviour<GameData>.Instance.SubMember2List; break;
                    }
                }
                else
                {
                    targetMemberData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                }
                break;
        }

        // The index is drawn from 0 to Count minus 1, so every member of the chosen list is
        // equally likely.
        int selectMemberIndex = Random.Range(0, targetMemberData.Count);
        return targetMemberData[selectMemberIndex];
    }

    /// <summary>
    /// スタッフのラック補正値を取得する。
    /// </summary>
    private float getStaffLuckCorrectValue()
    {
        float correct = 0;
        int luckPoint = 0;
        // Sums the luck terms of exactly two staff members: index 0 is the coach and index 1 is
        // the manager.
        for (int i = 0; i < 2; i++)
        {
            switch (i)
            {
                case 0:
                    // The coach and skill ids are 1-based, hence the minus 1 on each list index. A
                    // LuckPoint of 100 adds nothing to the total.
                    luckPoint = SingletonMonoBehaviour<DbData>.Instance.CoachSkillList[SingletonMonoBehaviour<DbData>.Instance.CoachList[SingletonMonoBehaviour<GameData>.Instance.Coach-1].SkillId-1].LuckPoint;
                    // Each staff member adds (LuckPoint minus 100) divided by 100. For example, a
                    // coach at 120 and a manager at 90 give 0.2 plus -0.1, which is 0.1.
                    correct += (luckPoint - 100f) / 100f;
                    break;
                case 1:
                    luckPoint = SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList[SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.Manager-1].SkillId-1].LuckPoint;
                    correct += (luckPoint - 100f) / 100f;
                    break;
            }
        }
        return correct;
    }

    /// <summary>
    /// 選択したメンバーの能力値を変動させる。
    /// </summary>
    /// <param name="targetMember">変動させるメンバーの能力値。</param>
    /// <returns>変動した内容を文字列にして返す。</returns>
    private List<string> updateStatus (MemberData targetMember)
    {
        List<string> allText = new List<string>();

        MemberParametersEntity memberParameter = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(targetMember.SerialId);
        memberPicturePath = SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).PicturePath;
        // 60 is the positive-event chance, in percent, for a member at 100 luck with neutral
        // staff.
        int fullOfLuckPoint = 60;
        // The chance is 60 times (member luck / 100 + staff term), cut to an int. For example,
        // luck 50 with a staff term of 0.1 gives 60 × 0.6 = 36, so rolls 0 to 35 are positive. A
        // result of 100 or more always gives a positive event, and 0 or less always gives a
        // negative one.
        int positiveEventPercentage = (int)(fullOfLuckPoint * ((float)memberParameter.LuckPoint / 100f + getStaffLuckCorrectValue()));

        RondomEventType rondomEventType;
        int rand = Random.Range(0, 100);
        if (rand < positiveEventPercentage)
        {
            rondomEventType = RondomEventType.positiveEvent;
        }
        else
        {
            rondomEventType = RondomEventType.negativeEvent;
        }
        
        List<RandomEventEntity> targetEventDatas = new List<RandomEventEntity>();
        switch (rondomEventType)
        {
            case RondomEventType.positiveEvent:
                foreach(RandomEventEntity rondomEventData in SingletonMonoBehaviour<DbData>.Instance.RandomEventList)
                {
                    if (rondomEventData.GroupId == 1)
                    {
                        targetEventDatas.Add(rondomEventData);
                    }
                }
                break;
            case RondomEventType.negativeEvent:
                foreach (RandomEventEntity rondomEventData in SingletonMonoBehaviour<DbData>.Instance.RandomEventList)
                {
                    if (rondomEventData.GroupId == 2)
                    {
                        targetEventDatas.Add(rondomEventData);
                    }
                }
                break;
        }

        RandomEventEntity selectEvent = new RandomEventEntity();
        // HappenPercentage values are weights out of 1000 within the chosen group. With weights
        // 300 and 500, a roll of 650 passes 300 and stops at 800, so it picks the second event. A
        // roll at or above the group total leaves the fresh empty entity in place.
        int randomEvent = Random.Range(0, 1000);
        int cumulativePercentage = 0;
        for (int i = 0; i < targetEventDatas.Count; i++)
        {
            cumulativePercentage += targetEventDatas[i].HappenPercentage;
            if (randomEvent < cumulativePercentage)
            {
                selectEvent = targetEventDatas[i];
                break;
            }
        }

        // With the debug flag set, the drawn event is replaced by the entry at
        // Debug_RandomEventId, a 1-based index into the full event list, whichever group it is in.
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_RandomEvent)
            selectEvent = SingletonMonoBehaviour<DbData>.Instance.RandomEventList[SingletonMonoBehaviour<GameData>.Instance.Debug_RandomEventId-1];

        // The placeholders {0}, {SchoolName} and {Area} become the member's name, the school name
        // and the prefecture name.
        string textWhole = selectEvent.Comment.
            Replace("{0}", SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name).
            Replace("{SchoolName}", SingletonMonoBehaviour<GameData>.Instance.SchoolName).
            Replace("{Area}", SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
        // A blank line in the comment marks a page break. Each part becomes its own entry in the
        // returned list.
        string[] textSeparate = textWhole.Split(new string[] { "\n\n" }, System.StringSplitOptions.None);
        foreach (string getText in textSeparate)
        {
            allText.Add(getText);
        }

        // RoundCount indexes RoundBonusList. Rounds past the end of the list use the last entry's
        // rate. For example, with 3 entries, round 5 uses entry 2.
        double bonusRare = (SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count) ? SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateEvent : SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count-1].BonusRateEvent;
        // The scaled points are truncated toward zero. For example, 15 points at a rate of 1.5
        // gives 22.
        int getPoint = (int)(selectEvent.Point * bonusRare);
        allText.Add(getPoint + "ポイント獲得。\r\n");
        SingletonMonoBehaviour<GameData>.Instance.Point += getPoint;

        // Training levels never go below 1 here, and they are capped at
        // ConstValue.NomalTrainingLevelMax.
        int minTrainingLevel = 1;

        // The six training types are matched to GameData.TrainingLevelList by index: 0 is batting,
        // then defense, running, study, long throw and pitching.
        for (int i = 0; i < ConstValue.TrainingTypeCount; i++)
        {
            int up = 0;
            switch (i)
            {
                case 0: up = selectEvent.TrainingKnock; break;
                case 1: up = selectEvent.TrainingDefense; break;
                case 2: up = selectEvent.TrainingRun; break;
                case 3: up = selectEvent.TrainingStudy; break;
                case 4: up = selectEvent.TrainingThrow; break;
                case 5: up = selectEvent.TrainingPitching; break;
            }

            // A change is applied only when it can move the level: a raise needs the level to be
            // below the max, and a drop needs it to be above 1. Otherwise no text is added.
            if(( 0 < up && SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] < ConstValue.NomalTrainingLevelMax) || (up < 0 && minTrainingLevel < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i]))
            {
                if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] + up < minTrainingLevel)
                {
                    // Clamps a drop so the level stops at 1. For example, level 2 with -3 becomes
                    // -1, which leaves the level at 1.
                    up = (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] - minTrainingLevel) * -1;
                }
                else if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] < ConstValue.NomalTrainingLevelMax && ConstValue.NomalTrainingLevelMax < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] + up)
                {
                    // Clamps a raise so the level stops at the max. The new level is always max
                    // minus the current level added back, so it lands on the max exactly.
                    up = ConstValue.NomalTrainingLevelMax - SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i];
                }
                switch (i)
                {
                    case 0: allText.Add("打撃練習レベルが"); break;
                    case 1: allText.Add("守備練習レベルが"); break;
                    case 2: allText.Add("走りこみ練習レベルが"); break;
                    case 3: allText.Add("座学練習レベルが"); break;
                    case 4: allText.Add("遠投練習レベルが"); break;
                    case 5: allText.Add("ピッチング練習レベルが"); break;
                }
                allText[allText.Count - 1] = allText[allText.Count - 1] + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i]+ "→" + (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i] + up);
                if (up < 0)
                {
                    allText[allText.Count - 1] = allText[allText.Count - 1] + "にダウン・・・" + "\r\n";
                }
                else
                {
                    allText[allText.Count - 1] = allText[allText.Count - 1] + "にアップ！" + "\r\n";
                }
                SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[i]+= up;
            }
        }

        // The same variable is reused as a floor of 0 for tickets. Tickets have no upper cap.
        minTrainingLevel = 0;

        for (int i = 0; i < 2; i++)
        {
            int up = 0;
            int ticketNum = 0;
            switch (i)
            {
                case 0: up = selectEvent.Ticket; ticketNum = SingletonMonoBehaviour<GameData>.Instance.Ticket; break;
                case 1: up = selectEvent.Ticket2; ticketNum = SingletonMonoBehaviour<GameData>.Instance.Ticket2; break;
            }

            // A gain is always applied. A loss applies only when some tickets are held, and it is
            // clamped so the count never goes below 0. For example, 2 tickets with -5 loses only
            // 2.
            if (( 0 < up) || (up < 0 && minTrainingLevel < ticketNum))
            {
                if (ticketNum + up < minTrainingLevel)
                {
                    up = (ticketNum - minTrainingLevel) * -1;
                }
                if (0 < up)
                {
                    switch (i)
                    {
                        case 0: allText.Add(up + "枚のちゅうせん券を獲得しました。\r\n"); break;
                        case 1: allText.Add(up + "枚の裏ちゅうせん券を獲得しました。\r\n"); break;
                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0: allText.Add((up * -1) + "枚のちゅうせん券を失いました・・・。\r\n"); break;
                        case 1: allText.Add((up * -1) + "枚の裏ちゅうせん券を失いました・・・。\r\n"); break;
                    }
                }

                switch (i)
                {
                    case 0: SingletonMonoBehaviour<GameData>.Instance.Ticket += up; break;
                    case 1: SingletonMonoBehaviour<GameData>.Instance.Ticket2 += up; break;
                }
            }
        }

        minTrainingLevel = 1;

        // The lottery level runs from 1 to the length of LotteryList. A raise needs room below
        // that top, and a drop needs the level to be above 1.
        if (( 0 < selectEvent.Lottery && SingletonMonoBehaviour<GameData>.Instance.LotteryLevel < SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count) || (selectEvent.Lottery < 0 && minTrainingLevel < SingletonMonoBehaviour<GameData>.Instance.LotteryLevel))
        {
            int up = selectEvent.Lottery;
            if (SingletonMonoBehaviour<GameData>.Instance.LotteryLevel + up < minTrainingLevel)
            {
                up = (SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - minTrainingLevel) * -1;
            }
            else if (SingletonMonoBehaviour<GameData>.Instance.LotteryLevel < SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count && SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count < SingletonMonoBehaviour<GameData>.Instance.LotteryLevel + up)
            {
                // Clamps a raise to the number of steps left before LotteryList.Count. For
                // example, level 3 of 5 with +4 becomes +2.
                up = SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count - SingletonMonoBehaviour<GameData>.Instance.LotteryLevel;
            }

            if (0 < up)
            {
                allText.Add("激アツレベルが" + up + "上がった。\r\n");
            }
            else
            {
                allText.Add("激アツレベルが" + Mathf.Abs(up) + "下がった。\r\n");
            }

            // The change goes into LotteryAdjustment, not directly into LotteryLevel, and
            // LotteryLevelCtyleCount is reset to 0 whenever an adjustment is made.
            SingletonMonoBehaviour<GameData>.Instance.LotteryAdjustment += up;
            SingletonMonoBehaviour<GameData>.Instance.LotteryLevelCtyleCount = 0;
        }
        
        // Members of the Wow type get the point, training, ticket and lottery effects, but none of
        // the stat changes below.
        if(targetMember.Rot == MemberData.MemberRotType.Wow)
        {
            //画像を指定するメンバーがリザーブ選手だったら能力は更新しない。
            return allText;
        }

        // Counts the stat-change lines across both stat loops. After every 8 lines, a new empty
        // page is started, so each page holds at most 8 of them.
        int add = 0;
        // Loops over the 13 basic stats, indexes 0 to 12 in StatusList. The loop counter is also
        // cast to StatusType when the limit is looked up, so the two orders must match.
        for (int i = 0; i < 13; i++)
        {
            double nowState = 0;
            double changeValue = 0;
            string statusName = string.Empty;
            MemberParametersEntity.StatusType memberStatusType;
            bool isNowLimit = false;
            switch (i)
            {
                case 0:
                    nowState = targetMember.StatusList[0];
                    changeValue = selectEvent.Meet;
                    statusName = "ミート";
                    memberStatusType = MemberParametersEntity.StatusType.Meet;
                    break;
                case 1:
                    nowState = targetMember.StatusList[1];
                    changeValue = selectEvent.Power;
                    statusName = "パワー";
                    memberStatusType = MemberParametersEntity.StatusType.Power;
                    break;
                case 2:
                    nowState = targetMember.StatusList[2];
                    changeValue = selectEvent.Run;
                    statusName = "走力";
                    memberStatusType = MemberParametersEntity.StatusType.Run;
                    break;
                case 3:
                    nowState = targetMember.StatusList[3];
                    changeValue = selectEvent.Throw;
                    statusName = "肩力";
                    memberStatusType = MemberParametersEntity.StatusType.Throw;
                    break;
                case 4:
                    nowState = targetMember.StatusList[4];
                    changeValue = selectEvent.Defensive;
                    statusName = "守備力";
                    memberStatusType = MemberParametersEntity.StatusType.Defense;
                    break;
                case 5:
                    nowState = targetMember.StatusList[5];
                    changeValue = selectEvent.Speed;
                    statusName = "球速";
                    memberStatusType = MemberParametersEntity.StatusType.Speed;
                    break;
                case 6:
                    nowState = targetMember.StatusList[6];
                    changeValue = selectEvent.Control;
                    statusName = "コントロール";
                    memberStatusType = MemberParametersEntity.StatusType.Control;
                    break;
                case 7:
                    nowState = targetMember.StatusList[7];
                    changeValue = selectEvent.Stamina;
                    statusName = "スタミナ";
                    memberStatusType = MemberParametersEntity.StatusType.Stamina;
                    break;
                case 8:
                    nowState = targetMember.StatusList[8];
                    changeValue = selectEvent.Slider;
                    statusName = "スライダー";
                    memberStatusType = MemberParametersEntity.StatusType.Slider;
                    break;
                case 9:
                    nowState = targetMember.StatusList[9];
                    changeValue = selectEvent.Curve;
                    statusName = "カーブ";
                    memberStatusType = MemberParametersEntity.StatusType.Curve;
                    break;
                case 10:
                    nowState = targetMember.StatusList[10];
                    changeValue = selectEvent.Fork;
                    statusName = "フォーク";
                    memberStatusType = MemberParametersEntity.StatusType.Fork;
                    break;
                case 11:
                    nowState = targetMember.StatusList[11];
                    changeValue = selectEvent.Sinker;
                    statusName = "シンカー";
                    memberStatusType = MemberParametersEntity.StatusType.Sinker;
                    break;
                default:
                    nowState = targetMember.StatusList[12];
                    changeValue = selectEvent.Shoot;
                    statusName = "シュート";
                    memberStatusType = MemberParametersEntity.StatusType.Shoot;
                    break;
            }

            double limitStatus = 0;

            if (changeValue != 0)
            {
                if (0 < changeValue)
                {
                    // The second argument 1 asks for the upper limit of this stat. A stat already
                    // at or above it is skipped, with no text and no change.
                    limitStatus = targetMember.GetLimitStatusValue((MemberParametersEntity.StatusType)i, 1);
                    if (limitStatus <= nowState)
                    {
                        continue;
                    }
                    else if (System.Math.Round((nowState + changeValue),1) < limitStatus)
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        // Each line is appended to the last list entry, which may be the lottery
                        // line or a training line. Blue rich-text color marks a gain.
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + changeValue + "上がった。</color>\r\n";
                        add++;
                    }
                    else
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        // The gain is cut to the room left. For example, a stat at 48.5 with +3
                        // and a limit of 50 shows and applies +1.5, and isNowLimit records that
                        // the limit was reached.
                        double rest = System.Math.Round(limitStatus - nowState,1);
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", rest) + "上がった。</color>\r\n";
                        changeValue = rest;
                        isNowLimit = true;
                        add++;
                    }
                }
                else
                {
                    // The second argument 0 asks for the lower limit. A stat already at or below
                    // it is skipped.
                    limitStatus = targetMember.GetLimitStatusValue((MemberParametersEntity.StatusType)i, 0);
                    if (nowState <= limitStatus)
                    {
                        continue;
                    }
                    else if (limitStatus <= System.Math.Round((nowState + changeValue), 1))
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#FF0000>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + System.Math.Abs(changeValue) + "下がった。</color>\r\n";
                        add++;
                    }
                    else
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        // The loss is cut so the stat stops at the lower limit. For example, 3.2
                        // with -5 and a floor of 1 applies -2.2. Red rich-text color marks a loss.
                        double rest = System.Math.Round(nowState - limitStatus,1);
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#FF0000>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", rest) + "下がった。</color>\r\n";
                        changeValue = rest * -1;
                        add++;
                    }
                }
                // The new value is rounded to one decimal. KeepUpperLimit then applies any further
                // limit the member type enforces.
                targetMember.StatusList[(int)memberStatusType] = System.Math.Round(targetMember.StatusList[(int)memberStatusType] + changeValue, 1);
                targetMember.KeepUpperLimit(memberStatusType);
                // Only members who were capped by a positive change and can limit-break are
                // recorded. The serial id list and the status type list are appended together so
                // their entries line up.
                if (isNowLimit && targetMember.IsCanLimitBreak(memberStatusType))
                {
                    SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList.Add(memberParameter.SerialId);
                    SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList.Add(memberStatusType);
                }
            }
        }

        // Loops over the three batting-order fit stats at StatusList indexes 20 to 22. These use
        // fixed bounds of 0 and 100 instead of per-member limits, and they are never recorded for
        // limit-break.
        for (int i = 0; i < 3; i++)
        {
            double nowState = 0;
            double changeValue = 0;
            string statusName = string.Empty;
            MemberParametersEntity.StatusType memberStatusType;
            switch (i)
            {
                case 0:
                    nowState = targetMember.StatusList[20];
                    changeValue = selectEvent.TopGroup;
                    statusName = "上位打線適性";
                    memberStatusType = MemberParametersEntity.StatusType.TopGroup;
                    break;
                case 1:
                    nowState = targetMember.StatusList[21];
                    changeValue = selectEvent.MiddleGroup;
                    statusName = "クリーンナップ適性";
                    memberStatusType = MemberParametersEntity.StatusType.MiddleGroup;
                    break;
                default:
                    nowState = targetMember.StatusList[22];
                    changeValue = selectEvent.LastGroup;
                    statusName = "下位打線適性";
                    memberStatusType = MemberParametersEntity.StatusType.LastGroup;
                    break;
            }

            if (changeValue != 0)
            {
                if (0 < changeValue)
                {
                    int limitStatus = 100;
                    if (100 <= nowState)
                    {
                        // A fit stat already at 100 is skipped. A raise that would pass 100 is cut
                        // to 100 minus the current value. For example, 97 with +5 becomes +3.
                        continue;
                    }
                    else if (System.Math.Round((nowState + changeValue), 1) < limitStatus)
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + changeValue + "上がった。</color>\r\n";
                        add++;
                    }
                    else
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        double rest = System.Math.Round(limitStatus - nowState, 1);
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", rest) + "上がった。</color>\r\n";
                        changeValue = rest;
                        add++;
                    }
                }
                else
                {
                    int limitStatus = 0;
                    if (nowState <= 0)
                    {
                        continue;
                    }
                    else if (0 <= System.Math.Round((nowState + changeValue), 1))
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#FF0000>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + System.Math.Abs(changeValue) + "下がった。</color>\r\n";
                        add++;
                    }
                    else
                    {
                        if (add != 0 && add % 8 == 0)
                        {
                            allText.Add("");
                        }
                        double rest = System.Math.Round(nowState - limitStatus, 1);
                        allText[allText.Count - 1] = allText[allText.Count - 1] + "<color=#FF0000>" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameter.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", rest) + "下がった。</color>\r\n";
                        changeValue = rest * -1;
                        add++;
                    }
                }
                // The fit-stat values are rounded to one decimal and passed through
                // KeepUpperLimit, just like the basic stats.
                targetMember.StatusList[(int)memberStatusType] = System.Math.Round(targetMember.StatusList[(int)memberStatusType] + changeValue, 1);
                targetMember.KeepUpperLimit(memberStatusType);
            }
        }
        // The list holds the event text pages, then the points line, any training, ticket and
        // lottery lines, and the stat-change pages, in that order.
        return allText;
    }

    /// <summary>
    /// 指定したメンバーの画像のパスを取得する。
    /// </summary>
    public string GetMemeberPicturePath ()
    {
        // Holds the path set by the latest updateStatus call. It stays null until RandomEventStart
        // has run once.
        return memberPicturePath;
    }
}
