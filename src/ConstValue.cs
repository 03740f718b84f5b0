/*
 * Holds the game's fixed tuning data in one static class: scene names paired with background-music
 * keys, sound-effect keys, web links, team-rank thresholds, squad sizes, the turn numbers of a
 * three-year calendar, reward ids and gacha settings. Almost every member is a compile-time const,
 * so each caller gets the value copied in when that caller is compiled, and changing one here
 * means rebuilding whatever uses it. The mutable static members are isEnablePayment, the three
 * ability-name lists and the LoginBonus table. The only logic is the three LoginBonus lookups.
 * Each one indexes a row of LoginBonus by the elapsed day and returns its own column, keeps
 * returning the last row once the day runs past the end, and returns 0 when an exception occurs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 定数群
/// </summary>
public static class ConstValue
{
	public const string CurrentVersion = "2.0";

	/// <summary> IOS 用のランキングID </summary>
	public const string LeaderboardIdIOS = "YOUR_IOS_LEADERBOARD_ID";

	/// <summary> Android 用のランキングID </summary>
	public const string LeaderboardIdAndroid = "YOUR_ANDROID_LEADERBOARD_ID";

    /// <summary> シーン名 </summary>
    public const string TitleSceneName = "S1_Title";
    /// <summary>
    /// Each scene name is paired with a Bgm constant on the line after it. The S-number prefixes
    /// run from S1 to S31 with no gap, and none of them belongs to the Logo, DbDataEdit or Debug
    /// members of SceneId.
    /// </summary>
    public const string TitleSceneBgm = "";
    public const string OpeningSceneName = "S2_Opening";
    public const string OpeningSceneBgm = "bgm_main_1";
    public const string DefaultMemberSceneName = "S3_DefaultMember";
    public const string DefaultMemberSceneBgm = "";
    public const string MainSceneName = "S4_Main";
    /// <summary>
    /// The main scene has six numbered track keys, MainSceneBgm1 to MainSceneBgm6, instead of one.
    /// OpeningSceneBgm holds the same key as MainSceneBgm1.
    /// </summary>
    public const string MainSceneBgm1 = "bgm_main_1";
    public const string MainSceneBgm2 = "bgm_main_2";
    public const string MainSceneBgm3 = "bgm_main_3";
    public const string MainSceneBgm4 = "bgm_main_4";
    public const string MainSceneBgm5 = "bgm_main_5";
    public const string MainSceneBgm6 = "bgm_main_6";
    public const string TrainingSceneName = "S5_Training";
    public const string TrainingSceneBgm = "";
    public const string EventSceneName = "S6_Event";
    public const string EventSceneBgm = "";
    public const string ExpExchangeSceneName = "S7_ExpExchange";
    public const string ExpExchangeSceneBgm = "";
    public const string CoachSelectSceneName = "S8_CoachSelect";
    public const string CoachSelectSceneBgm = "";
    public const string ManagerSelectSceneName = "S9_ManagerSelect";
    public const string ManagerSelectSceneBgm = "";
    public const string ScoutSceneName = "S10_Scout";
    public const string ScoutSceneBgm = "";
    public const string ContributeSceneName = "S11_Contribute";
    public const string ContributeSceneBgm = "";
    public const string MatchSceneName = "S12_Match";
    public const string MatchSceneBgm = "";
    public const string EnemyTeamSceneName = "S13_EnemyTeam";
    public const string EnemyTeamSceneBgm = "";
    public const string DraftSceneName = "S14_Draft";
    public const string DraftSceneBgm = "";
    public const string DeleteMemberSceneName = "S15_DeleteMember";
    public const string DeleteMemberSceneBgm = "";
    public const string OthersSceneName = "S16_Others";
    public const string OthersSceneBgm = "";
    public const string CollectionSceneName = "S17_Collection";
    public const string CollectionSceneBgm = "";
	public const string ClubroomSceneName = "S18_Clubroom";
    public const string ClubroomSceneBgm = "";
    public const string TutorialListSceneName = "S19_TutorialList";
    /// <summary>
    /// TutorialListBgm leaves out the word Scene that every other Bgm constant has, so a search for
    /// the SceneBgm suffix will not find it.
    /// </summary>
    public const string TutorialListBgm = "";
    public const string MyTeamSceneName = "S20_MyTeam";
    public const string MyTeamSceneBgm = "";
	public const string EndingSceneName = "S21_Ending";
    public const string EndingSceneBgm = "bgm_ending";
	public const string MyTeamDetailsSceneName = "S22_MyTeamDetails";
	public const string MyTeamDetailsSceneBgm = "";
	public const string TutorialSceneName = "S23_Tutorial";
	public const string TutorialSceneBgm = "";
	public const string CpuTeamSelectSceneName = "S24_CpuTeamSelect";
	public const string CpuTeamSelectSceneBgm = "";
	public const string CpuTeamSceneName = "S25_CpuTeam";
	public const string CpuTeamSceneBgm = "";
	public const string CpuMatchSceneName = "S26_CpuMatch";
	public const string CpuMatchSceneBgm = "";

	public const string DeleteDuplicateMemberSceneName = "S27_DeleteDuplicateMember";
	public const string DeleteDuplicateMemberSceneBgm = "";

	public const string ManagerRewardSceneName = "S28_ManagerReward";
	public const string ManagerRewardSceneBgm = "";

	public const string SchoolEntrySceneName = "S29_SchoolEntry";
	public const string SchoolEntrySceneBgm = "";

    public const string SchoolEditSceneName = "S30_SchoolEdit";
    public const string SchoolEditSceneBgm = "";

	public const string TournamentInformationSceneName = "S31_TournamentInformation";
	public const string TournamentInformationSceneBgm = "";

	/// <summary> SE に使われる定数 </summary>
	public const string SeClick = "se_click";
	public const string SeCancel = "se_cancel";
	public const string SeTraining = "se_training";
	public const string SeLottery = "se_lottery";
	public const string SeDelight = "se_delight";
	public const string SeUseItem = "se_use_item";

	/// <summary> Web 関係のURL </summary>
	public const string SnsUrl = "http://www.vendor-site.example/products/games/okazuz/";
	/// <summary>
	/// SnsImagePath is an asset path with no scheme or file extension, unlike the link constants
	/// around it.
	/// </summary>
	public const string SnsImagePath = "Sprites/Common/Sns/Image_Sns";
	public const string WebViewURL = "http://blog.vendor-site.example/p/blog-page_3.html";
	/// <summary>
	/// Neither review link uses http. They use the iOS and Android store schemes, which open the
	/// platform store app instead of a browser page, and there is one for each platform.
	/// </summary>
	public const string ReviewURLIOS = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_STORE_ID";
	public const string ReviewURLAndroid = "market://details?id=com.example.okazuzenkoku";
	public const string WikiURL = "http://www.vendor-site.example/products/games/okazuz/wiki/";
	public const string HelpURL = "http://www.vendor-site.example/products/games/okazuz/help/";
	public const string QuestionnaireURL = "https://docs.google.com/forms/d/YOUR_FORM_ID/viewform?usp=send_form";
	public const string TermsOfServiceURL = "http://www.vendor-site.example/products/games/TermsOfService.html";
	public const string SpecifiedCommercialTransactionsURL = "http://www.vendor-site.example/products/games/okazuz/SpecifiedCommercialTransactions_okazuz.html";
	public const string PrivacyPolicyURL = "http://www.vendor-corp.example/personal-information/";
	public const string ProductURL = "http://www.vendor-site.example/products/games/products.html";
	public const string TopURL = "http://blog.vendor-site.example/";

	/// <summary> チーム総合力ランクの定数 </summary>
	public const double TeamPowerS = 900;
	/// <summary>
	/// The thresholds fall from S at 900 down to F at 300. Each step is 100 except C to D, which is
	/// 50.
	/// </summary>
	public const double TeamPowerA = 800;
	public const double TeamPowerB = 700;
	public const double TeamPowerC = 550;
	public const double TeamPowerD = 500;
	public const double TeamPowerE = 400;
	public const double TeamPowerF = 300;

	/// <summary> 編成時の定数 </summary>
	public const int FielderMemberCount = 9;
	/// <summary>
	/// Fielders 9, pitchers 3 and subs 5 add up to 17, which is the value of StarMemberCount.
	/// </summary>
	public const int PitcherMemberCount = 3;
	public const int SubMemberCount = 5;
	public const int Sub2MemberCount = 9;
	public const int BenchMemberCount2 = 10;
	public const int StarMemberCount = 17;
	/// <summary>
	/// MemberCount is 401, the same as DefaultEndMemberId. With both ends inclusive, the default
	/// range from DefaultStartMemberId 1 to 401 therefore spans MemberCount ids.
	/// </summary>
	public const int MemberCount = 401;

	/// <summary> コーチ総数 </summary>
	public const int CoachCount = 39;
	/// <summary> マネージャー総数 </summary>
	public const int ManagerCount = 39;
	/// <summary> 総パワフル数 </summary>
	public const int TitleCount = 16;
	/// <summary> トレーニング項目 </summary>
	public const int TrainingTypeCount = 6;
	
	/// <summary> トレーニングのMAXレベル </summary>
	public const int NomalTrainingLevelMax = 16;
	public const int PaymentTrainingLevelMax = 20;

	/// <summary> 最初に選べるデフォルトの選手 ID</summary>
	public const int DefaultStartMemberId = 1;
	public const int DefaultEndMemberId = 401;
	/// <summary>
	/// Counting both ends, the default my-team range from 2006 to 2022 covers 17 ids (2022 − 2006 +
	/// 1), which matches StarMemberCount.
	/// </summary>
	public const int DefaultMyTeamStartId = 2006;
	public const int DefaultMyTeamEndId = 2022;

	/// <summary> 対話いらい3人朝練加算 </summary>
	public const int Dialogue2Percentage = 50;
	/// <summary> 対話ふつう1人朝練加算 </summary>
	public const int Dialogue1Percentage = 40;
	/// <summary> 対話なんでもない朝練加算 </summary>
	public const int Dialogue0Percentage = 10;
	
	/// <summary> 試合時の能力値トリガー出現のために必要な人数 </summary>
	public const int MatchAttributeTriggerMinimumMemberCount = 3;
	/// <summary>
	/// The normal trigger count of 9 equals FielderMemberCount, and the minimum of 3 is the lower
	/// bound below it.
	/// </summary>
	public const int MatchAttributeTriggerNormalMemberCount = 9;

	/// <summary> トレーニング時の2軍補正値 </summary>
	public const float TrainingSecondTeamTrainingCorrectValue = 0.5f;
	
	/// <summary> 3学年全員離脱のターン数定数 </summary>
	public const int Leave3GradeMembersTurn1 = 27;
	/// <summary>
	/// The two leave turns are 61 apart, the same gap as between the year-start turns further down.
	/// Each one falls two turns after that year's summer final: 27 follows
	/// Summer1MainTournamentsFinal at 25, and 88 follows Summer2TounamentsFinal at 86.
	/// </summary>
	public const int Leave3GradeMembersTurn2 = 88;

	/// <summary>
	/// The tournament constants are turn numbers on a calendar where each year is 61 turns long:
	/// year two starts at 62 and year three at 123. An event in a later year sits 61 turns after
	/// the same event in the year before. For example, Summer1LocalTournaments1 is 14, 14 + 61 = 75
	/// gives Summer2LocalTournaments1, and 75 + 61 = 136 gives Summer3LocalTournaments1.
	/// </summary>
	public const int Summer1LocalTournaments1 = 14;
	public const int Summer1LocalTournaments2 = 15;
	public const int Summer1LocalTournaments3 = 16;
	public const int Summer1LocalTournaments4 = 17;
	public const int Summer1LocalTournaments5 = 18;
	/// <summary>
	/// The five local rounds end at turn 18 and the main rounds begin at 21, leaving turns 19 and
	/// 20 between them. The same gap appears each summer, for example 79 to 82 and 140 to 143.
	/// </summary>
	public const int Summer1MainTournaments1 = 21;
	public const int Summer1MainTournaments2 = 22;
	public const int Summer1MainTournaments3 = 23;
	public const int Summer1MainTournaments4 = 24;
	public const int Summer1MainTournamentsFinal = 25;
	/// <summary>
	/// Autumn follows the same pattern: five qualifying rounds, then two free turns, then main
	/// rounds ending in a final. Here there are only two main rounds before the final at 38.
	/// </summary>
	public const int Autumn1QualifyingTounaments1 = 29;
	public const int Autumn1QualifyingTounaments2 = 30;
	public const int Autumn1QualifyingTounaments3 = 31;
	public const int Autumn1QualifyingTounaments4 = 32;
	public const int Autumn1QualifyingTounaments5 = 33;
	public const int Autumn1MainTounaments1 = 36;
	public const int Autumn1MainTounaments2 = 37;
	public const int Autumn1MainTounamentsFinal = 38;
	/// <summary>
	/// The spring rounds, 57 to 61, end on the turn just before SecondYearStartTurn 62. In the same
	/// way, Spring2 at 118 to 122 ends just before ThirdYearStartTurn 123.
	/// </summary>
	public const int Spring1Tounaments1 = 57;
	public const int Spring1Tounaments2 = 58;
	public const int Spring1Tounaments3 = 59;
	public const int Spring1Tounaments4 = 60;
	public const int Spring1TounamentsFinal = 61;
	public const int Summer2LocalTournaments1 = 75;
	public const int Summer2LocalTournaments2 = 76;
	public const int Summer2LocalTournaments3 = 77;
	public const int Summer2LocalTournaments4 = 78;
	public const int Summer2LocalTournaments5 = 79;
	public const int Summer2MainTournaments1 = 82;
	public const int Summer2MainTournaments2 = 83;
	public const int Summer2MainTournaments3 = 84;
	public const int Summer2MainTournaments4 = 85;
	/// <summary>
	/// The year-two and year-three summer finals are named SummerNTounamentsFinal, not
	/// MainTournamentsFinal as in year one. Each still comes right after its fourth main round.
	/// </summary>
	public const int Summer2TounamentsFinal = 86;
	public const int Autumn2QualifyingTounaments1 = 90;
	public const int Autumn2QualifyingTounaments2 = 91;
	public const int Autumn2QualifyingTounaments3 = 92;
	public const int Autumn2QualifyingTounaments4 = 93;
	public const int Autumn2QualifyingTounaments5 = 94;
	public const int Autumn2MainTounaments1 = 97;
	public const int Autumn2MainTounaments2 = 98;
	public const int Autumn2MainTounamentsFinal = 99;
	public const int Spring2Tounaments1 = 118;
	public const int Spring2Tounaments2 = 119;
	public const int Spring2Tounaments3 = 120;
	public const int Spring2Tounaments4 = 121;
	public const int Spring2TounamentsFinal = 122;
	/// <summary>
	/// Year three has summer rounds only; it has no autumn or spring constants.
	/// </summary>
	public const int Summer3LocalTournaments1 = 136;
	public const int Summer3LocalTournaments2 = 137;
	public const int Summer3LocalTournaments3 = 138;
	public const int Summer3LocalTournaments4 = 139;
	public const int Summer3LocalTournaments5 = 140;
	public const int Summer3MainTournaments1 = 143;
	public const int Summer3MainTournaments2 = 144;
	public const int Summer3MainTournaments3 = 145;
	public const int Summer3MainTournaments4 = 146;
	public const int Summer3TounamentsFinal = 147;
	/// <summary>
	/// After the last summer final at 147 come the draft at 148 and the ending at 149, so 149 is
	/// the highest turn number defined here.
	/// </summary>
	public const int DraftTurn = 148;
	public const int EndingTurn = 149;

	/// <summary>
	/// The difference between these two starts is 61. That is the year length that every repeated
	/// event above is offset by.
	/// </summary>
	public const int SecondYearStartTurn = 62;
	public const int ThirdYearStartTurn = 123;

	/// <summary> メンバーの表示状態の数 </summary>
	public const int FielderDisplayStatusCount = 6;
	public const int PitcherDisplayStatusCount = 9;
	public const int SubDisplayStatusCount = 7;
	public const int Sub2DisplayStatusCount = 3;

	/// <summary> スカウトメンバーで要求する経過ターンの数 </summary>
	public const int ScoutMemberElapsedTurn = 10;
	
	/// <summary> CPUのチームIDの始まり </summary>
	public const int CpuTeamStartTeamId = 101;
	/// <summary>
	/// If CPU team ids are consecutive from 101, nine teams cover ids 101 to 109.
	/// </summary>
	public const int CpuTeamCount = 9;

	/// <summary> 開放チュートリアルリスト数 </summary>
	public const int TutorialUnlockListCount = 9;

	/// <summary> トレーニングの成功ポイント </summary>
	public const int TrainingUltraSuccessPoint = 50;
	/// <summary>
	/// The points fall from ultra 50 through super 20 and success 10 down to failure 0. Each
	/// scoring tier is worth at least twice the tier below it.
	/// </summary>
	public const int TrainingSuperSuccessPoint = 20;
	public const int TrainingSuccessPoint = 10;
	public const int TrainingFailedPoint = 0;

	public const int CpuMatchWinReward5SerialId = 412;
	/// <summary>
	/// There are two CPU-match reward serials, one named for 5 wins and one for 9. The 9 matches
	/// CpuTeamCount.
	/// </summary>
	public const int CpuMatchWinReward9SerialId = 670;

	public const int CollectionCompleteRewardSerialId = 2027;
	public const int CollectionCompleteRewardMemberCount = 1;

	/// <summary> 最初に持つプレイヤーのLigicId </summary>
	public const int DefaultFirstMemberLigicId = 1;
	public const int DefaultScoutLigicId = 31;
	/// <summary> ガチャレベルの初期値 </summary>
	public const int DefaultLotteryLevel = 1;

    /// <summary> 各サロンの課金商品 </summary>
    public enum Purchase {
        Sponser,	//スポンサー
        Factory,	//猛練習場
        Scout,	//スカウト基地
        Kagaku,	//高学年対界
        Freezing,	//冷凍会館
    }

	public enum SceneId {
		/// <summary>
		/// Values follow declaration order starting at Logo = 0, so Title is 1, Main is 4 and Debug
		/// is 31. Inserting or reordering members changes every later value, which matters wherever
		/// a SceneId is stored or compared as an int. The values equal the S-numbers in the scene
		/// names only up to Collection = 17: there is no Clubroom or Tutorial member, so
		/// TutorialList is 18 while its scene is S19.
		/// </summary>
		Logo,
		Title,
		Opening,
		DefaultMember,
		Main,
		Training,
		Event,
		ExpExchange,
		CoachSelect,
		ManagerSelect,
		Scout,
		Contribute,
		Match,
		EnemyTeam,
		Draft,
		DeleteMember,
		Others,
		Collection,
		TutorialList,
		MyTeam,
		Ending,
		MyTeamDetails,
		CpuTeamSelect,
		CpuTeam,
		CpuMatch,
		DeleteDuplicateMember,
		ManagerReward,
		SchoolEntry,
		SchoolEdit,
		TournamentInformation,
		DbDataEdit,
		Debug,
	}

	/// <summary> 課金を購入できるかどうか </summary>
	public static bool isEnablePayment = true;
	/// <summary> 一日に使うガチャスタミナ </summary>
	public const int UseStaminaByTurn = 2;
	/// <summary> 最初に持っているチケット </summary>
	public const int FirstHaveTicket = 365;
	public const int FirstHaveTicket2 = 10;

	/// <summary> ガチャのデフォルト補正値 </summary>
	public const int FirstLotteryAdjustment = 0;

	/// <summary> インタースティシャルのTierId </summary>
	public const int AdgInterStitial1 = 0;
	/// <summary>
	/// Tier ids are consecutive from 0, with the movie tier last at 4.
	/// </summary>
	public const int AdgInterStitial2 = 1;
	public const int AdgInterStitial3 = 2;
	public const int AdgInterStitial4 = 3;
	public const int AdgInterStitialMovie = 4;

	/// <summary> ランダムイベントの発生率 </summary>
	public const int RandomEventHappenPercentage = 80;

	/// <summary> 剛球投手 トレーニング本日機 増加するスタミナ量 </summary>
	public const int AddStamina_TrainingSuperSuccess = 1;

	/// <summary> 寮 最終学年 増加するスタミナ量 </summary>
	public const int AddStamina_Ending = 1;

	/// <summary> フィールダーの能力値の並び </summary>
	public static List < string > FielderAbilityNames = new List < string > () {
		"ミート",
		"パワー",
		"走力",
		"肩力",
		"守備力",
	};
	/// <summary> ピッチャーの能力値の並び </summary>
	public static List < string > PitcherAbilityNames = new List < string > () {
		"球速",
		"コントロール",
		"スタミナ",
		"スライダー",
		"カーブ",
		"フォーク",
		"シンカー",
		"シュート",
	};
	/// <summary> 守備の能力値の並び </summary>
	public static List < string > DefenceAbilityNames = new List < string > () {
		"ピッチャー",
		"キャッチャー",
		"ファースト",
		"セカンド",
		"サード",
		"ショート",
		"外野",
	};

	/// <summary> スタミナのポイントとガチャチケットの毎日配布数 </summary>
	public static int[][] LoginBonus = new int[][] {
		//スタミナ,ガチャチケット,施設
		new int[] { 10,  1, 0 },
		new int[] { 50,  1, 1 },
		new int[] { 100, 1, 1 },
		new int[] { 110, 1, 1 },
		new int[] { 120, 1, 1 },
		new int[] { 130, 1, 1 },
		new int[] { 140, 1, 1 },
		new int[] { 150, 1, 1 },
		new int[] { 160, 1, 1 },
		new int[] { 170, 2, 2 },
		new int[] { 180, 2, 2 },
		new int[] { 190, 2, 2 },
		new int[] { 200, 2, 2 },
		new int[] { 210, 2, 2 },
		new int[] { 220, 2, 2 },
		new int[] { 230, 2, 2 },
		new int[] { 240, 2, 2 },
		new int[] { 250, 2, 2 },
		new int[] { 260, 2, 2 },
		new int[] { 270, 3, 2 },
		new int[] { 280, 3, 2 },
		new int[] { 290, 3, 2 },
		new int[] { 300, 3, 2 },
		new int[] { 200, 3, 2 },
		new int[] { 210, 3, 2 },
		new int[] { 220, 3, 2 },
		new int[] { 230, 3, 2 },
		new int[] { 240, 3, 2 },
		new int[] { 250, 3, 2 },
		new int[] { 260, 4, 3 },
		new int[] { 270, 4, 3 },
		new int[] { 280, 4, 3 },
		new int[] { 290, 4, 3 },
		new int[] { 300, 4, 3 },
		new int[] { 310, 4, 3 },
		new int[] { 320, 4, 3 },
		new int[] { 330, 4, 3 },
		new int[] { 340, 4, 3 },
		new int[] { 350, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 400, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 555, 4, 3 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 600, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 777, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 888, 5, 5 },
		new int[] { 900, 5, 5 },
		new int[] { 910, 5, 5 },
		new int[] { 920, 5, 5 },
		new int[] { 930, 5, 5 },
		new int[] { 940, 5, 5 },
		new int[] { 950, 5, 5 },
		new int[] { 960, 5, 5 },
		new int[] { 970, 5, 5 },
		new int[] { 980, 5, 5 },
		new int[] { 990, 5, 5 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 10000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 1000, 6, 6 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 20000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 2000, 10, 10 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 3000, 15, 15 },
		new int[] { 30000, 15, 15 },
		new int[] { 40000, 15, 15 },
		new int[] { 50000, 15, 15 },
		new int[] { 60000, 15, 15 },
		new int[] { 70000, 15, 15 },
		new int[] { 100000, 20, 20 }
	};

	/// <summary> 指定日経過時のスタミナのポイント配布数を返す </summary>
	public static int LoginBonusPoint(int elapsedDay)
	{
		// elapsedDay is used directly as the row index, so day 0 reads the first row and returns
		// 10 points, and day 1 returns 50. This method always reads column 0.
		try
		{
			// On a jagged array, GetLength(0) is the number of rows. A negative elapsedDay also
			// passes this test and then throws on the index below.
			if (elapsedDay < LoginBonus.GetLength(0))
			{
				return LoginBonus[elapsedDay][0];
			}
			else
			{
				// Any day at or past the end of the table gets the last row, so from then on the
				// point value stays at 100000.
				return LoginBonus[LoginBonus.GetLength(0) - 1][0];
			}
		}
		catch
		{
			// This runs on any exception, in practice a negative elapsedDay or LoginBonus having
			// been set to null. The caller gets 0 instead of an error.
			return 0	;
		}
	}
	
	/// <summary> 指定日経過時のガチャチケットの配布数を返す </summary>
	public static int LoginBonusTicket(int elapsedDay)
	{
		// This is the same lookup as LoginBonusPoint but it reads column 1. Days 0 to 8 return 1
		// ticket, and day 9 (row { 170, 2, 2 }) is the first to return 2.
		try
		{
			if (elapsedDay < LoginBonus.GetLength(0))
			{
				return LoginBonus[elapsedDay][1];
			}
			else
			{
				// Past the end of the table, the last row gives 20 tickets for every later day.
				return LoginBonus[LoginBonus.GetLength(0) - 1][1];
			}
		}
		catch
		{
			// A negative day or a null table gives 0 tickets instead of throwing.
			return 0;
		}
	}
	
	/// <summary> 指定日経過時の施設の配布数を返す </summary>
	public static int LoginBonusFacility(int elapsedDay)
	{
		// This lookup reads column 2. Day 0 returns 0, day 1 returns 1 and day 9 returns 2.
		try
		{
			if (elapsedDay < LoginBonus.GetLength(0))
			{
				return LoginBonus[elapsedDay][2];
			}
			else
			{
				// Past the end of the table, every later day gets 20 from the last row.
				return LoginBonus[LoginBonus.GetLength(0) - 1][2];
			}
		}
		catch
		{
			// Day 0 also returns 0 from the table, so a caller cannot tell this failure result
			// apart from a real value.
			return 0;
		}
	}

}
