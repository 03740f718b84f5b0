/*
 * Runs the ending screen of a play round and turns the round's result into rewards that carry into
 * the next round. Start records the ending scene and turn, unlocks titles from the final team
 * power, then setData scores the round, maps the score to a grade, and fills the ending dialogue.
 * After the dialogue, Update opens the SNS panel; share buttons add extra points and tickets, and
 * closing the panel (or sharing to all three networks) may show a one-time offer panel. Progress
 * is driven by the flags setFlg, snsSetFlg, snsClickFlg and isClickOffer, set in that order. Only
 * when all are set does a final click write the rewards to GameData, reset the round data, save,
 * and return to the title scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the pending rewards in instance fields until Update commits them, so share and offer
/// bonuses can still be added after setData has scaled the base reward.
/// </summary>
public class EndingController : MonoBehaviour
{
    /// <summary>
    /// SNS
    /// </summary>
    public GameObject Sns;

    /// <summary>
    /// 報酬オファー
    /// </summary>
    public GameObject Offer;

    /// <summary>
    /// SNS獲得ポイントパネル
    /// </summary>
    public GameObject GetSharePointPanel;

    /// <summary>
    /// SNSコメントテキスト
    /// </summary>
    public Text SnsCommentText;

    /// <summary>
    /// 報酬オファーImage
    /// </summary>
    public Image OfferImage;

    /// <summary>
    /// FacebookButton
    /// </summary>
    public Button FacebookButton;

    /// <summary>
    /// TwitterButton
    /// </summary>
    public Button TwitterButton;

    /// <summary>
    /// LineButton
    /// </summary>
    public Button LineButton;

    /// <summary>
    /// 報酬ポイント
    /// </summary>
    private int bonusPoint;

    /// <summary>
    /// 報酬宝くじチケット
    /// </summary>
    private int bonusLotteryTickets;

    /// <summary>
    /// 報酬練習レベル対象インデックス
    /// </summary>
    private int bonusTrainingLevelIndex;

    /// <summary>
    /// 報酬練習レベル名
    /// </summary>
    private string bonusTrainingLevelName;

    /// <summary>
    /// 報酬練習レベル上昇値
    /// </summary>
    private int bonusTrainingLevel;

    /// <summary>
    /// 獲得評価値列挙型
    /// </summary>
    private enum Evaluation
    {
        /// <summary>
        /// Ordered from best to worst; checkEvaluation maps score ranges onto these, and two
        /// switches in this class give each one its point, ticket and training-level reward.
        /// </summary>
        S,
        A,
        B,
        C,
        D,
        E,
        F,
        G,
    }

    /// <summary>
    /// 最終スコアに実績が加算される実績項目ID
    /// </summary>
    public enum LastScoreAchievementType
    {
        /// <summary>
        /// The numeric value of each member is used as an index into
        /// GameData.LastScoreAchievementList, so reordering members changes which stored count
        /// meets which coefficient in calculateLastScore.
        /// </summary>
        MatchWin10PointAhead,           //  試合で10点以上の点差をつけて勝利
        MatchWinRegionalTournament,     //  試合で地区大会を優勝
        MatchWinMainTournament,         //  試合で本大会を優勝
        MatchVictorySpringMainTournament,           //  春の甲子園優勝
        MatchVictorySummerMainTournament,           //  夏の甲子園優勝
        GetStarMember,                  //  スタメン奪取
        Draft1,                         //  ドラフト指名（1位）
        Draft2or3,                      //  ドラフト指名（2位または3位）
        LastTeamPowerSorA,               //  最終チーム力がS or A
        LastTeamPowerB,                  //  最終チーム力がB
        TestMatch,                      //  練習試合をした時
    }

    /// <summary>
    /// オファー獲得実績列挙型
    /// </summary>
    private enum OfferType
    {
        /// <summary>
        /// Records which one-time offer checkFirstAchievement chose, so OnClick_OfferButton knows
        /// which reward to add and setAchievementData knows which message to show.
        /// </summary>
        FirstEnding,            //  初エンディング
        FirstEvaluationA,           //  初評価A以上
    }

    // Use this for initialization
    private void Start()
    {

        //エンディング画面になったら現在表示しているシーンのIDを反映する
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)ConstValue.SceneId.Ending;
        // setData loads the ending dialogue by GameData.Turn, so Turn has to be set to the ending
        // turn before setData runs.
        SingletonMonoBehaviour<GameData>.Instance.Turn = ConstValue.EndingTurn;
        // Saving here stores the ending scene and turn before any reward work has happened.
        SingletonMonoBehaviour<GameData>.Instance.Save();

        /*
		 * エンディングで前回自分チーム力がMAXを超えているかチェックする。
		 * 超えていたら称号解禁。
		 */

        checkTeamPowerTitleUnlock();

        // Runs after the title check and sets setFlg at its end, which is what lets Update start
        // reacting to clicks.
        setData();

        //インタースティシャル広告再生
        AdManager.ShowInterAd(0);
    }

    /// <summary>
    /// ゲームセンタースコア送信
    /// </summary>
    /// <param name="lastScore"></param>
    private void setGameCenterScore(int lastScore)
    {
        // The score is sent only while the Google Play Games login has succeeded; no success or
        // failure callback is given.
        if(SingletonMonoBehaviour<GameData>.Instance.IsGooglePlayGamesLoginSuccess)
        {
            SocialUtil.SendScore("YOUR_LEADERBOARD_ID", lastScore, null, null);
        }
    }

    /// <summary> sns共有したか </summary>
    private void checkSnsShere()
    {
        // Turns off buttons for networks already shared from saved data, so a single save cannot
        // earn the same share reward twice.
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook)
        {
            FacebookButton.GetComponent<Button>().interactable = false;
        }
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter)
        {
            TwitterButton.GetComponent<Button>().interactable = false;
        }
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine)
        {
            LineButton.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary> 押下判定 </summary>
    [SerializeField]
    private TextController textController;
    /// <summary>
    /// Set at the end of setData; until then Update ignores all input.
    /// </summary>
    private bool setFlg;

    /// <summary>
    /// Kept so checkFirstAchievement can grade the same score later without calculating it again.
    /// </summary>
    private int lastScore;
    /// <summary>
    /// snsSetFlg makes the SNS panel open only once; snsClickFlg is set when that panel is closed.
    /// </summary>
    private bool snsSetFlg;
    private bool snsClickFlg;
    private bool clickFlg;
    /// <summary>
    /// True once the offer step is over, whether the offer was accepted, closed, or never shown.
    /// </summary>
    private bool isClickOffer;
    private OfferType offerType;

    // Update is called once per frame
    private void Update()
    {
        // Every click is ignored until setData has run and the text controller has shown all the
        // dialogue lines.
        if (setFlg && Input.GetMouseButtonDown(0) && textController.IsCompleteDisplayAllTexts)
        {

            // The first qualifying click only starts the delayed SNS panel; this check cannot pass
            // in the same frame because snsClickFlg is still false.
            if (!snsSetFlg)
            {
                snsSetFlg = true;
                StartCoroutine(this.dispSNS());
            }

            // Reached only after the SNS panel is closed and the offer step is finished; clickFlg
            // then makes the commit run once.
            if (snsClickFlg && isClickOffer && Input.GetMouseButtonDown(0))
            {
                if (!this.clickFlg)
                {
                    this.clickFlg = true;

                    //HoldGameData
                    if (!SingletonMonoBehaviour<GameData>.Instance.IsGetLastBonus)
                    {
                        // Point is assigned rather than added: the next round starts with this
                        // round's scaled bonus plus shares plus GameData.SnsBonusPoint.
                        SingletonMonoBehaviour<GameData>.Instance.Point = this.bonusPoint + SingletonMonoBehaviour<GameData>.Instance.SnsBonusPoint;
                        SingletonMonoBehaviour<GameData>.Instance.Ticket += this.bonusLotteryTickets;
                        // Ticket2 gets exactly one per ending, whatever the grade.
                        SingletonMonoBehaviour<GameData>.Instance.Ticket2 += 1;

                        // Max stamina is raised to the next round's MaxFreshness entry only if
                        // that entry exists; past the end of the list, max stamina stays as it is.
                        if (SingletonMonoBehaviour<GameData>.Instance.RoundCount + 1 < SingletonMonoBehaviour<DbData>.Instance.MaxFreshnessList.Count)
                        {
                            SingletonMonoBehaviour<StaminaController>.Instance.SetMaxStamina(SingletonMonoBehaviour<DbData>.Instance.MaxFreshnessList[SingletonMonoBehaviour<GameData>.Instance.RoundCount + 1].MaxFreshness);
                        }

                        SingletonMonoBehaviour<StaminaController>.Instance.AddStamina(ConstValue.AddStamina_Ending);
                        SingletonMonoBehaviour<GameData>.Instance.RoundCount += 1;
                        // Set together with the grants, so a later pass through this scene on the
                        // same save skips them while still resetting and leaving.
                        SingletonMonoBehaviour<GameData>.Instance.IsGetLastBonus = true;

                        // With a grade of G the level is 0 and BonusTrainingLevelUpPointList is
                        // not touched.
                        if (this.bonusTrainingLevel != 0)
                        {
                            // Builds a list with one slot per training type, all zero except the
                            // chosen index; e.g. index 2, level 5 and six types give
                            // [0,0,5,0,0,0].
                            SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList = new List<int>();
                            for (int ii = 0; ii < ConstValue.TrainingTypeCount; ii++)
                            {
                                if (ii == this.bonusTrainingLevelIndex)
                                {
                                    SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList.Add(this.bonusTrainingLevel);
                                } else {
                                    SingletonMonoBehaviour<GameData>.Instance.BonusTrainingLevelUpPointList.Add(0);
                                }
                            }
                        }
                    }
                    // Runs whether or not the bonus was granted just now, so the round is always
                    // reset before leaving the ending.
                    GameDataUpdate.ResetRoundData(GameDataUpdate.TakeOverType.Ending);

                    //ランダムで新たに構成されたデータを取っておく。
                    SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
                    // Saving after the reset keeps the newly built round data, which the existing
                    // comment refers to.
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                    // Changes to the title scene with a one-second black fade.
                    SceneUtil.SceneChange("S1_Title", 1f, Color.black);
                }
            }
        }
    }

    /// <summary>
    ///  チーム力が900以上達成でSSR報酬人物解禁
    ///     800以上達成でR報酬人物解禁
    ///     700以上達成でドラフト報酬人物解禁
    /// </summary>
    private void checkTeamPowerTitleUnlock()
    {
        // Uses the same team power calculation as setLastScoreAchievementList, but only this
        // method applies the debug override.
        double teamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_LastTeamPower)
        {
            teamPower = SingletonMonoBehaviour<GameData>.Instance.Debug_LastTeamPowerNum;
        }

        // Unlocks are cumulative: S sets titles 3, 4 and 5, A sets 3 and 4, B sets 3, and lower
        // values set none. Titles are never cleared here.
        if (teamPower >= ConstValue.TeamPowerS)
        {
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[5])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[5] = true;
            }
        } else if (teamPower >= ConstValue.TeamPowerA)
        {
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[4] = true;
            }
        }
        else if (teamPower >= ConstValue.TeamPowerB)
        { 
            if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3])
            {
                SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[3] = true;
            }
        }
        // Saves even when nothing changed.
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// GameDataセット
    /// </summary>
    private void setData()
    {
        //最終スコアに影響を与える実績チェック
        setLastScoreAchievementList();

        // calculateLastScore reads the achievement list, so setLastScoreAchievementList must run
        // first to add the final team power achievement.
        lastScore = calculateLastScore();
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_LastScore)
        {
            // The debug value replaces the computed score before grading, before sending, and
            // before the offer check.
            lastScore = SingletonMonoBehaviour<GameData>.Instance.Debug_LastScoreNum;
        }

        string eva = string.Empty;

        //スコアをグーグルゲームセンタースコアに送信
        if (SingletonMonoBehaviour<GameData>.Instance.IsSetGameCenterScore == false)
        {
            // IsSetGameCenterScore is set even when the login check inside setGameCenterScore
            // skipped the send, so a later login on the same ending does not send again.
            setGameCenterScore(this.lastScore);
            SingletonMonoBehaviour<GameData>.Instance.IsSetGameCenterScore = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
        }

        //  スコア評価
        Evaluation evaluation = checkEvaluation(lastScore);
        // Base rewards by grade; e.g. a score of 10000 is B (at least 9000, under 11000), giving
        // 2000 points and 10 tickets before the round multiplier.
        switch (evaluation)
        {
            case Evaluation.S:
                eva = "S";
                bonusPoint = 10000;
                bonusLotteryTickets = 20;
                break;

            case Evaluation.A:
                eva = "A";
                bonusPoint = 4000;
                bonusLotteryTickets = 12;
                break;

            case Evaluation.B:
                eva = "B";
                bonusPoint = 2000;
                bonusLotteryTickets = 10;
                break;

            case Evaluation.C:
                eva = "C";
                bonusPoint = 1000;
                bonusLotteryTickets = 8;
                break;

            case Evaluation.D:
                eva = "D";
                bonusPoint = 500;
                bonusLotteryTickets = 6;
                break;

            case Evaluation.E:
                eva = "E";
                bonusPoint = 300;
                bonusLotteryTickets = 4;
                break;

            case Evaluation.F:
                eva = "F";
                bonusPoint = 100;
                bonusLotteryTickets = 2;
                break;

            case Evaluation.G:
                eva = "G";
                bonusPoint = 20;
                bonusLotteryTickets = 1;
                break;
        }
        // Picks the training-level bonus and, when it is nonzero, a random training type for it.
        setBonusTrainingLevel(evaluation);

        // Past the end of RoundBonusList the last entry is reused; that fallback reads index Count
        // - 1, so the list needs at least one entry.
        double roundBonusRate = SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count ? SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateEnding : SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count - 1].BonusRateEnding;
        // Only the grade's base points are scaled and truncated; e.g. 2000 × 1.5 = 3000. Tickets,
        // and share and offer bonuses added later, are not scaled.
        this.bonusPoint = (int)(this.bonusPoint * roundBonusRate);

        //表示させるセリフを取ってくる
        List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

        // With no events, no scenarios are set, and setFlg is still set below.
        if (0 < eventList.Count)
        {
            List<string> scenarios = new List<string>();
            List<string> pictureList = new List<string>();
            int count = 0;
            foreach (EventEntity eventEntity in eventList)
            {
                // Events linked to an enemy team are skipped, but they still advance count, so the
                // last-entry check below always refers to the list's last item.
                if (eventEntity.EnemyTeamId != null && eventEntity.EnemyTeamId != 0)
                {
                    count++;
                    continue;
                }

                // Placeholders {0} to {5} are filled with the score, grade letter, scaled points,
                // tickets, training name and training increase.
                string scenario = eventEntity.Message;

                //リザルトトークのNULL対応
                scenario = scenario.Replace("{0}", lastScore.ToString());
                scenario = scenario.Replace("{1}", eva);
                scenario = scenario.Replace("{2}", this.bonusPoint.ToString());
                scenario = scenario.Replace("{3}", this.bonusLotteryTickets.ToString());
                if (this.bonusTrainingLevel != 0)
                {
                    scenario = scenario.Replace("{4}", this.bonusTrainingLevelName);
                    scenario = scenario.Replace("{5}", this.bonusTrainingLevel.ToString());

                } else {
                    // Without a training bonus, the whole training phrase is removed together with
                    // its two placeholders, so the event text has to match that literal exactly.
                    scenario = scenario.Replace("、{4}の練習レベル+{5}", string.Empty);
                }

                // Every event except the last is shown; the last is shown only when
                // MaxFreshnessList has an entry for a next round.
                if (count < eventList.Count - 1)
                {
                    scenarios.Add(scenario);
                    pictureList.Add(eventEntity.PictureId);
                }else if (SingletonMonoBehaviour<GameData>.Instance.RoundCount + 1 < SingletonMonoBehaviour<DbData>.Instance.MaxFreshnessList.Count)
                {
                    scenarios.Add(scenario);
                    pictureList.Add(eventEntity.PictureId);
                }
                count++;
            }
            // The controller is fetched from this GameObject, replacing whatever was assigned in
            // the serialized field.
            textController = gameObject.GetComponent<TextController>();
            textController.SetPicturePathList(pictureList);
            textController.SetScenarios(scenarios);
        }

        // Opens Update to clicks; it is set only after all reward values and dialogue are ready.
        setFlg = true;
    }

    /// <summary>
    /// スコア達成状況に応じて評価値を与える。
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    private Evaluation checkEvaluation(double score)
    {
        // Thresholds include the lower bound and are checked from highest to lowest, so 11000
        // gives A, 10999 gives B, and anything under 2000 gives G.
        if (score >= 15000)
        {
            return Evaluation.S;
        }
        if (score >= 11000)
        {
            return Evaluation.A;
        }
        if (score >= 9000)
        {
            return Evaluation.B;
        }
        if (score >= 6000)
        {
            return Evaluation.C;
        }
        if (score >= 4000)
        {
            return Evaluation.D;
        }
        if (score >= 3000)
        {
            return Evaluation.E;
        }
        if (score >= 2000)
        {
            return Evaluation.F;
        }

        return Evaluation.G;
    }

    /// <summary>
    /// 練習レベルの報酬設定/
    /// 対象種類をランダムで決める
    /// </summary>
    private void setBonusTrainingLevel(Evaluation eva)
    {

        // The training-level increase goes down by one per grade, from 7 for S to 1 for F; G falls
        // to the default, 0.
        switch (eva)
        {
            case Evaluation.S:
                this.bonusTrainingLevel = 7; 
                break;

            case Evaluation.A:
                this.bonusTrainingLevel = 6;
                break;

            case Evaluation.B:
                this.bonusTrainingLevel = 5;
                break;

            case Evaluation.C:
                this.bonusTrainingLevel = 4;
                break;

            case Evaluation.D:
                this.bonusTrainingLevel = 3;
                break;

            case Evaluation.E:
                this.bonusTrainingLevel = 2;
                break;

            case Evaluation.F:
                this.bonusTrainingLevel = 1;
                break;

            default:
                this.bonusTrainingLevel = 0;
                break;
        }
        if (this.bonusTrainingLevel != 0)
        {
            // The integer Random.Range excludes its upper bound, so the index is anywhere from 0
            // to TrainingLevelList.Count - 1.
            bonusTrainingLevelIndex = UnityEngine.Random.Range(0, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList.Count);
            // Indices 0 to 4 have their own names; 5 and anything higher use the default name.
            switch (bonusTrainingLevelIndex)
            {
                case 0:
                    this.bonusTrainingLevelName = "打撃";
                    break;

                case 1:
                    this.bonusTrainingLevelName = "守備";
                    break;

                case 2:
                    this.bonusTrainingLevelName = "走りこみ";
                    break;

                case 3:
                    this.bonusTrainingLevelName = "座学";
                    break;

                case 4:
                    this.bonusTrainingLevelName = "遠投";
                    break;

                default:
                    this.bonusTrainingLevelName = "ピッチング";
                    break;
            }
        }

    }
    /// <summary>
    /// 最終スコアに影響を与える実績チェック
    /// </summary>
    private void setLastScoreAchievementList()
    {
        //  自チーム最終チーム力
        double teamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
        // Sets only one flag: power at A or higher marks LastTeamPowerSorA and never also
        // LastTeamPowerB. Entries are set to 1 and never cleared here.
        if (teamPower >= ConstValue.TeamPowerA)
        {
            SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[(int)LastScoreAchievementType.LastTeamPowerSorA] = 1;
        } else if (teamPower >= ConstValue.TeamPowerB)
        {
            SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[(int)LastScoreAchievementType.LastTeamPowerB] = 1;
        }
    }

    /// <summary>
    /// 実績による最終スコアの補正 / 実績ごとに係数を決め、掛け合わせて最終スコアに適用する
    /// </summary>
    private int calculateLastScore()
    {
        //  係数の初期値 ( 全ての実績がない場合、係数は1になる。)
        double rankCoefficient = 1;

        //  最終スコアに影響を与える実績リストを一つずつ走査し、1以上のデータの列インデックスに対応する係数を掛け合わせる。
        int i = 0;
        // i follows each element's position, so each count is matched to its enum member by value;
        // positions with no case leave the coefficient unchanged.
        foreach (int achieveMentRank in SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList)
        {
            switch (i)
            {
                case (int)LastScoreAchievementType.TestMatch:
                    // Each achievement multiplies the coefficient by its rate raised to the stored
                    // count; e.g. two 10-point wins and one regional win give 1.02² × 1.02 ≈
                    // 1.0612.
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.01, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.MatchWin10PointAhead:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.02, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.MatchWinRegionalTournament:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.02, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.MatchWinMainTournament:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.06, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.MatchVictorySpringMainTournament:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.2, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.MatchVictorySummerMainTournament:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.2, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.GetStarMember:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.01, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.Draft1:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.06, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.Draft2or3:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.02, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.LastTeamPowerSorA:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.02, achieveMentRank);
                    break;
                case (int)LastScoreAchievementType.LastTeamPowerB:
                    rankCoefficient = rankCoefficient * System.Math.Pow(1.01, achieveMentRank);
                    break;
            }
            // The counter is advanced after every element, including elements that have no case.
            i++;
        }

        //  小数点以下切り捨て整数最終スコア
        return (int)System.Math.Floor(TeamPowerController.GetTeamPower() * rankCoefficient);
    }

    /// <summary>
    /// SNS表示メソッド
    /// </summary>
    /// <returns></returns>
    private IEnumerator dispSNS()
    {
        // WaitForSeconds uses scaled time, so the panel appears one second after the click unless
        // the game time is stopped or slowed.
        yield return new WaitForSeconds(1f);
        Sns.SetActive(true);
        SnsCommentText.text = "１つのSNS投稿につき" + GameReward.GetSnsSharePoint() + "ポイントを次回最初から持っている分として追加します";
        this.checkSnsShere();
    }

    /// <summary>
    /// 押した瞬間２度と押せないようにする事
    /// </summary>
    private bool isButtonPressed;


    /// <summary>
    /// SNS:Closeボタン押下
    /// </summary>
    public void OnClick_CloseSNSButton()
    {
        // Each handler sets this guard on entry and clears it just before returning.
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);
        // Marks the SNS step as done; Update still waits for isClickOffer too.
        snsClickFlg = true;
        Sns.SetActive(false);
        // checkFirstAchievement also sets and remembers offerType; the Save below stores the
        // first-time flag it may have set.
        if (this.checkFirstAchievement())
        {
            Offer.SetActive(true);
            setAchievementData(offerType);
            SingletonMonoBehaviour<GameData>.Instance.Save();
        }
        else
        {
            // When no offer applies, the offer step is marked done right away so the next click
            // can commit.
            isClickOffer = true;
        }

        isButtonPressed = false;
    }

    /// <summary>
    ///  報酬オファーボタン押下
    ///     報酬オファーを押下してから報酬取得
    /// </summary>
    public void OnClick_OfferButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        // Called before opening the store page, the same way each SNS handler does before posting.
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
        Application.OpenURL("market://details?id=com.example.baseballgame");

        //  報酬付与
        switch (offerType)
        {
            case OfferType.FirstEnding:
                bonusPoint += 500;
                break;
            case OfferType.FirstEvaluationA:
                bonusLotteryTickets += 3;
                break;
        }
        Offer.SetActive(false);
        isClickOffer = true;
        isButtonPressed = false;
    }

    public void OnClick_CloseOfferButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);
        // Closing gives no reward; the first-time flag that caused the offer was already saved, so
        // this offer does not return.
        Offer.GetComponent<PanelController>().Deactivate();
        isClickOffer = true;
        isButtonPressed = false;
    }

    /// <summary>
    /// 報酬オファーを行うかチェック
    /// </summary>
    private bool checkFirstAchievement()
    {
        //  過去1回もエンディング表示していなければ実績「初エンディング」達成
        if (!SingletonMonoBehaviour<GameData>.Instance.IsFirstEnding)
        {
            SingletonMonoBehaviour<GameData>.Instance.IsFirstEnding = true;
            offerType = OfferType.FirstEnding;
            return true;
        }

        //  過去にエンディングを迎えていて、評価A以上達成しが初めての場合 実績「初評価A以上達成」達成
        if (!SingletonMonoBehaviour<GameData>.Instance.IsFirstEvaluationA)
        {
            // Grades lastScore again; only S and A count.
            if (checkEvaluation(this.lastScore).Equals(Evaluation.S) || checkEvaluation(this.lastScore).Equals(Evaluation.A))
            {
                SingletonMonoBehaviour<GameData>.Instance.IsFirstEvaluationA = true;
                offerType = OfferType.FirstEvaluationA;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 報酬オファー取得項目データセット
    /// </summary>
    /// <param name="offerType"></param>
    private void setAchievementData(OfferType offerType)
    {
        // The first-ending message has a variant for when a drafted member exists; every other
        // offer type gets the grade-A message.
        string comment;

        switch (offerType)
        {
            case OfferType.FirstEnding:
                if (SingletonMonoBehaviour<GameData>.Instance.DraftMember != null)
                {
                    comment = "ここまでプレイしてくれてありがとう！アンタのおかげでドラフト指名されたぜ。\n感想や応援メッセージがあれば書いてみてくれ。\n書いてくれたら500ポイントもらえるってよ。\n\n※このウインドウは閉じると二度と表示されません";
                } else
                {
                    comment = "ここまでプレイしてくれてありがとう！\n感想や応援メッセージがあれば書いてみてくれ。\n書いてくれたら500ポイントもらえるってよ。\n\n※このウインドウは閉じると二度と表示されません";
                }
                break;
            default:
                comment = "スコアA達成おめでとう！せっかくだから喜びのメッセージを送ってみないか？\n書いてくれたらちゅうせん券3枚もらえるってよ。\n\n※このウインドウは閉じると二度と表示されません";
                break;
        }

        // The portrait is the drafted member's image when there is one, otherwise the member with
        // serial ID 1020.
        if (SingletonMonoBehaviour<GameData>.Instance.DraftMember != null)
        {
            OfferImage.sprite = Resources.Load<Sprite>(SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(SingletonMonoBehaviour<GameData>.Instance.DraftMember.SerialId).GetImagePath());
        } else
        {
            OfferImage.sprite = Resources.Load<Sprite>(SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(1020).GetImagePath());
        }
        // Offer must have a child at Achievement/Comment with a Text component, or this lookup
        // fails.
        Offer.transform.Find("Achievement/Comment").gameObject.GetComponent<Text>().text = comment;
    }

    public void OnClick_FacebookButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
        // The button is turned off before posting so it cannot trigger a second post in this
        // ending.
        FacebookButton.GetComponent<Button>().interactable = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Facebook, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Facebook),
            "http://www.game-site.example/products/games/title/", "Sprites/Common/Sns/Image_Sns", SnsUtil.ImageType.PNG);

        //SNS初シェア称号
        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }

        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook = true;

        // Adds this share's points and tickets to the pending rewards and shows them on the share
        // panel.
        setSnsShareReward();

        SingletonMonoBehaviour<GameData>.Instance.Save();

        //  SNS:3共有完了後に実績クリア確認
        if(SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine)
        {
            Sns.SetActive(false); //報酬オファー後のSNSマイナス
            snsClickFlg = true;   //報酬オファー後のSNSマイナス
            Sns.SetActive(false);
            if (this.checkFirstAchievement())
            {
                Offer.SetActive(true);
                setAchievementData(offerType);
                SingletonMonoBehaviour<GameData>.Instance.Save();
            }
            else
            {
                isClickOffer = true;
            }
        }
        isButtonPressed = false;
    }

    public void OnClick_TwitterButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
        // Same flow as the Facebook handler, posting without the image arguments.
        TwitterButton.GetComponent<Button>().interactable = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Twitter, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Twitter),
            "http://www.game-site.example/products/games/title/");
        //SNS初シェア称号
        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }

        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter = true;
        setSnsShareReward();
        SingletonMonoBehaviour<GameData>.Instance.Save();
        //  SNS:3共有完了後に実績クリア確認
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine)
        {
            Sns.SetActive(false); //報酬オファー後のSNSマイナス
            snsClickFlg = true;   //報酬オファー後のSNSマイナス
            Sns.SetActive(false);
            if (this.checkFirstAchievement())
            {
                Offer.SetActive(true);
                setAchievementData(offerType);
                SingletonMonoBehaviour<GameData>.Instance.Save();
            }
            else
            {
                isClickOffer = true;
            }
        }
        isButtonPressed = false;
    }

    public void OnClick_LineButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
        // Same flow as the Facebook handler, posting without the image arguments.
        LineButton.GetComponent<Button>().interactable = false;
        SnsUtil.PostMessage(SnsUtil.SnsType.Line, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Line),
            "http://www.game-site.example/products/games/title/");
        //SNS初シェア称号
        if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
        {
            SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
        }

        SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine = true;
        setSnsShareReward();
        SingletonMonoBehaviour<GameData>.Instance.Save();
        //  SNS:3共有完了後に実績クリア確認
        if (SingletonMonoBehaviour<GameData>.Instance.IsShereEndingFacebook && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingTwitter && SingletonMonoBehaviour<GameData>.Instance.IsShereEndingLine)
        {
            Sns.SetActive(false); //報酬オファー後のSNSマイナス
            snsClickFlg = true;   //報酬オファー後のSNSマイナス
            Sns.SetActive(false);
            if (this.checkFirstAchievement())
            {
                Offer.SetActive(true);
                setAchievementData(offerType);
                SingletonMonoBehaviour<GameData>.Instance.Save();
            }
            else
            {
                isClickOffer = true;
            }
        }
        isButtonPressed = false;
    }

    /// <summary>
    /// Adds one share's rewards to the pending totals used in Update; they are not scaled by the
    /// round multiplier.
    /// </summary>
    private void setSnsShareReward()
    {
        //  SNSシェアで獲得したポイントを格納
        int sharePoint = GameReward.GetSnsSharePoint();
        this.bonusPoint += sharePoint;

        //  SNSシェアで獲得したちゅうせんけんの枚数を格納
        int shareTicket = GameReward.GetSnsShareTicket();
        this.bonusLotteryTickets += shareTicket;

        // Writes GameData; the share bonuses themselves stay in this component until Update
        // applies them.
        SingletonMonoBehaviour<GameData>.Instance.Save();

        //SNSシェアで獲得したポイントとちゅうせんけんをパネルに設定
        this.GetSharePointPanel.GetComponent<SnsShareController>().SetSnsShareData(sharePoint,shareTicket);
    }
}
