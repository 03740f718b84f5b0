/*
 * Picks where to go after a training turn. It first rolls whether the manager reward scene is
 * offered. It then gathers this turn's events from DbData.EventDict: Condition 0 always, Condition
 * 1 when the match result recorded for the item's JudgeTurn is true, and Condition 5 when it is
 * false or no match was recorded. Gathered events are stored in GameData.EventList and open
 * S6_Event or S12_Match depending on the first event's opponent. With none, a 1–100 roll sends 20
 * in 100 cases to the next turn (or a transfer-student event there) and the rest to a random event
 * in S6_Event.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainingNextScenesProcess : MonoBehaviour
{
    public void NextScenesProcess()
    {
        List<EventEntity> eventList = new List<EventEntity>();

        // Every branch assigns ManagerRewardEvent, so a value from an earlier turn never remains;
        // the reward is offered only while AdManager reports a movie ready.
        if (AdManager.IsPreparedMovie)
        {
            // Range(0, 100) yields 0–99, so num < 8 gives an 8 in 100 chance, and only while Turn
            // is below 147.
            int num = UnityEngine.Random.Range(0, 100);
            if (num < 8 && SingletonMonoBehaviour<GameData>.Instance.Turn < 147)
            {
                SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent = true;
            }
            else
            {
                SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent = false;
            }
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent = false;
        }

        // Incremented once per call, before any branch is chosen.
        SingletonMonoBehaviour<GameData>.Instance.LotteryLevelCtyleCount++;

        if (SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn))
        {
            // 対象ターンかつCONDITIONが 0 の場合
            foreach (var item in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn])
            {
                if (item.Condition == 0)
                {
                    eventList.Add(item);
                }
            }

            // 対象ターンかつ勝利数・引き分け数に合致する場合
            foreach (var item in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn])
            {
                // Items without JudgeTurn are skipped; Condition 0 items never match 1 or 5, so no
                // item is added to the list twice.
                if (item.JudgeTurn != null)
                {
                    if (CheckMatchResult(item.JudgeTurn.Value))
                    {
                        if (item.Condition == 1)
                        {
                            eventList.Add(item);
                        }
                    }
                    else
                    {
                        if (item.Condition == 5)
                        {
                            eventList.Add(item);
                        }
                    }
                }
            }
        }

        if (0 < eventList.Count)
        {
            switch (SingletonMonoBehaviour<GameData>.Instance.Turn)
            {
                case ConstValue.SecondYearStartTurn:
                case ConstValue.ThirdYearStartTurn:
                    if (SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent)
                    {
                        SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = false;
                    }
                    break;
            }

            SingletonMonoBehaviour<GameData>.Instance.EventList = eventList;

            // Only the first event decides the route. With no opponent the whole list goes to
            // S6_Event, where any later event with an opponent sets IsMoveMatchScene. Otherwise
            // the list goes straight to S12_Match.
            if (eventList[0].EnemyTeamId == 0)
            {
                // 合同練習イベントの場合
                if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene)
                {
                    SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                }
                SingletonMonoBehaviour<GameData>.Instance.Save();
                SceneUtil.SceneChange("S6_Event", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
            }
            else
            {
                if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene)
                {
                    SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                }
                SingletonMonoBehaviour<GameData>.Instance.Save();
                SceneUtil.SceneChange("S12_Match", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
            }
        }
        else
        {
            int num = UnityEngine.Random.Range(1, 101);
            // num is 1–100, so values 81–100 (20 in 100) advance the turn here and values 1–80
            // start a random event.
            if (80 < num)
            {
                switch (SingletonMonoBehaviour<GameData>.Instance.Turn)
                {
                    case ConstValue.SecondYearStartTurn:
                    case ConstValue.ThirdYearStartTurn:
                        if (SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = false;
                        }
                        break;
                }

                // The turn advances before the transfer check, so the lookup below uses the new
                // turn, the same order EventNextScenesProcess follows.
                GameDataUpdate.NextTurnWithLogic();
                // 対象ターンかつ転校生にイベントがあるか
                List<EventEntity> transferringEventList = new List<EventEntity>();
                if (SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn))
                {
                    foreach (var item in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn])
                    {
                        // 転校生
                        if (item.Condition == 4)
                        {
                            transferringEventList.Add(item);
                        }
                    }
                }

                if (0 < transferringEventList.Count)
                {
                    SingletonMonoBehaviour<GameData>.Instance.EventList = transferringEventList;
                    SceneUtil.SceneChange("S6_Event", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
                }
                else
                {
                    // Both branches save and then choose between S28_ManagerReward and S4_Main;
                    // this one clears IsContinueScene first.
                    if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene)
                    {
                        SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        // 監督チャンス
                        if (SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent)
                        {
                            SceneUtil.SceneChange("S28_ManagerReward", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
                        }
                        else
                        {
                            SceneUtil.SceneChange("S4_Main", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
                        }
                    }
                    else
                    {
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        // 監督チャンス
                        if (SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent)
                        {
                            SceneUtil.SceneChange("S28_ManagerReward", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
                        }
                        else
                        {
                            SceneUtil.SceneChange("S4_Main", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
                        }
                    }
                }
            }
            else
            {
                // ランダムイベント
                SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent = true;
                // EventController reads IsRandomEvent in Start to build the random event, and
                // clears it when the player taps past the texts.
                if (SingletonMonoBehaviour<GameData>.Instance.IsContinueScene)
                {
                    SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = false;
                }
                SingletonMonoBehaviour<GameData>.Instance.Save();
                SceneUtil.SceneChange("S6_Event", SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
            }
        }
    }

    /// <summary>
    /// MatchTurnList and MatchResultList are read as parallel lists. With MatchTurnList [10, 20]
    /// and MatchResultList [false, true], judgeTurn 20 finds index 1 and returns true, while
    /// judgeTurn 15 is absent and returns false. If a turn appears twice, IndexOf uses its first
    /// position.
    /// </summary>
    private bool CheckMatchResult(int judgeTurn)
    {
        // 勝利数or引き分け数判定
        if (SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.Contains(judgeTurn))
        {
            return SingletonMonoBehaviour<GameData>.Instance.MatchResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.IndexOf(judgeTurn)];
        }

        return false;
    }
}
