/*
 * Holds the game's whole session state in one singleton and moves it to and from Unity
 * PlayerPrefs. Save writes each persisted property under a fixed key string. It flattens member
 * lists into per-member keys with numbered suffixes and splits long flag lists into 32-flag
 * chunks. Load reads the same keys back in the same shapes, so a layout change in one of the two
 * methods must be matched in the other. DataClear wipes PlayerPrefs and reloads. Derived getters
 * such as LotteryLevel, MainBGM, PrefectureName and MatchTurnList compute their values from Turn,
 * PrefectureId and other singletons instead of storing them.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class GameData : SingletonMonoBehaviour<GameData>
{
    /// <summary>
    /// Each constant is the literal PlayerPrefs key, or key prefix, that Save writes and Load
    /// reads. The saved data stores the string, not the constant name, so renaming a constant is
    /// harmless, but editing a string means existing saves are no longer found under it.
    /// </summary>
    private const string keyFirstPlay = "FirstPlay";
    private const string keyStartTime = "StartTime";
    private const string keyTurn = "Turn";
    private const string keyPoint = "Point";
    private const string keyTicket = "Ticket";
    private const string keyTicket2 = "Ticket2";
    private const string keyLotteryAdjustment = "LotteryAdjustment";
    private const string keyFielderCount = "FielderCount";
    /// <summary>
    /// List keys act as prefixes. Save appends the member index and a field suffix, so
    /// "FielderList0_1" holds the SerialId of the first fielder and "FielderList1_1" that of the
    /// second.
    /// </summary>
    private const string keyFielderList = "FielderList";
    private const string keyPitcherCount = "PitcherCount";
    private const string keyPitcherList = "PitcherList";
    private const string keySubMember1Count = "SubMember1Count";
    private const string keySubMember1List = "SubMember1List";
    private const string keySubMember2Count = "SubMember2Count";
    private const string keySubMember2List = "SubMember2List";
    private const string keyCoach = "Coach";
    private const string keyManager = "Manager";
    /// <summary>
    /// The stored strings need not match the constant names. The selected-member count is kept
    /// under "ChoseMemberCount", and each item under "ChoseMember" followed by its index.
    /// </summary>
    private const string keyCycleMemberCount = "ChoseMemberCount";
    private const string keyCycleMemberList = "ChoseMember";
    private const string keyStarMemberScoutCount = "StarMemberScoutCount";
    /// <summary>
    /// Chunked flag lists append a chunk number to this prefix, giving keys such as "CoachList0"
    /// and "CoachList1"; the scout, collection and match-result prefixes are used the same way.
    /// </summary>
    private const string keyCycleCoachList = "CoachList";
    private const string keyCycleManagerList = "ManagerList";
    private const string keyScoutCount = "ScoutCount";
    private const string keyScoutList = "ScoutList";
    private const string keyCoachScoutList = "CoachScoutList";
    private const string keyManagerScoutList = "ManagerScoutList";
    private const string keyDeleteMemberCount = "DeleteMemberCount";
    private const string keyDeleteMemberList = "DeleteMemberList";
    private const string keySubAndDeleteMemberCount = "SubAndDeleteMemberCount";
    private const string keySubAndDeleteMemberList = "SubAndDeleteMemberList";
    private const string keySponser = "Sponser";
    private const string keyMatchEventResult = "MatchEventResult";
    private const string keySNSShareCount = "SNSShareCount";
    private const string keyMemberCollectionList = "MemberCollectionList";
    private const string keyCoachCollectionList = "CoachCollectionList";
    private const string keyManagerCollectionList = "ManagerCollectionList";
    private const string keyTitleCollectionList = "TitleCollectionList";
    private const string keyTrainingLevelCount = "TrainingLevelCount";
    private const string keyTrainingLevelList = "TrainingLevelList";
    private const string keyConsentPolicy = "ConsentPolicy";
    private const string keyIsContinue = "IsContinue";
    private const string keyMyTeamFielderCount = "MyTeamFielderCount";
    private const string keyMyTeamFielderList = "MyTeamFielderList";
    private const string keyMyTeamPitcherCount = "MyTeamPitcherCount";
    private const string keyMyTeamPitcherList = "MyTeamPitcherList";
    private const string keyMyTeamSubMember1Count = "MyTeamSubMember1Count";
    private const string keyMyTeamSubMember1List = "MyTeamSubMember1List";
    private const string keyMyTeamSubMember2Count = "MyTeamSubMember2Count";
    private const string keyMyTeamSubMember2List = "MyTeamSubMember2List";
    private const string keyLastScoreBaseValue = "LastScoreBaseValue";
    private const string keyLastScoreAchievementCount = "LastScoreAchievementCount";
    private const string keyLastScoreAchievementList = "LastScoreAchievementList";
    private const string keyLastPoint = "LastPoint";
    private const string keyIsScoutEvent = "IsScoutEvent";
    private const string keyEnemyTeamId = "EnemyTeamId";
    private const string keyPlayBGM = "PlayBGM";
    private const string keyPlaySE = "PlaySE";
    private const string keyPreviousScenesId = "PreviousScenesId";
    private const string keyCurrentScenesId = "CurrentScenesId";
    private const string keyIsSetMemberData = "IsSetMemberData";
    private const string keyIsSetDefaultMemberData = "IsSetDefaultMemberData";
    private const string keyIsEndTraining = "IsEndTraining";
    private const string keyIsEndMatch = "IsEndMatch";
    private const string keyIsMatchWin = "IsMatchWin";
    /// <summary>
    /// Unlike the other keys, this string keeps a "key" prefix. It must stay exactly as written for
    /// saved values to be found again.
    /// </summary>
    private const string keyIsCheckRotInMatchScene = "keyIsCheckRotInMatchScene";
    private const string keyIsEndEvent = "IsEndEvent";
    private const string keyIsMoveMatchScene = "IsMoveMatchScene";
    private const string keyIsRandomEvent = "IsRandomEvent";
    private const string keyIsSelectDraftMember = "IsSelectDraftMember";
    private const string keyDraftMemberListId = "DraftMemberListId";
    private const string keyDraftMemberIndex = "DraftMemberIndex";
    private const string keyIsFindMemberInMyTeamMember = "IsFindMemberInMyTeamMember";
    private const string keyIsShereEndingTwitter = "IsShereEndingTwitter";
    private const string keyIsShereEndingFacebook = "IsShereEndingFacebook";
    private const string keyIsShereEndingLine = "IsShereEndingLine";
    private const string keySnsBonusPoint = "SnsBonusPoint";
    private const string keyIsContinueScene = "IsContinueScene";
    private const string keyMatchGetPoint = "MatchGetPoint";
    private const string keyScoutMemberElapsedTurnCount = "ScoutMemberElapsedTurnCount";
    private const string keyScoutMemberElapsedTurnList = "ScoutMemberElapsedTurnList";
    private const string keyTapjoyPoint = "TapjoyPoint";
    private const string keyIsGetTitleCompleteReward = "IsGetTitleCompleteReward";
    private const string keyIsFirstEnding = "IsFirstEnding";
    private const string keyIsFirstEvaluationA = "IsFirstEvaluationA";
    private const string keyFirstEnterClubroomTime = "FirstEnterClubroomTime";
    private const string keyEnterClubroomRemainTurn = "EnterClubroomRemainTurn";
    private const string keyPreShowMovieTime = "PreShowMovieTime";
    private const string keyShowMovieRemainTurn = "ShowMovieRemainTurn";
    private const string keyMaxStamina = "MaxStamina";
    private const string keyCurrentStamina = "CurrentStamina";
    private const string keyFirstStaminaLostTime = "FirstStaminaLostTime";
    private const string keyRoundCount = "RoundCount";
    private const string keyLastLoginGetBonusDay = "LastGetLoginBonusDay";
    private const string keyElapsedDay = "ElapsedDay";
    private const string keyReadTodayCampaign = "ReadTodayCampaign";
    private const string keyShowTutorial = "ShowTutorial";
    private const string keyTutorialUnlockList = "TutorialUnlockList";
    private const string keyItemPopupTimeCount = "ItemPopupTimeCount";
    private const string keyItemPopupTimeList = "ItemPopupTimeList";
    private const string keyIsGotoDraftScene = "IsGotoDraftScene";
    private const string keyEventListCount = "EventListCount";
    private const string keyEventList = "EventList";
    private const string keyMatchResultList = "MatchResultList";
    private const string keyLoginBonusFacilityPoint = "LoginBonusFacilityPoint";
    private const string keyLoginBonusPoint = "LoginBonusPoint";
    private const string keyRewardMyTeamMemberCount = "RewardMyTeamMemberCount";
    private const string keyRewardMyTeamMemberList = "RewardMyTeamMemberList";
    private const string keyIsGetCollectionCompleteReward = "IsGetCollectionCompleteReward";
    private const string keyIsGetCpuMatchWinReward5 = "IsGetCpuMatchWinReward5";
    private const string keyIsGetCpuMatchWinReward9 = "IsGetCpuMatchWinReward9";
    private const string keyIsSetFirstClubroomCount = "IsSetFirstClubroomCount";
    private const string keyCpuMatchUnlockList = "CpuMatchUnlockList";
    private const string keyBonusTrainingLevelUpPointList = "BonusTrainingLevelUpPointList";
    private const string keyUsedMemberIdCount = "UsedMemberIdCount";
    private const string keyUsedMemberIdList = "UsedMemberIdList";
    private const string keyIsSetMyTeamChangeMember = "IsSetMyTeamChangeMember";
    /// <summary>
    /// In both Save and Load this count key is paired with keyDuplicateMemberList for the duplicate
    /// member list, so the two must be changed together.
    /// </summary>
    private const string keyRewardMemberCount = "RewardMemberCount";
    private const string keyDuplicateMemberList = "DuplicateMemberList";
    private const string keyMyTeamMemberChangeCount = "MyTeamMemberChangeCount";
    private const string keyMyTeamMemberChangeList = "MyTeamMemberChangeList";
    private const string keyRotInfomationCount = "RotInfomationCount";
    private const string keyRotInfomationList = "RotInfomationList";
    private const string keyRotInfomation2Count = "RotInfomation2Count";
    private const string keyRotInfomation2List = "RotInfomation2List";
    private const string keyLimitBreakImfomationCount = "LimitBreakImfomationCount";
    private const string keyLimitBreakImfomationList = "LimitBreakImfomationList";
    private const string keyFirstMatchTime = "FirstMatchTime";
    private const string keySchoolName = "SchoolName";
    private const string keyPrefectureId = "PrefectureId";
    private const string keyLotteryLevelCtyleCount = "LotteryLevelCtyleCount";
    private const string keyEntryDate = "EntryDate";
    private const string keyEntryTeamPower = "EntryTeamPower";
    private const string keyEntryCoach = "EntryCoach";
    private const string keyEntryManager = "EntryManager";
    private const string keyEntrySchoolName = "EntrySchoolName";
    private const string keyEntryPrefectureId = "EntryPrefectureId";
    
    //コンストラクタ
    public GameData()
    {
        // Creates every list below as empty, so code that touches them before Load gets
        // zero-length collections. MemberCollectionList, NowCampaignMemberIdList and
        // DraftMyTeamMemberList are not created here and stay null until assigned; Load assigns
        // only MemberCollectionList of those. BonusTrainingLevelUpPointList starts empty, although
        // Save indexes it by position.
        FielderList = new List<MemberData>();
        PitcherList = new List<MemberData>();
        SubMember1List = new List<MemberData>();
        SubMember2List = new List<MemberData>();
        ScoutList = new List<MemberData>();
        CoachScoutList = new List<bool>();
        ManagerScoutList = new List<bool>();
        DeleteMemberList = new List<MemberData>();
        CycleMemberList = new List<int>();
        CycleCoachList = new List<bool>();
        CycleManagerList = new List<bool>();
        MatchEventResultList = new List<bool>();
        CoachCollectionList = new List<bool>();
        ManagerCollectionList = new List<bool>();
        TitleCollectionList = new List<bool>();
        TrainingLevelList = new List<int>();
        MyTeamFielderList = new List<MemberData>();
        MyTeamPitcherList = new List<MemberData>();
        MyTeamSubMember1List = new List<MemberData>();
        MyTeamSubMember2List = new List<MemberData>();
        LastScoreAchievementList = new List<int>();
        RotInfomationList = new List<string>();
        RotInfomation2List = new List<string>();
        LimitBreakImfomationList = new List<string>();
        NewMemberAndStaffInfomationList = new List<string>();
        Code_0List = new List<bool>();
        Code_1List = new List<bool>();
        Code_2List = new List<bool>();
        Code_3List = new List<bool>();
        ScoutMemberElapsedTurnList = new List<int>();
        EnemyFielderList = new List<MemberData>();
        EnemyPitcherList = new List<MemberData>();
        EnemySubList = new List<MemberData>();
        EnemySub2List = new List<MemberData>();
        CpuFielderList = new List<MemberData>();
        CpuPitcherList = new List<MemberData>();
        CpuSubList = new List<MemberData>();
        CpuSub2List = new List<MemberData>();
        ItemPopupTimeList = new List<DateTime?>();
        TutorialUnlockList = new List<bool>();
        MatchResultList = new List<bool>();
        EventList = new List<EventEntity>();
        RewardMyTeamMemberList = new List<MemberData>();
        SelectCpuTeamList = new List<EnemyEntity>();
        CpuMatchUnlockList = new List<bool>();
        BonusTrainingLevelUpPointList = new List<int>();
        UsedMemberIdList = new List<int>();
        DuplicateMemberList = new List<MemberData>();
        UseTipsList = new List<TipsEntity>();
        LimitBreakMemberSerialIdList = new List<int>();
        LimitBreakMemberStatusTypeList = new List<MemberParametersEntity.StatusType>();
    }

    //初プレイ
    public bool IsFirstPlay
    {
        // Returns the plain FirstPlay flag. Only the setter below adds the start-time capture and
        // the immediate persistence that a direct assignment to FirstPlay skips.
        get { return FirstPlay; }
        set
        {
            //初プレイ表示フラグ切り替え時にスタート時間を格納
            if (FirstPlay == true && value == false && StartTime == null)
            {
                // Runs only on a switch from true to false, and only while no start time exists
                // yet. The launch time GameStartTime becomes StartTime and is saved at once, so a
                // later switch cannot overwrite a recorded start.
                StartTime = GameStartTime;
                GameDataUtil.SaveDateTimeData(keyStartTime, StartTime);
            }

            FirstPlay = value;

            //PlayerPrefsにも変更
            PlayerPrefs.SetInt(keyFirstPlay, (value == true ? 0 : 1));
            // The flag is stored inverted (0 for true, 1 for false) and flushed immediately.
            // Save() never writes this key, so this setter is its only writer. Load reads a
            // missing key or 0 as a first play, which gives a fresh install FirstPlay = true.
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Backing flag that Load assigns directly. Assigning it from other code bypasses the
    /// persistence and start-time logic of IsFirstPlay, so the change is not written to
    /// PlayerPrefs.
    /// </summary>
    public bool FirstPlay { get; set; }

    //スタート日時
    public DateTime? StartTime { get; set; }

    //ターン
    public int Turn { get; set; }

    //ポイント
    public int Point { get; set; }

    //チケット
    public int Ticket { get; set; }

    //チケット2
    public int Ticket2 { get; set; }

    //抽選レベル調整値
    public int LotteryAdjustment { get; set; }

    /// <summary>
    /// Adds LotteryAdjustment to the current campaign's lottery level and clamps the sum to
    /// 1..LotteryList.Count. Example: campaign level 3 with adjustment -5 gives -2, returned as 1;
    /// level 4 with adjustment 3 gives 7, which returns 5 when LotteryList has 5 entries. Both
    /// inputs are read through the singleton Instance rather than this, and NowCampaign must
    /// already be set.
    /// </summary>
    public int LotteryLevel
    {
        get
        {
            int LevelResult = SingletonMonoBehaviour<GameData>.Instance.NowCampaign.LotteryLevel + SingletonMonoBehaviour<GameData>.Instance.LotteryAdjustment;
            if (LevelResult < 1)
            {
                return 1;
            }
            else if(SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count < LevelResult)
            {
                // The upper clamp is checked after the lower one. With an empty LotteryList, any
                // sum of 1 or more therefore returns 0.
                return SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count;
            }
            else
            {
                return LevelResult;
            }
        }
    }

    //野手リスト
    public List<MemberData> FielderList { get; set; }

    //投手リスト
    public List<MemberData> PitcherList { get; set; }

    //補欠1リスト
    public List<MemberData> SubMember1List { get; set; }

    //補欠2リスト
    public List<MemberData> SubMember2List { get; set; }

    //コーチ（所持コーチ）
    public int Coach { get; set; }

    //監督（所持監督）
    public int Manager { get; set; }

    //選択メンバー
    public List<int> CycleMemberList { get; set; }

    //スターメンバーのスカウト数
    public int StarMemberScoutCount { get; set; }

    //選択コーチ
    public List<bool> CycleCoachList { get; set; }

    //選択監督
    public List<bool> CycleManagerList { get; set; }

    //スカウトリスト
    public List<MemberData> ScoutList { get; set; }

    //スカウトリスト
    public List<bool> CoachScoutList { get; set; }

    //スカウトリスト
    public List<bool> ManagerScoutList { get; set; }

    //削除メンバーリスト
    public List<MemberData> DeleteMemberList { get; set; }

    //課金状態
    public bool Sponser { get; set; }

    //対局スタートイベントの選択肢結果
    public List<bool> MatchEventResultList { get; set; }

    //SNS投稿回数
    public int SNSShareCount { get; set; }

    //集めたメンバーリスト
    public List<bool> MemberCollectionList { get; set; }

    //集めたコーチリスト
    public List<bool> CoachCollectionList { get; set; }

    //集めた監督リスト
    public List<bool> ManagerCollectionList { get; set; }

    //集めた称号リスト
    public List<bool> TitleCollectionList { get; set; }

    //特訓のレベルリスト
    public List<int> TrainingLevelList { get; set; }

    //プライバシーポリシーに同意済みか
    public bool ConsentPolicy { get; set; }

    //復元番号を入力したか
    public bool IsContinue { get; set; }

    //自分のチームのリスト
    public List<MemberData> MyTeamFielderList { get; set; }
    /// <summary>
    /// Pitcher and substitute lists of the player's own team. Save stores them with the fielder
    /// list under the MyTeam keys, in a shorter layout than the main member lists that keeps no
    /// Grade or Rot.
    /// </summary>
    public List<MemberData> MyTeamPitcherList { get; set; }
    public List<MemberData> MyTeamSubMember1List { get; set; }
    public List<MemberData> MyTeamSubMember2List { get; set; }

    //最終スコアの算出履歴
    public List<int> LastScoreAchievementList { get; set; }

    //最終スコア
    public int LastPoint { get; set; }

    //スカウト（指導教員称号獲得イベント）
    public bool IsScoutEvent { get; set; }

    //スカウト（指導教員称号獲得イベント時の対戦相手ID）
    public int EnemyTeamId { get; set; }

    //サウンドのBGM
    public bool PlayBGM { get; set; }

    //サウンドのSE
    public bool PlaySE { get; set; }

    //表示状態のリスト（0）
    public List<bool> Code_0List { get; set; }

    //表示状態のリスト（1）
    public List<bool> Code_1List { get; set; }

    //表示状態のリスト（2）
    public List<bool> Code_2List { get; set; }

    //表示状態のリスト（3）
    public List<bool> Code_3List { get; set; }

    //現在のシーン
    public int CurrentScenesId { get; set; }

    //遷移元のシーン
    public int PreviousScenesId { get; set; }

    //デフォルトでのメンバー選択が完了しているか
    public bool IsSetDefaultMemberData { get; set; }

    //デフォルトチームを選択したか
    public bool IsSelectDefaultTeam { get; set; }

    //練習が終わったかどうか
    public bool IsEndTraining { get; set; }

    //対局が終わったかどうか
    public bool IsEndMatch { get; set; }

    //対局の結果
    public bool IsMatchWin { get; set; }

    //対局シーンでのRotの表示処理を行ったかどうか
    public bool IsCheckRotInMatchScene { get; set; }

    //イベントが終わったかどうか
    public bool IsEndEvent { get; set; }

    //対局シーンへ移動したかどうか
    public bool IsMoveMatchScene { get; set; }

    //ランダムイベントかどうか
    public bool IsRandomEvent { get; set; }

    //ドラフトメンバーを選択したかどうか
    public bool IsSelectDraftMember { get; set; }

    //ドラフトメンバーリストのID
    public int DraftMemberListId { get; set; }

    //ドラフトメンバーのインデックス
    public int DraftMemberIndex { get; set; }

    //エンディング達成後のボーナスを獲得したか
    public bool IsGetLastBonus { get; set; }

    //ツイッターでSNS共有をしたか
    public bool IsShereEndingTwitter { get; set; }

    //Facebookで SNS共有をしたか
    public bool IsShereEndingFacebook { get; set; }

    //ラインでSNS共有をしたか
    public bool IsShereEndingLine { get; set; }

    //SNS共有で獲得したポイント
    public int SnsBonusPoint { get; set; }

    //コンティニューシーンでターン増加を行ったかどうか
    public bool IsContinueScene { get; set; }

    //対局で獲得したポイント
    public int MatchGetPoint { get; set; }

    //ゲームセンターのハイスコアをセットしたか
    public bool IsSetGameCenterScore { get; set; }

    //メンバー_スカウトリストの経過ターン数
    public List<int> ScoutMemberElapsedTurnList { get; set; }

    //初期エンディング
    public bool IsFirstEnding { get; set; }

    //初回A評価
    public bool IsFirstEvaluationA { get; set; }

    //こちら部室！をプレイした時刻
    public DateTime? FirstEnterClubroomTime { get; set; }

    //動画を見た時刻
    public DateTime? PreShowMovieTime { get; set; }

    //動画を閲覧可能になるまでの残りターン数
    public int ShowMovieRemainTurn { get; set; }

    //最大スタミナ量
    public int MaxStamina { get; set; }

    //現在のスタミナ量
    public int CurrentStamina { get; set; }

    //初めてスタミナを減らしたときの時刻
    public DateTime? FirstStaminaLostTime { get; set; }

    //周回数
    public int RoundCount { get; set; }

    //最終ログイン日
    public DateTime? LastGetLoginBonusDay { get; set; }

    //ゲームが起動した時間
    public DateTime GameStartTime { get; set; }

    //経過日数
    public int ElapsedDay { get; set; }

    //今日のキャンペーンを確認したか
    public bool ReadTodayCampaign { get; set; }

    //チュートリアルを表示するか
    public bool ShowTutorial { get; set; }

    //チュートリアル解放リスト
    public List<bool> TutorialUnlockList { get; set; }

    //対局結果リスト
    public List<bool> MatchResultList { get; set; }

    //イベントリスト
    public List<EventEntity> EventList { get; set; }

    //ドラフトシーンへ遷移したかどうか
    public bool IsGotoDraftScene { get; set; }

    //施設訪問によるログインボーナス倍率
    public int LoginBonusFacilityPoint { get; set; }

    //ログインボーナスによるポイント倍率
    public int LoginBonusPoint { get; set; }

    //報酬対象メンバーリスト
    public List<MemberData> RewardMyTeamMemberList { get; set; }

    //コレクションコンプリートの報酬を獲得したかどうか
    public bool IsGetCollectionCompleteReward { get; set; }

    //5人CPU戦の報酬を獲得したかどうか
    public bool IsGetCpuMatchWinReward5 { get; set; }

    //9人CPU戦の報酬を獲得したかどうか
    public bool IsGetCpuMatchWinReward9 { get; set; }

    //こちら部室！を初めて読んだかどうか
    public bool IsSetFirstClubroomCount { get; set; }

    //CPU戦解放状態リスト
    public List<bool> CpuMatchUnlockList { get; set; }

    //ドラフト参加で与えられた能力のボーナス
    public List<int> BonusTrainingLevelUpPointList { get; set; }

    //被りメンバーリスト
    public List<MemberData> DuplicateMemberList { get; set; }

    //自チームの入れ替えメンバーを設定したか
    public bool IsSetMyTeamChangeMember { get; set; }

    //初めて対戦した時刻
    public DateTime? FirstMatchTime { get; set; }

    //学校名
    public string SchoolName { get; set; }

    //都道府県ID
    public int PrefectureId { get; set; }

    //抽選レベルの持続ターン数
    public int LotteryLevelCtyleCount { get; set; }

    //ランキング登録情報
    public string EntryDate { get; set; }
    /// <summary>
    /// Together with EntryDate these hold the ranking entry data. Team power and the date are
    /// strings, and Load sets the strings to empty and the ids to 0 when nothing was saved.
    /// </summary>
    public string EntryTeamPower { get; set; }
    public int EntryCoach { get; set; }
    public int EntryManager { get; set; }
    public string EntrySchoolName { get; set; }
    public int EntryPrefectureId { get; set; }

    //表示状態
    public MemberFieldController.DisplayType DisplayType { get; set; }

    //表示パターン
    public MemberFieldController.DisplayPattern DisplayPattern { get; set; }
    
    //表示メンバータイプ
    public MemberFieldController.DisplayMemberType DisplayMemberType { get; set; }

    //スカウトシーンの表示状態
    public MemberFieldController.DisplayType ScoutSceneDisplayType { get; set; }

    //スカウトシーンの表示パターン
    public MemberFieldController.DisplayPattern ScoutSceneDisplayPattern { get; set; }

    //スカウトシーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType ScoutSceneDisplayMemberType { get; set; }

    //部室シーンの表示状態
    public MemberFieldController.DisplayType MyTeamSceneDisplayType { get; set; }

    //部室シーンの表示パターン
    public MemberFieldController.DisplayPattern MyTeamSceneDisplayPattern { get; set; }

    //部室シーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType MyTeamSceneDisplayMemberType { get; set; }

    //相手チームシーンの表示状態
    public MemberFieldController.DisplayType EnemyTeamSceneDisplayType { get; set; }

    //相手チームシーンの表示パターン
    public MemberFieldController.DisplayPattern EnemyTeamSceneDisplayPattern { get; set; }

    //相手チームシーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType EnemyTeamSceneDisplayMemberType { get; set; }

    //退場メンバーシーンの表示状態
    public MemberFieldController.DisplayType DeleteMemberSceneDisplayType { get; set; }

    //退場メンバーシーンの表示パターン
    public MemberFieldController.DisplayPattern DeleteMemberSceneDisplayPattern { get; set; }

    //退場メンバーシーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType DeleteMemberSceneDisplayMemberType { get; set; }

    //デフォルトユニットシーンの表示状態
    public MemberFieldController.DisplayType DefaultMemberSceneDisplayType { get; set; }

    //デフォルトユニットシーンの表示パターン
    public MemberFieldController.DisplayPattern DefaultMemberSceneDisplayPattern { get; set; }

    //デフォルトユニットシーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType DefaultMemberSceneDisplayMemberType { get; set; }

    //CPUチームシーンの表示状態
    public MemberFieldController.DisplayType CpuTeamSceneDisplayType { get; set; }

    //CPUチームシーンの表示パターン
    public MemberFieldController.DisplayPattern CpuTeamSceneDisplayPattern { get; set; }

    //CPUチームシーンの表示メンバータイプ
    public MemberFieldController.DisplayMemberType CpuTeamSceneDisplayMemberType { get; set; }

    //Googleログインの処理を呼んだかどうか
    public bool IsCallGooglePlayGamesLoginLogic { get; set; }

    //Googleログインが成功したか
    public bool IsGooglePlayGamesLoginSuccess { get; set; }

    //限界突破が可能なメンバーのシリアルIDリスト
    public List<int> LimitBreakMemberSerialIdList { get; set; }

    //限界突破が可能かの、対象ステータスタイプリスト
    public List<MemberParametersEntity.StatusType> LimitBreakMemberStatusTypeList { get; set; }

    //使用したTipsリスト
    public List<TipsEntity> UseTipsList { get; set; }

    //ドラフト参加で使われたメンバー
    public List<int> UsedMemberIdList { get; set; }

    //対局シーンの直前のシーン
    public int PreviousMatchScene { get; set; }

    //初見の自チームメンバーのお知らせを出していたならtrue
    public bool IsDisplayNewMyTeamMemberInfomation { get; set; }

    //メンバーが足りない場合の表示シーン
    public int PreviousDeleteMyTeamMemberScene { get; set; }

    //被り解消画面の直前のシーン
    public int PreviousDuplicateMemberScene { get; set; }

    //選択した対戦メンバーのインデックス番号
    public int SelectCpuTeamIndex { get; set; }

    //選択したCPUチームのリスト
    public List<EnemyEntity> SelectCpuTeamList { get; set; }

    //　選択したCPU詳細
    public CpuTeamDetailEntity SelectCpuTeamDetail { get; set; }

    //ドラフト1回目のドラフトメンバー
    public MemberData DraftMember { get; set; }

    //ドラフトのマイチームメンバーリスト
    public List<MemberData> DraftMyTeamMemberList { get; set; }

    //ドラフトのマイチームメンバーのインデックス
    public int DraftMyTeamMemberIndex { get; set; }

    //今ターンにチュートリアルを見たか
    public bool IsReadTutorialThisTurn { get; set; }

    //特訓成功したか
    public bool TrainingSuccess { get; set; }

    //特訓で上がるステータス種別
    public int TrainingUpStatus1Type { get; set; }

    //特訓で上がったステータスのインデックス
    public int TrainingUpStatus1Index { get; set; }

    //特訓ボーナスで上がるステータス種別
    public int TrainingUpStatus2Type { get; set; }

    //特訓ボーナスで上がったステータスのインデックス
    public int TrainingUpStatus2Index { get; set; }

    //チャレンジ特訓で上がるステータス種別
    public int TrainingUpStatus3Type { get; set; }

    //チャレンジ特訓で上がったステータスのインデックス
    public int TrainingUpStatus3Index { get; set; }

    //スカウトの時にスカウトメンバーが新規獲得か
    public bool CanNewMemberScout { get; set; }

    //Rotが変化した時に記載するリスト
    public List<string> RotInfomationList { get; set; }

    //Rotが変化した時に記載するリスト2
    public List<string> RotInfomation2List { get; set; }

    //限界突破が追加された時に記載するリスト
    public List<string> LimitBreakImfomationList { get; set; }

    //メンバーとスタッフが追加された時に記載するリスト
    public List<string> NewMemberAndStaffInfomationList { get; set; }

    //スカウトシーンで獲得したメンバー人数
    public int NewScoutMemberCount { get; set; }

    //現在のキャンペーン情報
    public CampaignEntity NowCampaign { get; set; }

    //現在のキャンペーンに紐付いた出場するメンバーリスト
    public List<int> NowCampaignMemberIdList { get; set; }

    //敵チームのリスト
    public List<MemberData> EnemyFielderList { get; set; }

    /// <summary>
    /// The enemy and CPU team lists are created empty by the constructor but are neither saved nor
    /// loaded, so their contents last only for the running session.
    /// </summary>
    public List<MemberData> EnemyPitcherList { get; set; }

    public List<MemberData> EnemySubList { get; set; }

    public List<MemberData> EnemySub2List { get; set; }

    //CPUチームのリスト
    public List<MemberData> CpuFielderList { get; set; }

    public List<MemberData> CpuPitcherList { get; set; }

    public List<MemberData> CpuSubList { get; set; }

    public List<MemberData> CpuSub2List { get; set; }

    //アイテム取得ポップアップを表示した時刻リスト
    public List<DateTime?> ItemPopupTimeList { get; set; }

    //MatchResultListのデータ割り当てに使われるターンの値
    public List<int> MatchTurnList
    {
        // Builds a new list of 56 turn values on every read, so a caller may change the result
        // without affecting other callers. Load sizes MatchResultList to this count. With 32 flags
        // per chunk, that means two stored chunks holding 32 and 24 flags.
        get
        {
            List<int> outputList = new List<int>
            {
                14, 15, 16, 17, 18, 21, 22, 23, 24, 25,
                29, 30, 31, 32, 33, 36, 37, 38, 57, 58,
                59, 60, 61, 75, 76, 77, 78, 79, 82, 83,
                84, 85, 86, 90, 91, 92, 93, 94, 97, 98,
                99, 118, 119, 120, 121, 122, 136, 137, 138, 139,
                140, 143, 144, 145, 146, 147
            };
            return outputList;
        }
    }

    //称号のかかった対局のターンの値
    public List<int> MatchTitleList
    {
        // Five turns, each of which also appears in MatchTurnList. Load keeps exactly this many
        // entries of MatchEventResultList. A fresh list is built on every read.
        get
        {
            List<int> outputList = new List<int>
            {
                25, 61, 86, 122, 147
            };
            return outputList;
        }
    }

    //【監督からの指導】ボーナスをもらうかの判定
    public bool ManagerRewardEvent { get; set; }

    //他のシーンから遷移したか
    public bool IsFromOtherScene { get; set; }

    //都道府県名の取得
    public string PrefectureName
    {
        // Indexes PrefectureList directly by PrefectureId, so the id must be a valid position in
        // that list. When no id was saved, Load leaves it at 0, the first entry.
        get
        {
            return SingletonMonoBehaviour<DbData>.Instance.PrefectureList[PrefectureId].Name;
        }
    }

    //BGMの種類
    public string MainBGM
    {
        // Picks the BGM name by turn band. The checks run top to bottom and the first match wins;
        // the two year-start constants sit between the fixed bounds 27, 88 and 136. Example: any
        // Turn from 0 down to negative values, or up to 27, gives "bgm_main_1". A Turn of 136 or
        // more gives "bgm_main_6" only after it has failed every earlier check.
        get
        {
            if (Turn <= 27)
            {
                return "bgm_main_1";
            }
            else if (Turn < ConstValue.SecondYearStartTurn)
            {
                return "bgm_main_2";
            }
            else if (Turn <= 88)
            {
                return "bgm_main_3";
            }
            else if (Turn < ConstValue.ThirdYearStartTurn)
            {
                return "bgm_main_4";
            }
            else if (Turn < 136)
            {
                return "bgm_main_5";
            }
            else
            {
                return "bgm_main_6";
            }
        }
    }

    //デバッグモードの対局ポイント固定モード
    public bool Debug_LastScore { get; set; }

    //デバッグモードの対局ポイント固定モードのポイント数
    public int Debug_LastScoreNum { get; set; }

    //デバッグモードの総合力固定モード
    public bool Debug_LastTeamPower { get; set; }

    //デバッグモードの総合力固定モードのポイント数
    public int Debug_LastTeamPowerNum { get; set; }

    //デバッグモードの指定ランダムイベント発生モード
    public bool Debug_RandomEvent { get; set; }
    /// <summary>
    /// Event id paired with Debug_RandomEvent. None of the Debug_ values are written by Save or
    /// read by Load.
    /// </summary>
    public int Debug_RandomEventId { get; set; }

    //デバッグモードのログインボーナス処理
    public bool Debug_LoginBonus { get; set; }

    //デバッグモードのキャンペーン処理
    public bool Debug_Campaign { get; set; }

    //デバッグモードのコレクションコンプリート報酬処理
    public bool Debug_CollectionCompleteReward { get; set; }

    //こちら部室！を確認するまでの残りターン数
    public int EnterClubroomRemainTurn;

    //データを保存
    public void Save()
    {
        //スタート日時
        GameDataUtil.SaveDateTimeData(keyStartTime, StartTime);

        //ターン数
        PlayerPrefs.SetInt(keyTurn, Turn);

        //ポイント
        PlayerPrefs.SetInt(keyPoint, Point);

        //チケット
        PlayerPrefs.SetInt(keyTicket, Ticket);

        //チケット2
        PlayerPrefs.SetInt(keyTicket2, Ticket2);

        //抽選レベル調整値
        PlayerPrefs.SetInt(keyLotteryAdjustment, LotteryAdjustment);

        //メンバーリストを保存
        for (int i = 0; i < 8; i++)
        {
            // Each pass maps i to one member list and its count and item keys. Load repeats the
            // same i-to-list mapping, so adding a list means extending both switches and both loop
            // bounds of 8.
            string keyCount;
            string keyList;
            List<MemberData> memberData;
            switch(i)
            {
                case 0:
                    keyCount = keyFielderCount;
                    keyList = keyFielderList;
                    memberData = FielderList;
                    break;
                case 1:
                    keyCount = keyPitcherCount;
                    keyList = keyPitcherList;
                    memberData = PitcherList;
                    break;
                case 2:
                    keyCount = keySubMember1Count;
                    keyList = keySubMember1List;
                    memberData = SubMember1List;
                    break;
                case 3:
                    keyCount = keySubMember2Count;
                    keyList = keySubMember2List;
                    memberData = SubMember2List;
                    break;
                case 4:
                    keyCount = keyScoutCount;
                    keyList = keyScoutList;
                    memberData = ScoutList;
                    break;
                case 5:
                    keyCount = keyDeleteMemberCount;
                    keyList = keyDeleteMemberList;
                    memberData = DeleteMemberList;
                    break;
                case 6:
                    keyCount = keyRewardMyTeamMemberCount;
                    keyList = keyRewardMyTeamMemberList;
                    memberData = RewardMyTeamMemberList;
                    break;
                case 7:
                    keyCount = keyRewardMemberCount;
                    keyList = keyDuplicateMemberList;
                    memberData = DuplicateMemberList;
                    break;
                default:
                    continue;
            }

            // The count is written before the items, and Load reads exactly that many members. If
            // an earlier save held a longer list, its extra per-member keys stay in PlayerPrefs
            // but are never read.
            PlayerPrefs.SetInt(keyCount, memberData.Count);
            for (int j = 0; j < memberData.Count; j++)
            {
                // Member j of a list is stored under numbered suffixes: _1 SerialId, _2 Position,
                // _3 Grade, _4 Rot. For example, the second pitcher's grade is stored under
                // "PitcherList1_3".
                PlayerPrefs.SetInt(keyList + j + "_1", memberData[j].SerialId);
                PlayerPrefs.SetInt(keyList + j + "_2", memberData[j].Position);
                PlayerPrefs.SetInt(keyList + j + "_3", memberData[j].Grade);
                PlayerPrefs.SetInt(keyList + j + "_4", memberData[j].Rot);

                for (int k = 0; k <= 22; k++)
                {
                    PlayerPrefs.SetString(keyList + j + "_" + (k + 5), Convert.ToString(memberData[j].StatusList[k]));
                }

                // LimitterStatusList is split into two stored lists. Indices 0 to 31 go under _28,
                // and everything from index 32 on goes under _29. The list must therefore hold at
                // least 32 flags; if it holds exactly 32, the _29 list is empty.
                List<bool> entityLimitterStatusList1 = new List<bool>();
                for (int k = 0; k < 32; k++)
                {
                    entityLimitterStatusList1.Add(memberData[j].LimitterStatusList[k]);
                }
                List<bool> entityLimitterStatusList2 = new List<bool>();
                for (int k = 32; k < memberData[j].LimitterStatusList.Count; k++)
                {
                    entityLimitterStatusList2.Add(memberData[j].LimitterStatusList[k]);
                }

                // The two halves are written with GameDataUtil.SaveBoolList under keys ending in
                // _28 and _29, which Load reads back with LoadBoolList.
                GameDataUtil.SaveBoolList(keyList + j + "_28", entityLimitterStatusList1);
                GameDataUtil.SaveBoolList(keyList + j + "_29", entityLimitterStatusList2);
            }
        }

        //コーチ（所持コーチ）
        PlayerPrefs.SetInt(keyCoach, Coach);

        //監督（所持監督）
        PlayerPrefs.SetInt(keyManager, Manager);

        //選択メンバー
        PlayerPrefs.SetInt(keyCycleMemberCount, CycleMemberList.Count);
        // Each selected member id is stored as an int under "ChoseMember" followed by its index,
        // after the count key written just before this loop.
        for (int i = 0; i < CycleMemberList.Count; i++)
        {
            PlayerPrefs.SetInt(keyCycleMemberList + i, CycleMemberList[i]);
        }

        //スターメンバーのスカウト数
        PlayerPrefs.SetInt(keyStarMemberScoutCount, StarMemberScoutCount);

        // Flags are gathered into chunks of 32, and each full chunk is saved under the prefix plus
        // a chunk number. For example, 40 flags become chunk 0 holding 32 flags and chunk 1
        // holding 8.
        List<bool> keyCycleCoachListSaveList = new List<bool>();
        int coachSaveIndex = 0;
        foreach (bool cycleCoachFlag in CycleCoachList)
        {
            keyCycleCoachListSaveList.Add(cycleCoachFlag);
            if (keyCycleCoachListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyCycleCoachList + coachSaveIndex, keyCycleCoachListSaveList);
                keyCycleCoachListSaveList = new List<bool>();
                coachSaveIndex++;
            }
        }
        // Writes the last partial chunk. When the flag count is an exact multiple of 32, nothing
        // is left over and no extra chunk is written.
        if (0 < keyCycleCoachListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyCycleCoachList + coachSaveIndex, keyCycleCoachListSaveList);
        }

        // The manager flags use the same 32-flag chunking under their own prefix. Load rebuilds
        // this list from ceil(ManagerCount / 32) chunks.
        List<bool> keyCycleManagerListSaveList = new List<bool>();
        int managerSaveIndex = 0;
        foreach (bool cycleManagerFlag in CycleManagerList)
        {
            keyCycleManagerListSaveList.Add(cycleManagerFlag);
            if (keyCycleManagerListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyCycleManagerList + managerSaveIndex, keyCycleManagerListSaveList);
                keyCycleManagerListSaveList = new List<bool>();
                managerSaveIndex++;
            }
        }
        if (0 < keyCycleManagerListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyCycleManagerList + managerSaveIndex, keyCycleManagerListSaveList);
        }

        //スカウト数
        PlayerPrefs.SetInt(keyScoutCount, ScoutList.Count);

        // The scout count written just above is the same value, under the same key, that the
        // member loop already stored for ScoutList in case 4. Coach scout flags follow, chunked by
        // 32.
        List<bool> keyCoachScoutListSaveList = new List<bool>();
        int coachScoutSaveIndex = 0;
        foreach (bool coachScoutListFlag in CoachScoutList)
        {
            keyCoachScoutListSaveList.Add(coachScoutListFlag);
            if (keyCoachScoutListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyCoachScoutList + coachScoutSaveIndex, keyCoachScoutListSaveList);
                keyCoachScoutListSaveList = new List<bool>();
                coachScoutSaveIndex++;
            }
        }
        if (0 < keyCoachScoutListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyCoachScoutList + coachScoutSaveIndex, keyCoachScoutListSaveList);
        }

        // Manager scout flags are chunked by 32 in the same way and are later trimmed by Load to
        // ConstValue.ManagerCount.
        List<bool> keyManagerScoutListSaveList = new List<bool>();
        int managerScoutSaveIndex = 0;
        foreach (bool managerScoutListFlag in ManagerScoutList)
        {
            keyManagerScoutListSaveList.Add(managerScoutListFlag);
            if (keyManagerScoutListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyManagerScoutList + managerScoutSaveIndex, keyManagerScoutListSaveList);
                keyManagerScoutListSaveList = new List<bool>();
                managerScoutSaveIndex++;
            }
        }
        if (0 < keyManagerScoutListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyManagerScoutList + managerScoutSaveIndex, keyManagerScoutListSaveList);
        }

        //課金状態
        PlayerPrefs.SetInt(keySponser, (Sponser == false ? 0 : 1));

        //対局スタートイベントの選択肢結果
        GameDataUtil.SaveBoolList(keyMatchEventResult, MatchEventResultList);

        //SNS投稿回数
        PlayerPrefs.SetInt(keySNSShareCount, SNSShareCount);

        //集めたメンバーリスト
        List<bool> MemberCollectionListSaveList = new List<bool>();
        // The constructor does not create MemberCollectionList, so this loop needs the list to
        // have been assigned first, for example by Load.
        int memberCollectionSaveIndex = 0;
        foreach (bool memberCollectionListFlag in MemberCollectionList)
        {
            MemberCollectionListSaveList.Add(memberCollectionListFlag);
            if (MemberCollectionListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyMemberCollectionList + memberCollectionSaveIndex, MemberCollectionListSaveList);
                MemberCollectionListSaveList = new List<bool>();
                memberCollectionSaveIndex++;
            }
        }
        if (0 < MemberCollectionListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyMemberCollectionList + memberCollectionSaveIndex, MemberCollectionListSaveList);
        }

        //集めたコーチリスト
        List<bool> CoachCollectionListSaveList = new List<bool>();
        // Coach collection flags are chunked like the other flag lists. Load trims them back to
        // ConstValue.CoachCount.
        int coachCollectionSaveIndex = 0;
        foreach (bool coachCollectionListFlag in CoachCollectionList)
        {
            CoachCollectionListSaveList.Add(coachCollectionListFlag);
            if (CoachCollectionListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyCoachCollectionList + coachCollectionSaveIndex, CoachCollectionListSaveList);
                CoachCollectionListSaveList = new List<bool>();
                coachCollectionSaveIndex++;
            }
        }
        if (0 < CoachCollectionListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyCoachCollectionList + coachCollectionSaveIndex, CoachCollectionListSaveList);
        }

        //集めた監督リスト
        List<bool> ManagerCollectionListSaveList = new List<bool>();
        // Manager collection flags are chunked the same way and restored to
        // ConstValue.ManagerCount entries on load.
        int managerCollectionSaveIndex = 0;
        foreach (bool managerCollectionListFlag in ManagerCollectionList)
        {
            ManagerCollectionListSaveList.Add(managerCollectionListFlag);
            if (ManagerCollectionListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyManagerCollectionList + managerCollectionSaveIndex, ManagerCollectionListSaveList);
                ManagerCollectionListSaveList = new List<bool>();
                managerCollectionSaveIndex++;
            }
        }
        if (0 < ManagerCollectionListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyManagerCollectionList + managerCollectionSaveIndex, ManagerCollectionListSaveList);
        }

        //集めた称号リスト
        GameDataUtil.SaveBoolList(keyTitleCollectionList, TitleCollectionList);

        //特訓レベルリスト
        PlayerPrefs.SetInt(keyTrainingLevelCount, TrainingLevelList.Count);
        // Training levels are stored as a count key plus one int per index, without chunking.
        for (int i = 0; i < TrainingLevelList.Count; i++)
        {
            PlayerPrefs.SetInt(keyTrainingLevelList + i, TrainingLevelList[i]);
        }

        //プライバシーポリシーに同意済みか
        PlayerPrefs.SetInt(keyConsentPolicy, (ConsentPolicy == false ? 0 : 1));

        //復元番号を入力したか
        PlayerPrefs.SetInt(keyIsContinue, (IsContinue == false ? 0 : 1));

        //自分のチームのリスト
        for (int i = 0; i < 4; i++)
        {
            // The own-team lists follow the same count-then-items pattern with a shorter layout:
            // _1 SerialId, _2 Position, 23 statuses under _3 to _25, and the split limiter flags
            // under _26 and _27. No Grade or Rot is stored.
            string keyCount;
            string keyList;
            List<MemberData> myTeamList;
            switch (i)
            {
                case 0:
                    keyCount = keyMyTeamFielderCount;
                    keyList = keyMyTeamFielderList;
                    myTeamList = MyTeamFielderList;
                    break;
                case 1:
                    keyCount = keyMyTeamPitcherCount;
                    keyList = keyMyTeamPitcherList;
                    myTeamList = MyTeamPitcherList;
                    break;
                case 2:
                    keyCount = keyMyTeamSubMember1Count;
                    keyList = keyMyTeamSubMember1List;
                    myTeamList = MyTeamSubMember1List;
                    break;
                case 3:
                    keyCount = keyMyTeamSubMember2Count;
                    keyList = keyMyTeamSubMember2List;
                    myTeamList = MyTeamSubMember2List;
                    break;
                default:
                    continue;
            }

            // As with the main lists, Load reads exactly this count back, so keys of members
            // beyond it are ignored.
            PlayerPrefs.SetInt(keyCount, myTeamList.Count);
            for (int j = 0; j < myTeamList.Count; j++)
            {
                PlayerPrefs.SetInt(keyList + j + "_1", myTeamList[j].SerialId);
                PlayerPrefs.SetInt(keyList + j + "_2", myTeamList[j].Position);

                // The status suffixes start at 3 here instead of 5, because only two scalar fields
                // come before them.
                for (int k = 0; k <= 22; k++)
                {
                    PlayerPrefs.SetString(keyList + j + "_" + (k + 3), Convert.ToString(myTeamList[j].StatusList[k]));
                }

                // Uses the same split at index 32 as the main lists, so each own-team member's
                // LimitterStatusList also needs at least 32 flags.
                List<bool> entityLimitterStatusList1 = new List<bool>();
                for (int k = 0; k < 32; k++)
                {
                    entityLimitterStatusList1.Add(myTeamList[j].LimitterStatusList[k]);
                }

                List<bool> entityLimitterStatusList2 = new List<bool>();
                for (int k = 32; k < myTeamList[j].LimitterStatusList.Count; k++)
                {
                    entityLimitterStatusList2.Add(myTeamList[j].LimitterStatusList[k]);
                }

                GameDataUtil.SaveBoolList(keyList + j + "_26", entityLimitterStatusList1);
                GameDataUtil.SaveBoolList(keyList + j + "_27", entityLimitterStatusList2);
            }
        }

        //最終スコアの算出履歴
        PlayerPrefs.SetInt(keyLastScoreAchievementCount, LastScoreAchievementList.Count);
        // The score history is a count key plus one int per index. Load restores the list in the
        // same order.
        for (int i = 0; i < LastScoreAchievementList.Count; i++)
        {
            PlayerPrefs.SetInt(keyLastScoreAchievementList + i, LastScoreAchievementList[i]);
        }

        //最終スコア
        PlayerPrefs.SetInt(keyLastPoint, LastPoint);

        //スカウト（指導教員称号獲得イベント）
        PlayerPrefs.SetInt(keyIsScoutEvent, (IsScoutEvent == false ? 0 : 1));

        //スカウト（指導教員称号獲得イベント時の対戦相手ID）
        PlayerPrefs.SetInt(keyEnemyTeamId, EnemyTeamId);

        //サウンドのBGM
        PlayerPrefs.SetInt(keyPlayBGM, (PlayBGM == false ? 0 : 1));

        //サウンドのSE
        PlayerPrefs.SetInt(keyPlaySE, (PlaySE == false ? 0 : 1));

        //遷移元
        PlayerPrefs.SetInt(keyPreviousScenesId, PreviousScenesId);

        //遷移先
        PlayerPrefs.SetInt(keyCurrentScenesId, CurrentScenesId);

        //デフォルトでのメンバー選択が完了しているか
        PlayerPrefs.SetInt(keyIsSetDefaultMemberData, (IsSetDefaultMemberData == false ? 0 : 1));

        //練習が終わったかどうか
        PlayerPrefs.SetInt(keyIsEndTraining, (IsEndTraining == false ? 0 : 1));

        //対局が終わったかどうか
        PlayerPrefs.SetInt(keyIsEndMatch, (IsEndMatch == false ? 0 : 1));

        //対局の結果
        PlayerPrefs.SetInt(keyIsMatchWin, (IsMatchWin == false ? 0 : 1));

        //対局シーンでのRotの表示処理を行ったかどうか
        PlayerPrefs.SetInt(keyIsCheckRotInMatchScene, (IsCheckRotInMatchScene == false ? 0 : 1));

        //イベントが終わったかどうか
        PlayerPrefs.SetInt(keyIsEndEvent, (IsEndEvent == false ? 0 : 1));

        //対局シーンへ移動したかどうか
        PlayerPrefs.SetInt(keyIsMoveMatchScene, (IsMoveMatchScene == false ? 0 : 1));

        //ランダムイベントかどうか
        PlayerPrefs.SetInt(keyIsRandomEvent, (IsRandomEvent == false ? 0 : 1));

        //ドラフトメンバーを選択したかどうか
        PlayerPrefs.SetInt(keyIsSelectDraftMember, (IsSelectDraftMember == false ? 0 : 1));

        //ドラフトメンバーリストのID　
        PlayerPrefs.SetInt(keyDraftMemberListId, DraftMemberListId);

        //ドラフトメンバーのインデックス
        PlayerPrefs.SetInt(keyDraftMemberIndex, DraftMemberIndex);

        //ツイッターでシェアをしたか
        PlayerPrefs.SetInt(keyIsShereEndingTwitter, (IsShereEndingTwitter == false ? 0 : 1));

        //Facebookでシェアをしたか
        PlayerPrefs.SetInt(keyIsShereEndingFacebook, (IsShereEndingFacebook == false ? 0 : 1));

        //Lineでシェアをしたか
        PlayerPrefs.SetInt(keyIsShereEndingLine, (IsShereEndingLine == false ? 0 : 1));

        //SNS共有で獲得したポイント
        PlayerPrefs.SetInt(keySnsBonusPoint, SnsBonusPoint);

        //コンティニューシーンでターン増加を行ったかどうか
        PlayerPrefs.SetInt(keyIsContinueScene, (IsContinueScene == false ? 0 : 1));

        //対局で獲得したポイント
        PlayerPrefs.SetInt(keyMatchGetPoint, MatchGetPoint);

        //メンバー_スカウトリストの経過ターン数
        PlayerPrefs.SetInt(keyScoutMemberElapsedTurnCount, ScoutMemberElapsedTurnList.Count);
        // Elapsed-turn values for scout members use the same count-plus-index layout.
        for (int i = 0; i < ScoutMemberElapsedTurnList.Count; i++)
        {
            PlayerPrefs.SetInt(keyScoutMemberElapsedTurnList + i, ScoutMemberElapsedTurnList[i]);
        }

        //初期エンディング
        PlayerPrefs.SetInt(keyIsFirstEnding, (IsFirstEnding == false ? 0 : 1));

        //初回A評価
        PlayerPrefs.SetInt(keyIsFirstEvaluationA, (IsFirstEvaluationA == false ? 0 : 1));

        //こちら部室！をプレイした時刻
        if(FirstEnterClubroomTime != null)
        {
            // A null time is skipped rather than written, so a time stored by an earlier save
            // stays in PlayerPrefs. Load likewise assigns this field only when it reads a non-null
            // value.
            GameDataUtil.SaveDateTimeData(keyFirstEnterClubroomTime, FirstEnterClubroomTime);
        }

        //こちら部室！を閲覧可能となるまでのターン数
        PlayerPrefs.SetInt(keyEnterClubroomRemainTurn, EnterClubroomRemainTurn);

        //動画を見た時刻
        if (PreShowMovieTime != null)
        {
            // Same skip-on-null rule as the clubroom time, matched by the same conditional
            // assignment in Load.
            GameDataUtil.SaveDateTimeData(keyPreShowMovieTime, PreShowMovieTime);
        }

        //動画を閲覧可能になるまでの残りターン数
        PlayerPrefs.SetInt(keyShowMovieRemainTurn, ShowMovieRemainTurn);

        //最大スタミナ量
        PlayerPrefs.SetInt(keyMaxStamina, MaxStamina);

        //現在のスタミナ量
        PlayerPrefs.SetInt(keyCurrentStamina, CurrentStamina);

        //初めてスタミナを減らしたときの時刻
        GameDataUtil.SaveDateTimeData(keyFirstStaminaLostTime, FirstStaminaLostTime);

        //周回数
        PlayerPrefs.SetInt(keyRoundCount, RoundCount);

        //最終ログイン日
        if (LastGetLoginBonusDay != null)
        {
            // The last login-bonus day is written only when set. Load keeps the in-memory value
            // when nothing is stored.
            GameDataUtil.SaveDateTimeData(keyLastLoginGetBonusDay, LastGetLoginBonusDay);
        }

        //経過日数
        PlayerPrefs.SetInt(keyElapsedDay, ElapsedDay);

        //今日のキャンペーンを見たか
        PlayerPrefs.SetInt(keyReadTodayCampaign, (ReadTodayCampaign == false ? 0 : 1));

        //チュートリアルを表示するか
        PlayerPrefs.SetInt(keyShowTutorial, (ShowTutorial == false ? 0 : 1));

        //チュートリアル解放リスト
        GameDataUtil.SaveBoolList(keyTutorialUnlockList, TutorialUnlockList);

        //アイテム取得ポップアップを表示した時刻リスト
        PlayerPrefs.SetInt(keyItemPopupTimeCount, ItemPopupTimeList.Count);
        // Each popup time is nullable and goes under the prefix plus its index. Load reads back as
        // many entries as the count key gives.
        for (int i = 0; i < ItemPopupTimeList.Count; i++)
        {
            GameDataUtil.SaveDateTimeData(keyItemPopupTimeList + i, ItemPopupTimeList[i]);
        }

        //ドラフトシーンへ遷移したかどうか
        PlayerPrefs.SetInt(keyIsGotoDraftScene, (IsGotoDraftScene == false ? 0 : 1));

        //イベントリスト数
        PlayerPrefs.SetInt(keyEventListCount, EventList.Count);
        // Events are stored as numbered records: _1 SerialId, _2 HappenTurn and _3 Condition,
        // followed by the optional _4 JudgeTurn, _5 EnemyTeamId, _6 MatchAttribute, _7 Message and
        // _8 PictureId.
        int eventIndex = 0;
        foreach (EventEntity eventEntity in EventList)
        {
            PlayerPrefs.SetInt(keyEventList + eventIndex + "_1", eventEntity.SerialId);
            PlayerPrefs.SetInt(keyEventList + eventIndex + "_2", eventEntity.HappenTurn); 
            PlayerPrefs.SetInt(keyEventList + eventIndex + "_3", eventEntity.Condition);
            // JudgeTurn and EnemyTeamId are written only when they have a value. Load reads both
            // with a default of 0, so a value that was never stored comes back as 0, not null.
            if (eventEntity.JudgeTurn != null)
            {
                PlayerPrefs.SetInt(keyEventList + eventIndex + "_4", eventEntity.JudgeTurn.Value);
            }
            if (eventEntity.EnemyTeamId != null)
            {
                PlayerPrefs.SetInt(keyEventList + eventIndex + "_5", eventEntity.EnemyTeamId.Value);
            }
            // MatchAttribute must load back as null when absent, so a key left by an earlier list is deleted.
            if (eventEntity.MatchAttribute != null)
            {
                PlayerPrefs.SetInt(keyEventList + eventIndex + "_6", eventEntity.MatchAttribute.Value);
            }
            else
            {
                PlayerPrefs.DeleteKey(keyEventList + eventIndex + "_6");
            }
            // Message and PictureId are stored as the Base64 text of their UTF-8 bytes. Load
            // decodes Base64 first and then UTF-8.
            if (eventEntity.Message != null)
            {
                PlayerPrefs.SetString(keyEventList + eventIndex + "_7", Convert.ToBase64String(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(eventEntity.Message)));
            }
            if (eventEntity.PictureId != null)
            {
                PlayerPrefs.SetString(keyEventList + eventIndex + "_8", Convert.ToBase64String(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(eventEntity.PictureId)));
            }
            // eventIndex counts up from 0 in EventList order, so Load rebuilds the events in that
            // same order.
            eventIndex++;
        }

        //対局結果
        List<bool> MatchResultListSaveList = new List<bool>();
        // Match results are chunked by 32 like the flag lists above. With 56 match turns, that
        // gives one full chunk and one chunk of 24.
        int matchResultSaveIndex = 0;
        foreach (bool matchRsultFlag in MatchResultList)
        {
            MatchResultListSaveList.Add(matchRsultFlag);
            if (MatchResultListSaveList.Count == 32)
            {
                GameDataUtil.SaveBoolList(keyMatchResultList + matchResultSaveIndex, MatchResultListSaveList);
                MatchResultListSaveList = new List<bool>();
                matchResultSaveIndex++;
            }
        }
        if (0 < MatchResultListSaveList.Count)
        {
            GameDataUtil.SaveBoolList(keyMatchResultList + matchResultSaveIndex, MatchResultListSaveList);
        }

        //施設訪問によるログインボーナス倍率
        PlayerPrefs.SetInt(keyLoginBonusFacilityPoint, LoginBonusFacilityPoint);

        //ログインボーナスによるポイント倍率
        PlayerPrefs.SetInt(keyLoginBonusPoint, LoginBonusPoint);

        //コレクションコンプリートの報酬を獲得したかどうか
        PlayerPrefs.SetInt(keyIsGetCollectionCompleteReward, (IsGetCollectionCompleteReward == false ? 0 : 1));

        //5人CPU戦の報酬を獲得したかどうか
        PlayerPrefs.SetInt(keyIsGetCpuMatchWinReward5, (IsGetCpuMatchWinReward5 == false ? 0 : 1));

        //9人CPU戦の報酬を獲得したかどうか
        PlayerPrefs.SetInt(keyIsGetCpuMatchWinReward9, (IsGetCpuMatchWinReward9 == false ? 0 : 1));

        //こちら部室！を初めて読んだかどうか
        PlayerPrefs.SetInt(keyIsSetFirstClubroomCount, (IsSetFirstClubroomCount == false ? 0 : 1));

        //CPU戦解放状態リスト
        GameDataUtil.SaveBoolList(keyCpuMatchUnlockList, CpuMatchUnlockList);

        //ドラフト参加で与えられた能力のボーナス
        for (int i = 0; i < ConstValue.TrainingTypeCount; i++)
        {
            // Indexes the list by position, so BonusTrainingLevelUpPointList must hold at least
            // TrainingTypeCount entries. Load fills exactly that many, while the constructor
            // leaves the list empty.
            PlayerPrefs.SetInt(keyBonusTrainingLevelUpPointList + "_" + i, BonusTrainingLevelUpPointList[i]);
        }
        
        //ドラフト参加で使われたメンバー
        PlayerPrefs.SetInt(keyUsedMemberIdCount, UsedMemberIdList.Count);
        // Used member ids are stored as a count plus one int per index.
        for (int i = 0; i < UsedMemberIdList.Count; i++)
        {
            PlayerPrefs.SetInt(keyUsedMemberIdList + i, UsedMemberIdList[i]);
        }
        
        //お知らせリスト
        PlayerPrefs.SetInt(keyRotInfomationCount, RotInfomationList.Count);
        // Each information string is stored as the Base64 text of its UTF-8 bytes, with its own
        // count key. Load reverses the encoding for exactly that many strings.
        for (int i = 0; i < RotInfomationList.Count; i++)
        {
            PlayerPrefs.SetString(keyRotInfomationList + i, Convert.ToBase64String(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(RotInfomationList[i])));
        }

        // The second Rot information list uses the same encoding and layout under its own keys.
        PlayerPrefs.SetInt(keyRotInfomation2Count, RotInfomation2List.Count);
        for (int i = 0; i < RotInfomation2List.Count; i++)
        {
            PlayerPrefs.SetString(keyRotInfomation2List + i, Convert.ToBase64String(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(RotInfomation2List[i])));
        }

        // The limit-break information list is encoded the same way.
        PlayerPrefs.SetInt(keyLimitBreakImfomationCount, LimitBreakImfomationList.Count);
        for (int i = 0; i < LimitBreakImfomationList.Count; i++)
        {
            PlayerPrefs.SetString(keyLimitBreakImfomationList + i, Convert.ToBase64String(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(LimitBreakImfomationList[i])));
        }
        
        //初めて対戦した時刻
        if (FirstMatchTime != null)
        {
            // Like the other optional times, a null first-match time is not written. Load,
            // however, assigns this field straight from LoadDateTimeData.
            GameDataUtil.SaveDateTimeData(keyFirstMatchTime, FirstMatchTime);
        }

        //学校名
        PlayerPrefs.SetString(keySchoolName, SchoolName);

        //都道府県ID
        PlayerPrefs.SetInt(keyPrefectureId, PrefectureId);

        //抽選レベルの持続ターン数
        PlayerPrefs.SetInt(keyLotteryLevelCtyleCount, LotteryLevelCtyleCount);

        //ランキング登録情報
        PlayerPrefs.SetString(keyEntryDate, EntryDate);
        // The ranking entry strings and ids are written as they are. The final PlayerPrefs.Save
        // below flushes everything written since the start of this method.
        PlayerPrefs.SetString(keyEntryTeamPower, EntryTeamPower);
        PlayerPrefs.SetInt(keyEntryCoach, EntryCoach);
        PlayerPrefs.SetInt(keyEntryManager, EntryManager);
        PlayerPrefs.SetString(keyEntrySchoolName, EntrySchoolName);
        PlayerPrefs.SetInt(keyEntryPrefectureId, EntryPrefectureId);

        //保存
        PlayerPrefs.Save();
    }

    //データの読み込みを行う
    public void Load()
    {
        //初プレイの表示状態
        if (PlayerPrefs.HasKey(keyFirstPlay) == false || PlayerPrefs.GetInt(keyFirstPlay).Equals(0))
        {
            // A missing key counts as a first play, matching the inverted encoding in the
            // IsFirstPlay setter. Load assigns FirstPlay directly, so no start time is captured
            // here.
            FirstPlay = true;
        }
        else
        {
            FirstPlay = false;
        }

        //スタート日時
        StartTime = GameDataUtil.LoadDateTimeData(keyStartTime);

        //現在ターン数
        Turn = PlayerPrefs.GetInt(keyTurn, 0);

        //点数
        Point = PlayerPrefs.GetInt(keyPoint, 0);

        //チケット
        Ticket = PlayerPrefs.GetInt(keyTicket, 0);

        //チケット2
        Ticket2 = PlayerPrefs.GetInt(keyTicket2, 0);

        //抽選レベル調整値
        LotteryAdjustment = PlayerPrefs.GetInt(keyLotteryAdjustment, 0);

        //メンバーリスト
        for (int i = 0; i < 8; i++)
        {
            // Uses the same i-to-list mapping as Save. Each pass builds a fresh list and assigns
            // it to its property only after all of that list's members have been read.
            string keyCount;
            string keyList;
            int memberListCount = 0;
            List<MemberData> memberData = new List<MemberData>();
            switch (i)
            {
                case 0:
                    keyCount = keyFielderCount;
                    keyList = keyFielderList;
                    break;
                case 1:
                    keyCount = keyPitcherCount;
                    keyList = keyPitcherList;
                    break;
                case 2:
                    keyCount = keySubMember1Count;
                    keyList = keySubMember1List;
                    break;
                case 3:
                    keyCount = keySubMember2Count;
                    keyList = keySubMember2List;
                    break;
                case 4:
                    keyCount = keyScoutCount;
                    keyList = keyScoutList;
                    break;
                case 5:
                    keyCount = keyDeleteMemberCount;
                    keyList = keyDeleteMemberList;
                    break;
                case 6:
                    keyCount = keyRewardMyTeamMemberCount;
                    keyList = keyRewardMyTeamMemberList;
                    break;
                case 7:
                    keyCount = keyRewardMemberCount;
                    keyList = keyDuplicateMemberList;
                    break;
                default:
                    continue;
            }

            // A missing count reads as 0, so a list that was never saved loads as empty.
            memberListCount = PlayerPrefs.GetInt(keyCount, 0);
            for (int j = 0; j < memberListCount; j++)
            {
                MemberData memberEntity = new MemberData();
                // Fields are read from the suffixes Save used, and each defaults to 0 when its key
                // is absent.
                memberEntity.SerialId = PlayerPrefs.GetInt(keyList + j + "_1", 0);
                memberEntity.Position = PlayerPrefs.GetInt(keyList + j + "_2", 0);
                memberEntity.Grade = PlayerPrefs.GetInt(keyList + j + "_3", 0);
                // PreRot and Rot both take the saved Rot from _4. Right after a load, the two are
                // therefore equal for every member read here.
                memberEntity.PreRot = PlayerPrefs.GetInt(keyList + j + "_4", 0);
                memberEntity.Rot = PlayerPrefs.GetInt(keyList + j + "_4", 0);
                // Statuses come back from strings. An absent key yields the default "0", which
                // parses to 0.0.
                for (int k = 0; k <= 22; k++)
                {
                    memberEntity.StatusList.Add(Convert.ToDouble(PlayerPrefs.GetString(keyList + j + "_" + (k + 5), "0")));
                }
                // The limiter list starts as the _28 list returned by LoadBoolList. Then 20 flags
                // are appended from the _29 list, which is loaded again for each index, so the
                // stored _29 list must hold at least 20 flags.
                memberEntity.LimitterStatusList = GameDataUtil.LoadBoolList(keyList + j + "_28");
                for (int k = 0; k < 20; k++)
                {
                    memberEntity.LimitterStatusList.Add(GameDataUtil.LoadBoolList(keyList + j + "_29")[k]);
                }

                // Members are added in index order, so the loaded list has the same order as the
                // list that was saved.
                memberData.Add(memberEntity);
            }

            // Assigning new lists replaces the property references. Code still holding the old
            // list objects keeps seeing the data from before the load.
            switch (i)
            {
                case 0:
                    FielderList = memberData;
                    break;
                case 1:
                    PitcherList = memberData;
                    break;
                case 2:
                    SubMember1List = memberData;
                    break;
                case 3:
                    SubMember2List = memberData;
                    break;
                case 4:
                    ScoutList = memberData;
                    break;
                case 5:
                    DeleteMemberList = memberData;
                    break;
                case 6:
                    RewardMyTeamMemberList = memberData;
                    break;
                case 7:
                    DuplicateMemberList = memberData;
                    break;
                default:
                    break;
            }
        }

        //コーチ（所持コーチ）
        Coach = PlayerPrefs.GetInt(keyCoach, 0);

        //監督（所持監督）
        Manager = PlayerPrefs.GetInt(keyManager, 0);

        //選択メンバー
        CycleMemberList = new List<int>();
        // The selected-member count defaults to 0. Each entry is read with a default of 0 when its
        // key is absent.
        int cycleMemberCount = PlayerPrefs.GetInt(keyCycleMemberCount, 0);

        for (int i = 0; i < cycleMemberCount; i++)
        {
            CycleMemberList.Add(PlayerPrefs.GetInt(keyCycleMemberList + i, 0));
        }

        //スターメンバーのスカウト数
        StarMemberScoutCount = PlayerPrefs.GetInt(keyStarMemberScoutCount, 0);

        int coachCount = 0;
        List<bool> keyCycleCoachListMoveKeyList = new List<bool>();
        // Reads ceil(CoachCount / 32) chunks and joins them in chunk order; for example, 40
        // coaches mean chunks 0 and 1. The joined chunks must hold at least CoachCount flags, or
        // the trimming loop below fails on its index.
        for (int j = 0; j < Math.Ceiling((ConstValue.CoachCount / (double)32)); j++)
        {
            List<bool> keyCycleCoachListLoadKeyList = GameDataUtil.LoadBoolList(keyCycleCoachList + coachCount);
            foreach (bool cycleCoachFlag in keyCycleCoachListLoadKeyList)
            {
                keyCycleCoachListMoveKeyList.Add(cycleCoachFlag);
            }
            coachCount++;
        }
        // Keeps exactly CoachCount flags, dropping any extra flags in the last chunk. This sizes
        // the list to the current constant rather than to what was saved.
        CycleCoachList = new List<bool>();
        for (int k = 0; k < ConstValue.CoachCount; k++)
        {
            CycleCoachList.Add(keyCycleCoachListMoveKeyList[k]);
        }

        int managerCount = 0;
        List<bool> keyCycleManagerListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.ManagerCount / (double)32)); j++)
        {
            // Manager flags use the same read-chunks-then-trim pattern, sized by
            // ConstValue.ManagerCount.
            List<bool> keyCycleManagerListLoadKeyList = GameDataUtil.LoadBoolList(keyCycleManagerList + managerCount);
            foreach (bool cycleManagerList in keyCycleManagerListLoadKeyList)
            {
                keyCycleManagerListMoveKeyList.Add(cycleManagerList);
            }
            managerCount++;
        }
        CycleManagerList = new List<bool>();
        for (int k = 0; k < ConstValue.ManagerCount; k++)
        {
            CycleManagerList.Add(keyCycleManagerListMoveKeyList[k]);
        }

        // Coach scout flags are rebuilt the same way and trimmed to ConstValue.CoachCount.
        int scoutCoachCount = 0;
        List<bool> keyCoachScoutListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.CoachCount / (double)32)); j++)
        {
            List<bool> keyCoachScoutListLoadKeyList = GameDataUtil.LoadBoolList(keyCoachScoutList + scoutCoachCount);
            foreach (bool coachScoutListFlag in keyCoachScoutListLoadKeyList)
            {
                keyCoachScoutListMoveKeyList.Add(coachScoutListFlag);
            }
            scoutCoachCount++;
        }
        CoachScoutList = new List<bool>();
        for (int k = 0; k < ConstValue.CoachCount; k++)
        {
            CoachScoutList.Add(keyCoachScoutListMoveKeyList[k]);
        }

        // Manager scout flags are rebuilt the same way and trimmed to ConstValue.ManagerCount.
        int scoutManagerCount = 0;
        List<bool> keyManagerScoutListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.ManagerCount / (double)32)); j++)
        {
            List<bool> keyManagerScoutListLoadKeyList = GameDataUtil.LoadBoolList(keyManagerScoutList + scoutManagerCount);
            foreach (bool managerScoutListFlag in keyManagerScoutListLoadKeyList)
            {
                keyManagerScoutListMoveKeyList.Add(managerScoutListFlag);
            }
            scoutManagerCount++;
        }
        ManagerScoutList = new List<bool>();
        for (int k = 0; k < ConstValue.ManagerCount; k++)
        {
            ManagerScoutList.Add(keyManagerScoutListMoveKeyList[k]);
        }

        //課金状態
        if (PlayerPrefs.GetInt(keySponser) == 0)
        {
            // Boolean flags are stored as ints. A missing key reads as 0 and loads as false, and
            // any non-zero value loads as true.
            Sponser = false;
        }
        else
        {
            Sponser = true;
        }
        //対局スタートイベントの選択肢結果
        List<bool> MatchEventResultListMoveKeyList = GameDataUtil.LoadBoolList(keyMatchEventResult);
        // Keeps only the first MatchTitleList.Count flags, which is five, so the stored list must
        // hold at least five.
        MatchEventResultList = new List<bool>();
        for (int j = 0; j < MatchTitleList.Count; j++)
        {
            MatchEventResultList.Add(MatchEventResultListMoveKeyList[j]);
        }

        //SNS投稿回数
        SNSShareCount = PlayerPrefs.GetInt(keySNSShareCount, 0);

        // Member collection flags are rebuilt from ceil(MemberCount / 32) chunks and trimmed to
        // ConstValue.MemberCount. This is the first point at which MemberCollectionList becomes
        // non-null.
        int memberCount = 0;
        List<bool> keyMemberCollectionListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.MemberCount / (double)32)); j++)
        {
            List<bool> keyMemberCollectionListLoadKeyList = GameDataUtil.LoadBoolList(keyMemberCollectionList + memberCount);
            foreach (bool memberCollectionListFlag in keyMemberCollectionListLoadKeyList)
            {
                keyMemberCollectionListMoveKeyList.Add(memberCollectionListFlag);
            }
            memberCount++;
        }
        MemberCollectionList = new List<bool>();
        for (int k = 0; k < ConstValue.MemberCount; k++)
        {
            MemberCollectionList.Add(keyMemberCollectionListMoveKeyList[k]);
        }

        // Coach collection flags use the same chunk-then-trim pattern with ConstValue.CoachCount.
        int coachCollectionCount = 0;
        List<bool> keyCoachCollectionListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.CoachCount / (double)32)); j++)
        {
            List<bool> keyCoachCollectionListLoadKeyList = GameDataUtil.LoadBoolList(keyCoachCollectionList + coachCollectionCount);
            foreach (bool CoachCollectionListFlag in keyCoachCollectionListLoadKeyList)
            {
                keyCoachCollectionListMoveKeyList.Add(CoachCollectionListFlag);
            }
            coachCollectionCount++;
        }
        CoachCollectionList = new List<bool>();
        for (int k = 0; k < ConstValue.CoachCount; k++)
        {
            CoachCollectionList.Add(keyCoachCollectionListMoveKeyList[k]);
        }

        // Manager collection flags use the same pattern with ConstValue.ManagerCount.
        int managerCollectionCount = 0;
        List<bool> keyManagerCollectionListMoveKeyList = new List<bool>();
        for (int j = 0; j < Math.Ceiling((ConstValue.ManagerCount / (double)32)); j++)
        {
            List<bool> keyManagerCollectionListLoadKeyList = GameDataUtil.LoadBoolList(keyManagerCollectionList + managerCollectionCount);
            foreach (bool ManagerCollectionListFlag in keyManagerCollectionListLoadKeyList)
            {
                keyManagerCollectionListMoveKeyList.Add(ManagerCollectionListFlag);
            }
            managerCollectionCount++;
        }
        ManagerCollectionList = new List<bool>();
        for (int k = 0; k < ConstValue.ManagerCount; k++)
        {
            ManagerCollectionList.Add(keyManagerCollectionListMoveKeyList[k]);
        }

        //集めた称号リスト
        TitleCollectionList = new List<bool>();
        // Title flags are a single unchunked list, trimmed to ConstValue.TitleCount entries.
        List<bool> keyTitleCollectionListMoveKeyList = GameDataUtil.LoadBoolList(keyTitleCollectionList);
        for (int j = 0; j < ConstValue.TitleCount; j++)
        {
            TitleCollectionList.Add(keyTitleCollectionListMoveKeyList[j]);
        }

        //特訓レベルリスト
        TrainingLevelList = new List<int>();
        // No default is passed, so a missing count reads as 0 and the list loads as empty.
        int trainingLevelCount = PlayerPrefs.GetInt(keyTrainingLevelCount);
        for (int i = 0; i < trainingLevelCount; i++)
        {
            TrainingLevelList.Add(PlayerPrefs.GetInt(keyTrainingLevelList + i, 0));
        }

        //プライバシーポリシーに同意済みか
        if (PlayerPrefs.GetInt(keyConsentPolicy) == 0)
        {
            ConsentPolicy = false;
        }
        else
        {
            ConsentPolicy = true;
        }

        //復元番号を入力したか
        if (PlayerPrefs.GetInt(keyIsContinue) == 0)
        {
            IsContinue = false;
        }
        else
        {
            IsContinue = true;
        }

        // Own-team lists use the shorter layout from Save: statuses under _3 to _25 and limiter
        // flags under _26 and _27, with Grade, Rot and PreRot left unset.
        for (int i = 0; i < 4; i++)
        {
            string keyCount;
            string keyList;
            int memberListCount = 0;
            List<MemberData> myTeamMember = new List<MemberData>();
            switch (i)
            {
                case 0:
                    keyCount = keyMyTeamFielderCount;
                    keyList = keyMyTeamFielderList;
                    break;
                case 1:
                    keyCount = keyMyTeamPitcherCount;
                    keyList = keyMyTeamPitcherList;
                    break;
                case 2:
                    keyCount = keyMyTeamSubMember1Count;
                    keyList = keyMyTeamSubMember1List;
                    break;
                case 3:
                    keyCount = keyMyTeamSubMember2Count;
                    keyList = keyMyTeamSubMember2List;
                    break;
                default:
                    continue;
            }

            memberListCount = PlayerPrefs.GetInt(keyCount, 0);
            for (int j = 0; j < memberListCount; j++)
            {
                MemberData memberEntity = new MemberData();
                memberEntity.SerialId = PlayerPrefs.GetInt(keyList + j + "_1", 0);
                memberEntity.Position = PlayerPrefs.GetInt(keyList + j + "_2", 0);
                for (int k = 0; k <= 22; k++)
                {
                    // Statuses are read from suffixes 3 to 25, matching the offset Save used for
                    // own-team members.
                    memberEntity.StatusList.Add(Convert.ToDouble(PlayerPrefs.GetString(keyList + j + "_" + (k + 3), "0")));
                }
                memberEntity.LimitterStatusList = GameDataUtil.LoadBoolList(keyList + j + "_26");
                // Here 23 flags (indices 0 to 22) are appended from the _27 list, which is loaded
                // again for each index. That stored list must hold at least 23 flags.
                for (int k = 0; k <= 22; k++)
                {
                    memberEntity.LimitterStatusList.Add(GameDataUtil.LoadBoolList(keyList + j + "_27")[k]);
                }

                myTeamMember.Add(memberEntity);
            }

            // Each rebuilt own-team list replaces its property, in the same order as the switch
            // above.
            switch (i)
            {
                case 0:
                    MyTeamFielderList = myTeamMember;
                    break;
                case 1:
                    MyTeamPitcherList = myTeamMember;
                    break;
                case 2:
                    MyTeamSubMember1List = myTeamMember;
                    break;
                case 3:
                    MyTeamSubMember2List = myTeamMember;
                    break;
                default:
                    break;
            }
        }

        //最終スコアの算出履歴
        LastScoreAchievementList = new List<int>();
        // The score history is read back in saved order, with each missing entry defaulting to 0.
        int lastScoreAchievementListCount = PlayerPrefs.GetInt(keyLastScoreAchievementCount, 0);
        for (int i = 0; i < lastScoreAchievementListCount; i++)
        {
            LastScoreAchievementList.Add(PlayerPrefs.GetInt(keyLastScoreAchievementList + i, 0));
        }

        //最終スコア
        LastPoint = PlayerPrefs.GetInt(keyLastPoint, 0);

        //スカウト（指導教員称号獲得イベント）
        if (PlayerPrefs.GetInt(keyIsScoutEvent) == 0)
        {
            IsScoutEvent = false;
        }
        else
        {
            IsScoutEvent = true;
        }

        //スカウト（指導教員称号獲得イベント時の対戦相手ID）
        EnemyTeamId = PlayerPrefs.GetInt(keyEnemyTeamId, 0);

        //サウンドのBGM
        if (PlayerPrefs.GetInt(keyPlayBGM) == 0)
        {
            PlayBGM = false;
        }
        else
        {
            PlayBGM = true;
        }

        //サウンドのSE
        if (PlayerPrefs.GetInt(keyPlaySE) == 0)
        {
            PlaySE = false;
        }
        else
        {
            PlaySE = true;
        }

        //遷移元
        PreviousScenesId = PlayerPrefs.GetInt(keyPreviousScenesId, 0);

        //遷移先
        CurrentScenesId = PlayerPrefs.GetInt(keyCurrentScenesId, 0);

        //デフォルトでのメンバー選択が完了しているか
        if (PlayerPrefs.GetInt(keyIsSetDefaultMemberData) == 0)
        {
            IsSetDefaultMemberData = false;
        }
        else
        {
            IsSetDefaultMemberData = true;
        }

        //練習が終わったかどうか
        if (PlayerPrefs.GetInt(keyIsEndTraining) == 0)
        {
            IsEndTraining = false;
        }
        else
        {
            IsEndTraining = true;
        }

        //対局が終わったかどうか
        if (PlayerPrefs.GetInt(keyIsEndMatch) == 0)
        {
            IsEndMatch = false;
        }
        else
        {
            IsEndMatch = true;
        }

        //対局の結果
        if (PlayerPrefs.GetInt(keyIsMatchWin) == 0)
        {
            IsMatchWin = false;
        }
        else
        {
            IsMatchWin = true;
        }

        //対局シーンでのRotの表示処理を行ったかどうか
        if (PlayerPrefs.GetInt(keyIsCheckRotInMatchScene) == 0)
        {
            IsCheckRotInMatchScene = false;
        }
        else
        {
            IsCheckRotInMatchScene = true;
        }

        //イベントが終わったかどうか
        if (PlayerPrefs.GetInt(keyIsEndEvent) == 0)
        {
            IsEndEvent = false;
        }
        else
        {
            IsEndEvent = true;
        }

        //対局シーンへ移動したかどうか
        if (PlayerPrefs.GetInt(keyIsMoveMatchScene) == 0)
        {
            IsMoveMatchScene = false;
        }
        else
        {
            IsMoveMatchScene = true;
        }

        //ランダムイベントかどうか
        if (PlayerPrefs.GetInt(keyIsRandomEvent) == 0)
        {
            IsRandomEvent = false;
        }
        else
        {
            IsRandomEvent = true;
        }

        //ドラフトメンバーを選択したかどうか
        if (PlayerPrefs.GetInt(keyIsSelectDraftMember) == 0)
        {
            IsSelectDraftMember = false;
        }
        else
        {
            IsSelectDraftMember = true;
        }

        //ドラフトメンバーリストのID　
        DraftMemberListId = PlayerPrefs.GetInt(keyDraftMemberListId, 0);

        //ドラフトメンバーのインデックス
        DraftMemberIndex = PlayerPrefs.GetInt(keyDraftMemberIndex, 0);

        //Facebookでシェアをしたか
        if (PlayerPrefs.GetInt(keyIsShereEndingFacebook) == 0)
        {
            IsShereEndingFacebook = false;
        }
        else
        {
            IsShereEndingFacebook = true;
        }

        //ツイッターでシェアをしたか
        if (PlayerPrefs.GetInt(keyIsShereEndingTwitter) == 0)
        {
            IsShereEndingTwitter = false;
        }
        else
        {
            IsShereEndingTwitter = true;
        }

        //ラインでシェアをしたか
        if (PlayerPrefs.GetInt(keyIsShereEndingLine) == 0)
        {
            IsShereEndingLine = false;
        }
        else
        {
            IsShereEndingLine = true;
        }

        //SNS共有で獲得したポイント
        SnsBonusPoint = PlayerPrefs.GetInt(keySnsBonusPoint, 0);

        //コンティニューシーンでターン増加を行ったかどうか
        if (PlayerPrefs.GetInt(keyIsContinueScene) == 0)
        {
            IsContinueScene = false;
        }
        else
        {
            IsContinueScene = true;
        }

        //対局で獲得したポイント
        MatchGetPoint = PlayerPrefs.GetInt(keyMatchGetPoint, 0);

        //メンバースカウトリストの経過ターン数
        ScoutMemberElapsedTurnList = new List<int>();
        // Scout elapsed turns are read back as a count plus one int per index.
        int scoutMemberElapsedTurnListCount = PlayerPrefs.GetInt(keyScoutMemberElapsedTurnCount, 0);
        for (int i = 0; i < scoutMemberElapsedTurnListCount; i++)
        {
            ScoutMemberElapsedTurnList.Add(PlayerPrefs.GetInt(keyScoutMemberElapsedTurnList + i, 0));
        }

        //初期エンディング
        if (PlayerPrefs.GetInt(keyIsFirstEnding) == 0)
        {
            IsFirstEnding = false;
        }
        else
        {
            IsFirstEnding = true;
        }

        //初回A評価
        if (PlayerPrefs.GetInt(keyIsFirstEvaluationA) == 0)
        {
            IsFirstEvaluationA = false;
        }
        else
        {
            IsFirstEvaluationA = true;
        }

        //こちら部室！をプレイした時刻
        if(GameDataUtil.LoadDateTimeData(keyFirstEnterClubroomTime) != null)
        {
            // Assigned only when a stored value exists. Otherwise the current in-memory time is
            // kept, matching Save, which skips null times.
            FirstEnterClubroomTime = GameDataUtil.LoadDateTimeData(keyFirstEnterClubroomTime);
        }

        //こちら部室！を閲覧可能となるまでのターン数
        EnterClubroomRemainTurn = PlayerPrefs.GetInt(keyEnterClubroomRemainTurn, 0);

        //動画を見た時刻
        if (GameDataUtil.LoadDateTimeData(keyPreShowMovieTime) != null)
        {
            // Same keep-current rule as the clubroom time, so an unsaved movie time leaves the
            // field as it was.
            PreShowMovieTime = GameDataUtil.LoadDateTimeData(keyPreShowMovieTime);
        }

        //動画を閲覧可能になるまでの残りターン数
        ShowMovieRemainTurn = PlayerPrefs.GetInt(keyShowMovieRemainTurn);

        //最大スタミナ量
        MaxStamina = PlayerPrefs.GetInt(keyMaxStamina, 20);

        //現在のスタミナ量
        CurrentStamina = PlayerPrefs.GetInt(keyCurrentStamina, 20);

        //初めてスタミナを減らしたときの時刻
        FirstStaminaLostTime = GameDataUtil.LoadDateTimeData(keyFirstStaminaLostTime);

        //周回数
        RoundCount = PlayerPrefs.GetInt(keyRoundCount, 0);

        //最終ログイン日
        if (GameDataUtil.LoadDateTimeData(keyLastLoginGetBonusDay) != null)
        {
            // Same keep-current rule for the last login-bonus day. Just before this, missing
            // stamina keys give a maximum and current stamina of 20.
            LastGetLoginBonusDay = GameDataUtil.LoadDateTimeData(keyLastLoginGetBonusDay);
        }

        //経過日数
        ElapsedDay = PlayerPrefs.GetInt(keyElapsedDay, 0);

        //今日のキャンペーンを見たか
        if (PlayerPrefs.GetInt(keyReadTodayCampaign) == 0)
        {
            ReadTodayCampaign = false;
        }
        else
        {
            ReadTodayCampaign = true;
        }

        //チュートリアルを表示するか
        if (PlayerPrefs.GetInt(keyShowTutorial) == 0)
        {
            ShowTutorial = false;
        }
        else
        {
            ShowTutorial = true;
        }

        //チュートリアル解放リスト
        List<bool> TutorialUnlockListMoveKeyList = GameDataUtil.LoadBoolList(keyTutorialUnlockList);
        // Tutorial unlock flags are trimmed to ConstValue.TutorialUnlockListCount, so the stored
        // list must hold at least that many.
        TutorialUnlockList = new List<bool>();
        for (int i = 0; i < ConstValue.TutorialUnlockListCount; i++)
        {
            TutorialUnlockList.Add(TutorialUnlockListMoveKeyList[i]);
        }

        //アイテム取得ポップアップを表示した時刻リスト
        int itemPopupListCount = PlayerPrefs.GetInt(keyItemPopupTimeCount, 0);
        // Entries are appended to ItemPopupTimeList as it stands, rather than to a newly created
        // list.
        for (int i = 0; i < itemPopupListCount; i++)
        {
            ItemPopupTimeList.Add(GameDataUtil.LoadDateTimeData(keyItemPopupTimeList + i));
        }

        //ドラフトシーンへ遷移したかどうか
        if (PlayerPrefs.GetInt(keyIsGotoDraftScene) == 0)
        {
            IsGotoDraftScene = false;
        }
        else
        {
            IsGotoDraftScene = true;
        }

        //イベントリスト数
        int eventListCount = PlayerPrefs.GetInt(keyEventListCount, 0);
        // Rebuilds EventList from the numbered records. eventListCountArray advances with i, so
        // record k becomes the k-th event.
        int eventListCountArray = 0;
        EventList = new List<EventEntity>();
        for (int i = 0; i < eventListCount; i++)
        {
            EventEntity eventEntity = new EventEntity();
            eventEntity.SerialId = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_1", 0);
            eventEntity.HappenTurn = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_2", 0);
            eventEntity.Condition = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_3", 0);
            // JudgeTurn and EnemyTeamId come back as 0 when their keys are absent. MatchAttribute,
            // by contrast, is read only when its key exists.
            eventEntity.JudgeTurn = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_4", 0);
            eventEntity.EnemyTeamId = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_5", 0);
            if (PlayerPrefs.HasKey(keyEventList + eventListCountArray + "_6"))
            {
                eventEntity.MatchAttribute = PlayerPrefs.GetInt(keyEventList + eventListCountArray + "_6");
            }
            // The stored text is Base64 of UTF-8 bytes and is decoded in that order. The else
            // branches set string.Empty instead.
            if (PlayerPrefs.GetString(keyEventList + eventListCountArray + "_7") != null)
            {
                eventEntity.Message = System.Text.Encoding.GetEncoding("UTF-8").GetString(Convert.FromBase64String(PlayerPrefs.GetString(keyEventList + eventListCountArray + "_7")));
            }
            else
            {
                eventEntity.Message = string.Empty;
            }
            if (PlayerPrefs.GetString(keyEventList + eventListCountArray + "_8") != null)
            {
                eventEntity.PictureId = System.Text.Encoding.GetEncoding("UTF-8").GetString(Convert.FromBase64String(PlayerPrefs.GetString(keyEventList + eventListCountArray + "_8")));
            }
            else
            {
                eventEntity.PictureId = string.Empty;
            }

            // Events are added in stored order, so the rebuilt list keeps the order it had when
            // saved.
            EventList.Add(eventEntity);
            eventListCountArray += 1;
        }

        int matchResultListCount = 0;
        List<bool> MatchResultListMoveKeyList = new List<bool>();
        // Reads ceil(56 / 32) = 2 chunks and keeps the first 56 flags, one for each entry of
        // MatchTurnList.
        for (int j = 0; j < Math.Ceiling((MatchTurnList.Count / (double)32)); j++)
        {
            List<bool> MatchResultListLoadKeyList = GameDataUtil.LoadBoolList(keyMatchResultList + matchResultListCount);
            foreach (bool MatchResultListFlag in MatchResultListLoadKeyList)
            {
                MatchResultListMoveKeyList.Add(MatchResultListFlag);
            }
            matchResultListCount++;
        }
        // MatchResultList is rebuilt from scratch at the MatchTurnList size, whatever count was
        // saved.
        MatchResultList = new List<bool>();
        for (int k = 0; k < MatchTurnList.Count; k++)
        {
            MatchResultList.Add(MatchResultListMoveKeyList[k]);
        }

        //施設訪問によるログインボーナス倍率
        LoginBonusFacilityPoint = PlayerPrefs.GetInt(keyLoginBonusFacilityPoint, 0);

        //ログインボーナスによるポイント倍率
        LoginBonusPoint = PlayerPrefs.GetInt(keyLoginBonusPoint, 0);

        //コレクションコンプリートの報酬を獲得したかどうか
        if (PlayerPrefs.GetInt(keyIsGetCollectionCompleteReward) == 0)
        {
            IsGetCollectionCompleteReward = false;
        }
        else
        {
            IsGetCollectionCompleteReward = true;
        }

        //5人CPU戦の報酬を獲得したかどうか
        if (PlayerPrefs.GetInt(keyIsGetCpuMatchWinReward5) == 0)
        {
            IsGetCpuMatchWinReward5 = false;
        }
        else
        {
            IsGetCpuMatchWinReward5 = true;
        }

        //9人CPU戦の報酬を獲得したかどうか
        if (PlayerPrefs.GetInt(keyIsGetCpuMatchWinReward9) == 0)
        {
            IsGetCpuMatchWinReward9 = false;
        }
        else
        {
            IsGetCpuMatchWinReward9 = true;
        }

        //こちら部室！を初めて読んだかどうか
        if (PlayerPrefs.GetInt(keyIsSetFirstClubroomCount) == 0)
        {
            IsSetFirstClubroomCount = false;
        }
        else
        {
            IsSetFirstClubroomCount = true;
        }

        //CPU戦解放状態リスト
        List<bool> CpuMatchUnlockListMoveKeyList = GameDataUtil.LoadBoolList(keyCpuMatchUnlockList);
        // CPU match unlock flags are trimmed to ConstValue.CpuTeamCount, so the stored list must
        // hold at least that many.
        CpuMatchUnlockList = new List<bool>();
        for (int i = 0; i < ConstValue.CpuTeamCount; i++)
        {
            CpuMatchUnlockList.Add(CpuMatchUnlockListMoveKeyList[i]);
        }

        //ドラフト参加で与えられた能力のボーナス
        BonusTrainingLevelUpPointList = new List<int>();
        // Loads exactly TrainingTypeCount bonuses, each 0 when absent. This keeps Save's indexed
        // loop over the list within range after any load.
        for (int i = 0; i < ConstValue.TrainingTypeCount; i++)
        {
            BonusTrainingLevelUpPointList.Add(PlayerPrefs.GetInt(keyBonusTrainingLevelUpPointList + "_" + i, 0));
        }

        // Used member ids are read back as a count plus one int per index.
        int usedMemberIdCount = PlayerPrefs.GetInt(keyUsedMemberIdCount, 0);
        UsedMemberIdList = new List<int>();
        for (int i = 0; i < usedMemberIdCount; i++)
        {
            UsedMemberIdList.Add(PlayerPrefs.GetInt(keyUsedMemberIdList + i, 0));
        }

        int rotInfomationListCount = PlayerPrefs.GetInt(keyRotInfomationCount, 0);
        RotInfomationList = new List<string>();
        for (int i = 0; i < rotInfomationListCount; i++)
        {
            // Each information string reverses Save's encoding: Base64 is decoded to bytes, and
            // the bytes are decoded as UTF-8.
            RotInfomationList.Add(System.Text.Encoding.GetEncoding("UTF-8").GetString(Convert.FromBase64String(PlayerPrefs.GetString(keyRotInfomationList + i, this.ToString()))));
        }

        int rotInfomation2ListCount = PlayerPrefs.GetInt(keyRotInfomation2Count, 0);
        RotInfomation2List = new List<string>();
        for (int i = 0; i < rotInfomation2ListCount; i++)
        {
            // The second Rot information list is decoded in the same way, using its own count key.
            RotInfomation2List.Add(System.Text.Encoding.GetEncoding("UTF-8").GetString(Convert.FromBase64String(PlayerPrefs.GetString(keyRotInfomation2List + i, this.ToString()))));
        }

        int limitBreakImfomationListCount = PlayerPrefs.GetInt(keyLimitBreakImfomationCount, 0);
        LimitBreakImfomationList = new List<string>();
        for (int i = 0; i < limitBreakImfomationListCount; i++)
        {
            // Limit-break information strings are decoded in the same way.
            LimitBreakImfomationList.Add(System.Text.Encoding.GetEncoding("UTF-8").GetString(Convert.FromBase64String(PlayerPrefs.GetString(keyLimitBreakImfomationList + i, this.ToString()))));
        }

        //初めて対戦した時刻
        FirstMatchTime = GameDataUtil.LoadDateTimeData(keyFirstMatchTime);

        //学校名
        SchoolName = PlayerPrefs.GetString(keySchoolName, string.Empty);

        //都道府県ID
        PrefectureId = PlayerPrefs.GetInt(keyPrefectureId, 0);

        //抽選レベルの持続ターン数
        LotteryLevelCtyleCount = PlayerPrefs.GetInt(keyLotteryLevelCtyleCount, 0);

        //ランキング登録情報
        EntryDate = PlayerPrefs.GetString(keyEntryDate, string.Empty);
        // The ranking entry strings default to empty and the ids to 0 when no entry was saved.
        EntryTeamPower = PlayerPrefs.GetString(keyEntryTeamPower, string.Empty);
        EntryCoach = PlayerPrefs.GetInt(keyEntryCoach, 0);
        EntryManager = PlayerPrefs.GetInt(keyEntryManager, 0);
        EntrySchoolName = PlayerPrefs.GetString(keyEntrySchoolName, string.Empty);
        EntryPrefectureId = PlayerPrefs.GetInt(keyEntryPrefectureId, 0);
    }



    //セーブデータを削除してリセットする
    public void DataClear()
    {
        // DeleteAll removes every PlayerPrefs key of the app, including the first-play key, so the
        // following Load sees a fresh install with FirstPlay true. Properties that Load never
        // assigns, such as the enemy and CPU lists and the Debug_ flags, keep their current
        // values.
        PlayerPrefs.DeleteAll();

        Load();
    }

    //Deep Copy
    public List<MemberData> MemberDataDeepCopy(List<MemberData> masterList)
    {
        // Builds a new list holding, in order, a MemberData made by the copy constructor from each
        // element, so adding or removing entries in the copy leaves the source list unchanged. An
        // empty list gives an empty list; a null list throws at Count.
        List<MemberData> outputList = new List<MemberData>();
        for (int i = 0; i < masterList.Count; i++)
        {
            outputList.Add(new MemberData(masterList[i]));
        }
        return outputList;
    }

    // Rotの記録
    public void RotKeep()
    {
        // Copies each member's current Rot into PreRot for the fielder, pitcher and two substitute
        // lists only; scout, deleted, reward, duplicate and own-team members are not touched.
        // Afterwards these members are in the same PreRot-equals-Rot state that Load leaves them
        // in.
        foreach (MemberData fielder in FielderList)
        {
            fielder.PreRot = fielder.Rot;
        }
        foreach (MemberData pitcher in PitcherList)
        {
            pitcher.PreRot = pitcher.Rot;
        }
        foreach (MemberData sub in SubMember1List)
        {
            sub.PreRot = sub.Rot;
        }
        foreach (MemberData sub2 in SubMember2List)
        {
            sub2.PreRot = sub2.Rot;
        }
    }
}
