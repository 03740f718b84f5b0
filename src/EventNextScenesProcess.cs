/*
 * Decides and loads the scene that follows an event, using GameData's Turn and flags. A pending
 * draft is checked first. The two year-start turns run in two passes: the first pass promotes
 * members, adds April members and sets IsScoutEvent, and the next pass clears it and continues to
 * the general path. The third-year leave turns and the draft turn have fixed exits. The general
 * path goes to S12_Match when EventController flagged an opponent event; otherwise it advances the
 * turn and loads S6_Event again if the new turn has transfer-student events (Condition 4). Every
 * path assigns a scene name, and GameData is saved before the scene change.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventNextScenesProcess : MonoBehaviour
{
    /// <summary>
    /// Set only when transfer-student events are queued for a new turn that is a year-start turn;
    /// when true it forces IsContinueScene off below.
    /// </summary>
    private bool isScoutEvent;

    public void NextScenesProcess()
    {
        string nextScenesName = string.Empty;

        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;

        // Turn is overwritten with DraftTurn whatever its value was before.
        if (SingletonMonoBehaviour<GameData>.Instance.IsGotoDraftScene) // 転校生イベントからのドラフト
        {
            nextScenesName = "S14_Draft";
            SingletonMonoBehaviour<GameData>.Instance.Turn = ConstValue.DraftTurn;
        }
        else
        {
            bool isSceneDecided = false;

            switch (SingletonMonoBehaviour<GameData>.Instance.Turn)
            {
                case ConstValue.SecondYearStartTurn:
                case ConstValue.ThirdYearStartTurn:
                    // 淡島 & 三村 & 春川加入時のみ、合同練習のイベント終了時はドラフトを挟む
                    if (SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent) // イベント終了時
                    {
                        // Second pass: clearing the flag leaves isSceneDecided false, so this call
                        // goes on to the general path below.
                        SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = false;
                    }
                    else // 合同練習のイベント完了時
                    {
                        GameDataUpdate.PromotionMembers(); // 新入生加入前に学年繰り上げを行う
                        GameDataUpdate.AddAprilMembers();
                        // Marks the first pass as done, so the next event-end call at this turn
                        // takes the branch above.
                        SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = true;

                        // 卒業部員 または 退部部員の処理
                        if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
                        {
                            nextScenesName = "S15_DeleteMember";
                        }
                        else
                        {
                            nextScenesName = "S4_Main";
                        }
                        isSceneDecided = true;
                    }
                    break;
                case ConstValue.Leave3GradeMembersTurn1:
                case ConstValue.Leave3GradeMembersTurn2:
                    // The turn advances only after the third-grade members are removed, and
                    // isSceneDecided skips the general path so the turn is not advanced a second
                    // time.
                    GameDataUpdate.LeaveGrade3Members();
                    GameDataUpdate.NextTurnWithLogic();

                    if (SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent)
                    {
                        nextScenesName = "S28_ManagerReward";
                    }
                    else
                    {
                        nextScenesName = "S4_Main";
                    }
                    isSceneDecided = true;
                    break;
                case ConstValue.DraftTurn:
                    nextScenesName = "S14_Draft";
                    isSceneDecided = true;
                    break;
            }

            if (!isSceneDecided)
            {
                // The turn is not advanced on this route.
                if (SingletonMonoBehaviour<GameData>.Instance.IsMoveMatchScene)
                {
                    nextScenesName = "S12_Match";
                }
                else
                {
                    GameDataUpdate.NextTurnWithLogic();

                    // 対象ターンかつ転校生にイベントがあるか
                    List<EventEntity> transferringEventList = new List<EventEntity>();
                    // Turn has already been advanced by NextTurnWithLogic, so the transfer events
                    // belong to the upcoming turn.
                    if (SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn))
                    {
                        foreach (var item in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn])
                        {
                            if (item.Condition == 4) // 転校生
                            {
                                transferringEventList.Add(item);
                            }
                        }
                    }

                    if (0 < transferringEventList.Count)
                    {
                        // Replaces EventList so the reloaded S6_Event shows only these transfer
                        // events.
                        SingletonMonoBehaviour<GameData>.Instance.EventList = transferringEventList;
                        nextScenesName = "S6_Event";

                        // 次ターンが合同練習かを判定
                        switch (SingletonMonoBehaviour<GameData>.Instance.Turn)
                        {
                            case ConstValue.SecondYearStartTurn:
                            case ConstValue.ThirdYearStartTurn:
                                isScoutEvent = true;
                                break;
                            default:
                                isScoutEvent = false;
                                break;
                        }
                    }
                    else
                    {
                        if (SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent)
                        {
                            nextScenesName = "S28_ManagerReward";
                        }
                        else
                        {
                            nextScenesName = "S4_Main";
                        }
                    }
                }
            }
        }

        if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene || isScoutEvent)
        {
            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
        }

        SingletonMonoBehaviour<GameData>.Instance.Save();
        SceneUtil.SceneChange(nextScenesName, SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
    }
}
