/*
 * Runs one simulated baseball match screen: it loads both rosters, applies the player team's skill
 * and aptitude multipliers, rolls all eighteen half-innings at once, then replays them on an
 * animated scoreboard before showing results, a press page and share buttons. SetDefaultData
 * creates the score list and caches the running-total texts, so it has to run before the match
 * starts. The confirm button then runs calculatePower for both sides, setScoreList,
 * matchResultProcess and displayScore in that order. Fields carry state between these steps:
 * calculateTeamPower writes the attack and defence totals that setScore reads. setScore fills the
 * dialogue queues and the power list that dialogue later drains. Odd half-innings are the opponent
 * batting into totalScore1 and even ones the player's team into totalScore2.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class Match : MonoBehaviour
{
	/// <summary>
	/// Chooses between the two flows the methods branch on. Enemy reads the opponent from event
	/// data and saves results, points, training changes and achievements to GameData. Cpu uses the
	/// selected CPU team and changes no saved stats; on a win it unlocks the next CPU match and may
	/// grant a reward member.
	/// </summary>
	public enum MatchType
	{
		/// <summary>敵チーム</summary>
		Enemy,
		/// <summary>CPUチーム</summary>
		Cpu
	}
	
	/// <summary>
	/// Selects which side's lists and power fields a calculation touches; the player's team bats in
	/// even half-innings and the opponent in odd ones.
	/// </summary>
	public enum TeamType
	{
		/// <summary>自分チーム</summary>
		MyTeam,
		/// <summary>敵チーム</summary>
		EnemyTeam
	}

	/// <summary>
	/// Runs from 1 to 18 over the cells Score1 to Score18 and is advanced only by
	/// onCompleteHandler; reaching 19 ends the animation and enables NextButton. At 5 and 13,
	/// displayScore first checks for a skill dialogue.
	/// </summary>
	private int scoreNum = 1; //現在表示中の回のスコア
	/// <summary>
	/// Collects result lines in order: matchResultProcess puts the win or loss line first,
	/// setMatchResult and updateStatus append the rest, and the results screen concatenates them
	/// and sizes its scroll area from the entry count.
	/// </summary>
	private List<string> allResultText = new List<string>(); //試合結果リザルトの内容
	/// <summary>
	/// These four durations are halved once by OnClick_FastButton; each is read when an animation
	/// or wait starts, so halving mid-match only affects later steps.
	/// </summary>
	private float dialogueFadeInDelay = 1.2f; //掛け合いのフェードイン時間
	private float dialogueFadeOutDelay = 1.2f; //掛け合いのフェードアウト時間
	private float dialogueWaitDelay = 1.6f; //掛け合い表示終了後に表示される次のスコア表示までの遅延時間
	private float displayChangeDelay = 0.2f; //掛け合い表示時のパネル拡大時間
	#region NewspaperScene側と座標情報に関わるので編集注意
	public MatchType _MatchType;
	public GameObject BeforeMatch;
	public GameObject MatchObj;
	public GameObject MatchResult;
	public GameObject SNS;
	public GameObject MatchTotalScore1Obj;
	public GameObject MatchTotalScore2Obj;
	public GameObject ResultTotalScore1Obj;
	public GameObject ResultTotalScore2Obj;
	public Text MyTeamName;
	public Text MatchMyTeamNameText;
	public Text ResultMyTeamName;
	public Text EnemyTeamName;
	public Text MatchEnemyTeamName;
	public Text ResultEnemyTeamName;
	public Text EnemyComment;
	public Text SNSHeadText;
	public Text SNSCommentText;
	public Text MyTeamScoreText; //得点の取り出しで使用
	public Text EnemyTeamScoreText; //得点の取り出しで使用
	public Image ResultImageObj; //リザルト内の勝敗画像
	public Text ResultText; //リザルト画面にて試合の内容を表示するキャンバス
	public GameObject ScoreBoard1; //両チーム得点表示前のスコアパネル（黒背景）
	public GameObject ScoreBoard2; //両チーム得点表示後のスコアパネル（白背景）
	public GameObject ResultTextArea; //試合結果リザルトのスクロール部の画面サイズを制御
	public GameObject GetSharePointPanel; //SNSポイント獲得パネル
	public GameObject DialoguePanel; //掛け合いのアニメーションで使用する親オブジェクト
	public GameObject DialoguePrefab; //掛け合いのアニメーションで使用するプレハブ
	public RectTransform SkillScrollView; //スキル欄のスクロール先制御で使用
	public Button FacebookButton;
	public Button TwitterButton;
	public Button LineButton;
	public Button OrderSettingButton; //「スタメン変更」ボタン
	public Button EnemyTeamButton; //「選手情報」ボタン
	public Button MatchButton; //試合開始ボタン
	public Button NextButton; //次へボタン
	public Button NextSceneButton; //試合結果へボタン
	public Image EnemyImage; //試合前の敵チームの監督の画像に使用
	public Sprite LoseImage; //敗北画像
	public Sprite WinImage; //勝利画像
	public Text ResultHyphenText; //リザルトにおける得点集計の際のハイフンのテキストコンポーネント
	public Text SkillText;
	public GameObject NewspaperPanel;
	public Image NewspaperEnemyImage;
	public Text NewspaperTitle;
	public Text NewspaperEnemyComment;
	public Text NewspaperPoint;
	public Button NewspaperButton;
    public GameObject MatchStartConfirmPanel; //試合開始確認パネル
    public Button FastButton;
	public RectTransform SkillViewRect;
	public RectTransform SkillTextRect;
	public Image MyTeamTeamPowerImage;
	public Image EnemyTeamTeamPowerImage;
	public Text MyTeamTeamPowerText;
	public Text EnemyTeamPowerText;
	#endregion
	private Text totalScore1Text; //得点の取り出しで使用
	private Text totalScore2Text; //得点の取り出しで使用
	private List<MemberData> myTeamFielderList; //マイチームの試合時用の野手のリスト
	private List<MemberData> myTeamPitcherList; //マイチームの試合時用の投手のリスト
	private List<MemberData> myTeamSubList; //マイチームの試合時用の補欠のリスト
	private List<MemberData> enemyTeamFielderList; //敵チーム試合時用の野手のリスト
	private List<MemberData> enemyTeamPitcherList; //敵チーム試合時用の投手のリスト
	private List<MemberData> enemyTeamSubList; //敵チーム試合時用の補欠のリスト
	private List<double> myTeamTeamPowerList = new List<double>();  //自分チームのチーム力を格納するリスト
	/// <summary>
	/// Scratch results of the last calculateTeamPower call, for whichever team it was given;
	/// callers read them right after each call to take before and after snapshots, so any call in
	/// between overwrites them.
	/// </summary>
	private int knockPower; //打撃力
	private int mobilityPower; //機動力
	private int defencePower; //守備力
	private int pitcherPower; //投手力
	/// <summary>
	/// Attack and defence totals per side, written only by calculateTeamPower and read by setScore
	/// for every half-inning, so both sides must be calculated before setScoreList runs.
	/// </summary>
	private int myTeamAttackPower; //攻撃チーム全体の攻撃力
	private int myTeamDefencePower; //防御チーム全体の防御力（被ダメージ値の計算に使用）
	private int enemyTeamAttackPower; //攻撃チーム全体の攻撃力
	private int enemyTeamDefencePower; //防御チーム全体の防御力（被ダメージ値の計算に使用）
	/// <summary>
	/// Sum of every half-inning score of both teams; only setScoreList adds to it.
	/// </summary>
	private int totalScore; //点数
	/// <summary>
	/// totalScore1 collects odd half-innings, the opponent batting; totalScore2 collects even ones,
	/// the player's team. The player wins when totalScore1 is not above totalScore2.
	/// </summary>
	private int totalScore1; //表裏を合算したチーム1の合計得点
	private int totalScore2; //表裏を合算したチーム2の合計得点
	/// <summary>
	/// One entry per half-inning in play order, 18 after setScoreList; index scoreNum - 1 gives a
	/// cell's value and the last entry is the final bottom half.
	/// </summary>
	private List<int> allScoreList; //毎回の合計得点
	private int enemyTeamId;
	/// <summary>
	/// Both sums are added to the 1 to 30 percent rolls in setScore, so a sum of 10 turns a roll of
	/// 15 into 25 percent.
	/// </summary>
	private int rndNum_Attack; //スキルによる打撃力上昇値
	private int rndNum_Defence; //スキルによる守備力上昇値
	/// <summary>
	/// Set when a post-match training level goes up; the results screen then plays the delight
	/// sound.
	/// </summary>
	private bool trainingLevelAddFlg;
	/// <summary>
	/// Starts at 0, 1 or 2 from the start roll; the half-inning 6 pass lowers it by each skill it
	/// schedules, and half-inning 14 uses what is left as its loop bound.
	/// </summary>
	private int dialogueCount; //掛け合いスキルの発動回数
	/// <summary>
	/// Each of the dialogueCount slots has an even chance to be counted here, so it never exceeds
	/// dialogueCount.
	/// </summary>
	private int firstDialogueCount; //掛け合いスキルのうち6回終了時に発動する回数
	/// <summary>
	/// occurrenceAttributeSkillList, attributeSkillCountList and attributeOriginalList are
	/// parallel: entry i of each describes the same triggered attribute, and they are sorted and
	/// consumed from the front together.
	/// </summary>
	private List<AttributeEntity> occurrenceAttributeSkillList; //掛け合いが発動するチーム能力スキル
	private List<int> attributeSkillCountList; //チーム能力スキルの仮発動人数
	private List<List<string>> attributeOriginalList; //チーム能力スキルの仮発動条件をクリアしている名前
	/// <summary>
	/// occurrenceHarmonySkillList and harmonyOriginalList are parallel in the same way, entry i
	/// holding a harmony and the members that met it.
	/// </summary>
	private List<HarmonyEntitiy> occurrenceHarmonySkillList; //掛け合いが発動するハーモニー
	private List<List<MemberEntity>> harmonyOriginalList; //ハーモニー発動条件を満たしているキャラクターを含んだリスト
	/// <summary>
	/// Set by SetTeamData from EnemyTeamDetailList and later read for scoreboard names, point
	/// rewards and press comments, so an Enemy match needs it before the match starts.
	/// </summary>
	private EnemyTeamDetailEntity enemyTeamData; //対戦する敵チームの情報を格納するDBデータ
	/// <summary>
	/// The three attribute use lists form parallel queues: setScore appends an inning key
	/// (half-inning / 2) with the skill and its message, and dialogue removes index 0 of all three
	/// once shown.
	/// </summary>
	private List<int> useAttributeIndexList = new List<int>(); //使用された掛け合いスキルの回（スコアボードの番号に一致）
	private List<AttributeEntity> useAttributeSkillList = new List<AttributeEntity>(); //掛け合いスキルデータ
	private List<string> useAttributeCommentList = new List<string>(); //掛け合いスキルコメント
	/// <summary>
	/// The harmony use lists are queued and drained the same way as the attribute ones, keyed by
	/// half-inning / 2.
	/// </summary>
	private List<int> useHarmonySkillIndexList = new List<int>(); //使用された掛け合いスキルの回（スコアボードの番号に一致）
	private List<HarmonyEntitiy> useHarmonySkillList = new List<HarmonyEntitiy>(); //掛け合いスキルデータ
	private List<string> useHarmonySkillCommentList = new List<string>(); //掛け合いスキルコメント
	/// <summary>
	/// Built in SetTeamData and reused by setNewspaperPanelData to load the same portrait on the
	/// press page.
	/// </summary>
	private string enemyPicturePath; //敵チームの監督画像のパス
	private DateTime preGetTime;
	private bool wait;
	private bool isDisplayNewspaper; //新聞描画中フラグ
	private int snsShareCount; //SNSポイント獲得回数
	/// <summary>
	/// Set while the confirm handler runs so a second tap does nothing; the whole simulation
	/// finishes synchronously before it is cleared.
	/// </summary>
	private bool lockFlg;

	#region Overrideメソッド
	//============================================================
	//Overrideメソッド
	//============================================================
	void OnEnable()
	{
		// Subscribes while the object is enabled; OnDisable removes the same handlers so the
		// singleton stops calling this component once it is disabled.
		SingletonMonoBehaviour<PauseController>.Instance.OnPause += onPause;
		SingletonMonoBehaviour<PauseController>.Instance.OnRestart += onRestart;
	}

	void OnDisable()
	{
		SingletonMonoBehaviour<PauseController>.Instance.OnPause -= onPause;
		SingletonMonoBehaviour<PauseController>.Instance.OnRestart -= onRestart;
        // Also hides ad slot 2, which the press page may have shown through ShowCustomSizeAd(2).
        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(2);
    }
	#endregion
	
	#region publicメソッド
	//============================================================
	//publicメソッド
	//============================================================
	/// <summary>
	/// 自チーム初期設定
	/// </summary>
	/// <remarks>
	/// シーン読み込み時に設定する処理で、データの内容に依存せず処理の内容に依存するデータを設定する
	/// シーン読み込み時は、読み込みデータの設定前に、必ずここの処理を行うこと
	/// 　
	/// 引数　：　なし 
	/// 戻り値：　なし
	/// </remarks>
	public void SetDefaultData()
	{
		// Only Enemy matches touch scene ids and match flags; a Cpu match leaves those GameData
		// values as they were.
		switch(_MatchType)
		{
			case MatchType.Enemy:
			{
                #region ゲームデータ設定
                // 現在のシーンIDを、S12_Match(試合)に更新する
                SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)ScenesId.S12_Match;
				
				// 盗塁成功時の試合中断時用データの削除
				if (SingletonMonoBehaviour<GameData>.Instance.IsMoveMatchScene) {
					SingletonMonoBehaviour<GameData>.Instance.IsMoveMatchScene = false;
				}
				
				// Clears the end and training flags for the new match;
				// OnClick_MatchStartConfirmYesButton sets IsEndMatch back to true once the result
				// is computed.
				SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = false;
				SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
				SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S12_Match;
                #endregion
			}
				break;
		}

		//自チーム画面初期設定
		MyTeamName.text = SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校";
		// allScoreList must exist before setScoreList adds to it, and the two cached Text
		// components are the running totals that displayScore2 parses, so this setup has to
		// precede the match start.
		allScoreList = new List<int>();
		totalScore1Text = MatchTotalScore1Obj.GetComponent<Text>();
		totalScore2Text = MatchTotalScore2Obj.GetComponent<Text>();
		snsShareCount=0;

		
		#region 広告
		// The bottom banner shown here is hidden again by the confirm handler when the match
		// begins.
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
        AdManager.ShowInterAd(0);
        #endregion

	}
	
	/// <summary>
	/// 試合データ設定
	/// </summary>
	/// <remarks>
	/// 対戦チームデータの設定を行う
	/// </remarks>
	public void SetTeamData()
	{
		#region 試合データ設定
		// Fills both teams' match lists and the pre-match header for the chosen match type, then
		// shows each team's power with aptitude included.
		switch(_MatchType)
		{
			case MatchType.Enemy:
			{
				List<EventEntity> eventList = SingletonMonoBehaviour<GameData>.Instance.EventList; //イベント情報のDBデータ
				
				//試合開始時の敵チーム情報設定
				if (0 < eventList.Count)
				{
					// The loop does not stop at a hit, so when several events carry an opponent
					// id, the last one in EventList sets the comment, portrait and team.
					foreach (EventEntity eventDb in eventList)
					{
						//夏終了イベント　または　敵チーム情報を持つイベントの場合（交流戦抽選イベント　または　敵チームとの試合イベント）
						if(eventDb.EnemyTeamId != 0 && eventDb.EnemyTeamId != null)
						{
							//監督のコメント設定
							EnemyComment.text = eventDb.Message.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
							
							//敵チームID設定
							enemyTeamId = (int)eventDb.EnemyTeamId;
							
							//敵チーム監督の画像
							enemyPicturePath = "Sprites/Common/Member/" + eventDb.PictureId.ToString();
							EnemyImage.sprite = Resources.Load<Sprite>(enemyPicturePath);
							
							//敵チーム情報
							enemyTeamData = SingletonMonoBehaviour<DbData>.Instance.EnemyTeamDetailList[enemyTeamId-1]; //Idの0オリジンによるずれ防止対策で-1
							EnemyTeamName.text = enemyTeamData.Name.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName); //敵チーム名
						}
					}
				}
				
				//自チームのプレイヤーを格納
				myTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
				myTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
				myTeamSubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
				
				//DBデータを通す（スクリプタブルオブジェクトのデータの不具合　またはDB側の　不具合　を防ぐためにDB経由で取得をしている）
				enemyTeamFielderList = new List<MemberData>();
				enemyTeamPitcherList = new List<MemberData>();
				enemyTeamSubList = new List<MemberData>();
				
				// 敵チーム一覧取得
				List<EnemyEntity> enemyTeamDbList = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList(enemyTeamData.TeamId);
				SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId = enemyTeamData.TeamId;
				SingletonMonoBehaviour<GameData>.Instance.Save();

				int notDefaultMemberCount = 0;
				// Walks batting orders 1 to fielders + pitchers + subs, each order taking the
				// first roster row with that BattingOrder. Orders up to FielderMemberCount become
				// fielders, the next PitcherMemberCount pitchers and the rest subs; if those
				// counts were 9 and 3, order 11 would land in the pitcher list. Orders with no row
				// are skipped, so a list can come out shorter.
				for(int i=0; i<ConstValue.FielderMemberCount+ConstValue.PitcherMemberCount+ConstValue.SubMemberCount; i++)
				{
					foreach (EnemyEntity enemyMember in enemyTeamDbList)
					{
						if(enemyMember.BattingOrder == i+1)
						{
							if(i < ConstValue.FielderMemberCount)
							{
								enemyTeamFielderList.Add(new MemberData(enemyMember));
							}
							else if(i < ConstValue.FielderMemberCount + ConstValue.PitcherMemberCount)
							{
								enemyTeamPitcherList.Add(new MemberData(enemyMember));
							}
							else
							{
								enemyTeamSubList.Add(new MemberData(enemyMember));
							}
									
							notDefaultMemberCount++;
							break;
						}
					}
				}
				
				SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList = enemyTeamFielderList;
				SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList = enemyTeamPitcherList;
				SingletonMonoBehaviour<GameData>.Instance.EnemySubList = enemyTeamSubList;

			}
				break;
				
			//CPUチーム
			default:
				// Cpu matches use the player's separate CPU-match lineup and the CPU roster lists,
				// both through MemberDataDeepCopy.
				myTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
				myTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList);
				myTeamSubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List);
				
				enemyTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuFielderList);
				enemyTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList);
				enemyTeamSubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuSubList);
				
				// Finds the selected CPU team by TeamId to fill name, comment and leader portrait;
				// the first match ends the search.
				foreach (CpuTeamDetailEntity cpuTeamDetail in SingletonMonoBehaviour<DbData>.Instance.CpuTeamDetailList)
				{
					//敵チーム名・1行で解説欄
					if (cpuTeamDetail.TeamId == SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.TeamId)
					{
						EnemyTeamName.text = cpuTeamDetail.Name; //敵チーム名
						EnemyComment.text = cpuTeamDetail.Comment.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
						
						//敵チーム監督の画像
						enemyPicturePath = "Sprites/Common/Member/" + cpuTeamDetail.LeaderPicturePath;
						EnemyImage.sprite = Resources.Load<Sprite>(enemyPicturePath);
						
						break;
					}
				}

				break;
		}
		#endregion
		
		#region チーム力計算の表示
		// calcAptitude is true here; after calculatePower rearranges the lineups, the display is
		// refreshed with false.
		reDisplayTeamPower(TeamType.MyTeam, true);
		reDisplayTeamPower(TeamType.EnemyTeam, true);
		#endregion
	}
	
	/// <summary>
	/// チーム力を再表示する
	/// </summary>
	/// <remarks>
	/// ここで画像の貼り付けも行う
	/// 引数１　TeamType　計算を行うチーム
	/// 引数２　bool　適正を計算に含めるか
	/// 戻り値：　なし
	/// </remarks>
	private void reDisplayTeamPower(TeamType teamType, bool calcAptitude)
	{
		// Recomputes one side's power with GameDataCalculate.CalculateTeamPower, writes it as text
		// and picks the matching sprite; it only updates the UI and leaves the attack and defence
		// fields alone.
		if (teamType == TeamType.MyTeam)
		{
			//チーム力計算
			double teamPower = GameDataCalculate.CalculateTeamPower(myTeamFielderList, myTeamPitcherList, myTeamSubList, GameDataCalculate.TeamType.MyTeam, calcAptitude);
			
			//チーム力表示
			MyTeamTeamPowerText.text = teamPower.ToString();
			
			//TeamPower5種類画像の貼り付け
			MyTeamTeamPowerImage.sprite = GameDataDisplay.TeamPowerToSprite(teamPower);
		}
		else
		{
			//チーム力計算
			double teamPower = GameDataCalculate.CalculateTeamPower(enemyTeamFielderList, enemyTeamPitcherList, enemyTeamSubList, GameDataCalculate.TeamType.EnemyTeam, calcAptitude);
			
			//チーム力表示
			EnemyTeamPowerText.text = teamPower.ToString();
			
			//TeamPower5種類画像の貼り付け
			EnemyTeamTeamPowerImage.sprite = GameDataDisplay.TeamPowerToSprite(teamPower);
		}
	}
	#endregion
	
	#region Clickイベントメソッド
	//============================================================
	//Clickイベントメソッド
	//============================================================
	/// <summary>
	/// 紅白戦開始ボタン実行処理
	/// </summary>
	public void OnClick_MatchStartButton()
	{
		// Only opens the confirmation panel; the match itself starts from
		// OnClick_MatchStartConfirmYesButton.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		//試合開始確認ダイアログを表示する
		MatchStartConfirmPanel.SetActive(true);
	}
	
	/// <summary>
	/// 試合開始確認ダイアログ「はい」ボタン実行処理
	/// </summary>
	public void OnClick_MatchStartConfirmYesButton()
	{
		// lockFlg blocks re-entry from a double tap while the simulation below runs.
		if (!lockFlg) { 
			lockFlg = true;
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            
            //試合開始確認ダイアログを非表示にする
            MatchStartConfirmPanel.SetActive(false);
			
            //試合開始ボタンを非アクティブにする
			MatchButton.interactable = false;
			
			//バナーの非表示
			AdManager.HideBanner(AdManager.BannerPosition.Bottom);
			
			//対戦・紅白前テキストオブジェクトを非表示にする
			BeforeMatch.SetActive(false);
			
			//スコアボードの描画・非描画
			MatchObj.SetActive(true);
			ScoreBoard1.SetActive(true);
			
			//自チーム名設定
			MatchMyTeamNameText.text = SingletonMonoBehaviour<GameData>.Instance.SchoolName;
			
			//敵チーム名設定
			if(_MatchType == MatchType.Enemy)
			{
				// Scoreboard names can contain {SchoolName} and {Area} placeholders, which are
				// replaced with the player's school and prefecture names.
				MatchEnemyTeamName.text = enemyTeamData.ScoreboardName.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName); //敵チーム名
			}
			else
			{
				MatchEnemyTeamName.text = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.ScoreboardName.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName); //敵チーム名
			}
			
			//打順・ポジションの計算
			calculatePower(TeamType.MyTeam);
			calculatePower(TeamType.EnemyTeam);
			
			//掛け合いスキル発動回数判定（2回：50% / 1回：40% / 0回：10%）
			int random = UnityEngine.Random.Range(0,100);
			
			if (random < ConstValue.Dialogue2Percentage)
			{
				dialogueCount = 2;
			} 
			else if (random < ConstValue.Dialogue2Percentage + ConstValue.Dialogue1Percentage)
			{
				dialogueCount = 1;
			}
			else
			{
				dialogueCount = 0;
			}
			
			Debug.Log("DialogueCount : " + dialogueCount);
			
			// 初回発動判定
			firstDialogueCount = 0;	// 初期化
			if(0 < dialogueCount)
			{
				// Each scheduled dialogue has a 50 percent chance to be placed at half-inning 6,
				// the rest stay for half-inning 14; with dialogueCount 2, rolls of 30 and 80 give
				// firstDialogueCount 1.
				for(int i=0; i<dialogueCount; i++)
				{
					random = UnityEngine.Random.Range(0,100);
					if (random < 50)
					{
						firstDialogueCount++; //掛け合いスキル発動回数のうち6回終了時に発動する回数（0～2が格納される）
					}
				}
			}
			
			//試合シミュレート
			setScoreList();
			matchResultProcess();

			if(_MatchType == MatchType.Enemy)
            {
				// For Enemy matches the outcome is saved before any animation plays, so IsEndMatch
				// and the saved results already reflect the finished match.
				SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = true;
				SingletonMonoBehaviour<GameData>.Instance.Save();
			}

			// displayScore starts an iTween chain and returns at once, so lockFlg is cleared while
			// the scoreboard is still animating.
			displayScore();
			lockFlg=false;
		}
	}
	#endregion

	#region privateメソッド
	//============================================================
	//privateメソッド
	//============================================================
	/// <summary>
	/// Power計算
	/// </summary>
	/// <remarks>
	/// チームのパワーを計算する
	/// </remarks>
	private void calculatePower(TeamType teamType)
	{
		// My team gets batting order and positions first, then four stat passes whose multipliers
		// compound in this order. setAttributeAndHarmony only decides which attribute and harmony
		// skills are candidates; their stat effects are applied later from setScore.
		if (teamType == TeamType.MyTeam)
		{
			//打順・ポジションの計算
			myTeamFielderList = GameDataCalculate.CalculateBattingOrder(myTeamFielderList, GameDataCalculate.TeamType.MyTeam);
			myTeamFielderList = GameDataCalculate.CalculatePosition(myTeamFielderList, GameDataCalculate.TeamType.MyTeam);
			
			//メンバースキルによるステータス変化
			setMemberSkill();
			
			// スタッフ適正によるステータス変化
			setStaffAptitude();
			
			// ご当地効果によるステータス変化
			setPrefectureEffect();
			
			// チーム能力・ハーモニースキルによるステータス変化
			setAttributeAndHarmony();
		}
		else
		{
			//打順・ポジションの計算
			enemyTeamFielderList = GameDataCalculate.CalculateBattingOrder(enemyTeamFielderList, GameDataCalculate.TeamType.EnemyTeam);
			enemyTeamFielderList = GameDataCalculate.CalculatePosition(enemyTeamFielderList, GameDataCalculate.TeamType.EnemyTeam);
		}
		
		#region チーム力計算の再計算
		// calculateTeamPower refreshes this side's attack and defence totals that setScore uses;
		// reDisplayTeamPower then refreshes the shown power without aptitude.
		calculateTeamPower(teamType);
		reDisplayTeamPower(teamType, false);
		#endregion
	}

	/// <summary>
	/// メンバースキルによるステータス変化
	/// </summary>
	/// <remarks>
	/// メンバー個々の発動率に合わせて発動した数だけ、攻撃値＋防御値が変化する
	/// </remarks>
	private void setMemberSkill()
	{
		//それぞれのチームのプレイヤー
		List<List<MemberData>> allMemberList = new List<List<MemberData>>();
		// Covers only the player's three lists; opponents never roll member skills.
		allMemberList.Add(myTeamFielderList);
		allMemberList.Add(myTeamPitcherList);
		allMemberList.Add(myTeamSubList);
		
		foreach (List<MemberData> memberList in allMemberList)
		{
			foreach (MemberData member in memberList)
			{
				//選手スキルデータ
				List<MemberSkillEntity> skillList = SingletonMonoBehaviour<DbData>.Instance.getMemberSkills(SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId).MemberId);
				
				//メンバースキルを持っているか
				if(0 < skillList.Count)
				{
					//メンバースキルの発動判定
					foreach (MemberSkillEntity memberSkill in skillList)
					{
						//発動判定
						int trigger = UnityEngine.Random.Range(0,100);
						if (trigger < memberSkill.TriggerPercentage) {
							//メンバースキルの表示
							SkillText.text += SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId).Name + "が<color=#ff7800>" + memberSkill.Name + "</color>を発動！\n";
							
							//発動中の試合みではランダム数が固定されてしまうが、攻撃力と守備力を別々に補正したい
							//よって1回追加で判定する
							
							//攻撃スタッツの計算
							int attackBonus = UnityEngine.Random.Range(memberSkill.RandomNumAttackMin, memberSkill.RandomNumAttackMax + 1);
							AppendSkillMessage("打撃安定感", attackBonus);
							// These totals build up across every triggered skill and are never
							// reset; setScore adds them to the player's half-innings only.
							rndNum_Attack += attackBonus;
							
							//守備スタッツの計算
							int defenceBonus = UnityEngine.Random.Range(memberSkill.RandomNumDefenseMin, memberSkill.RandomNumDefenseMax + 1);
							AppendSkillMessage("守備安定感", defenceBonus);
							rndNum_Defence += defenceBonus;
							
							// A blank line follows only when at least one change line was written,
							// since AppendSkillMessage writes nothing for 0.
							if(attackBonus != 0 || defenceBonus != 0) {
								SkillText.text += "\n";
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// スタッフ適正によるステータス変化
	/// </summary>
	/// <remarks>
	/// 監督スキル・管理スキルの発動判定及びチーム力への反映を行う
	/// </remarks>
	private void setStaffAptitude()
	{
		//試合は敵チームのみ
		if (_MatchType == MatchType.Enemy)
		{
			//監督スキル・管理スキルの発動判定
			for(int i=0; i<2; i++)
			{
				switch(i)
				{
					//監督スキル
					case 0:
						// GameData.Coach is 1-based, hence - 1 when indexing CoachList; the skill
						// row is then loaded by that coach's SkillId.
						CoachSkillEntity coachSkill = SingletonMonoBehaviour<DbData>.Instance.getCoachSkill(SingletonMonoBehaviour<DbData>.Instance.CoachList[SingletonMonoBehaviour<GameData>.Instance.Coach-1].SkillId);

						//発動判定
						if (UnityEngine.Random.Range(0,100) < coachSkill.TriggerPercentage)
						{
							//ステータスに変化があるかチェック（ひとつでも100以外が含まれていれば通過）
							if (coachSkill.Meet != 100 || coachSkill.Power != 100 || coachSkill.Run != 100 || coachSkill.Throw != 100 || coachSkill.Defensive != 100 || coachSkill.Speed != 100 || coachSkill.Control != 100 || coachSkill.Stamina != 100 || coachSkill.Slider != 100 || coachSkill.Curve != 100 || coachSkill.Fork != 100 || coachSkill.Sinker != 100 || coachSkill.Shoot != 100)
							{
								//現在監督スキルの表示
								SkillText.text += "監督スキル<color=#ff7800>" + coachSkill.Name + "</color>が発動！\n";
								
								//発動前のチーム能力値を取得
								calculateTeamPower(TeamType.MyTeam);
								double preKnockPower = (double)knockPower;
								double preMobilityPower = (double)mobilityPower;
								double preDefencePower = (double)defencePower;
								double prePitcherPower = (double)pitcherPower;
								
								//ステータスに影響を与える（自チームのみ）
								for(int j=0; j<3; j++)
								{
									List<MemberData> allMemberList = new List<MemberData>();
									switch(j)
									{
										case 0:
											allMemberList = myTeamFielderList;
											break;
										case 1:
											allMemberList = myTeamPitcherList;
											break;
										case 2:
											allMemberList = myTeamSubList;
											break;
									}
									
									foreach (MemberData member in allMemberList)
									{
										//成長率を考慮
										member.StatusList[0] = member.StatusList[0] * (coachSkill.Meet / 100d); //SpecialPlay1
										member.StatusList[1] = member.StatusList[1] * (coachSkill.Power / 100d); //SpecialPlay2
										member.StatusList[2] = member.StatusList[2] * (coachSkill.Run / 100d); //走力
										member.StatusList[3] = member.StatusList[3] * (coachSkill.Throw / 100d); //肩力
										member.StatusList[4] = member.StatusList[4] * (coachSkill.Defensive / 100d); //守備範囲
										member.StatusList[5] = member.StatusList[5] * (coachSkill.Speed / 100d); //捕球
										member.StatusList[6] = member.StatusList[6] * (coachSkill.Control / 100d); //送球術
										member.StatusList[7] = member.StatusList[7] * (coachSkill.Stamina / 100d); //スタミナ
										member.StatusList[8] = member.StatusList[8] * (coachSkill.Slider / 100d); //SpecialPlay3
										member.StatusList[9] = member.StatusList[9] * (coachSkill.Curve / 100d); //SpecialPlay4
										member.StatusList[10] = member.StatusList[10] * (coachSkill.Fork / 100d); //制球力
										member.StatusList[11] = member.StatusList[11] * (coachSkill.Sinker / 100d); //緩急
										member.StatusList[12] = member.StatusList[12] * (coachSkill.Shoot / 100d); //変化球
									}
								}
								
								#region チーム力計算の再計算
								// Recalculating also refreshes myTeamAttackPower and
								// myTeamDefencePower, which setScore uses.
								calculateTeamPower(TeamType.MyTeam);
								#endregion
								
								//発動後のチーム能力値を取得
								double postKnockPower = (double)knockPower;
								double postMobilityPower = (double)mobilityPower;
								double postDefencePower = (double)defencePower;
								double postPitcherPower = (double)pitcherPower;
								
								//発動前後の差分を表示する
								AppendSkillMessage("打撃力", postKnockPower - preKnockPower);
								AppendSkillMessage("機動力", postMobilityPower - preMobilityPower);
								AppendSkillMessage("守備力", postDefencePower - preDefencePower);
								AppendSkillMessage("投手力", postPitcherPower - prePitcherPower);
								SkillText.text += "\n";
							}
						}
						
						break;
						
					//管理スキル
					case 1: //管理スキル
						
						// Manager is also 1-based. Unlike the coach branch, this applies the
						// multipliers and recalculates without writing anything to SkillText.
						ManagerSkillEntity managerSkill = SingletonMonoBehaviour<DbData>.Instance.getManagerSkill(SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.Manager-1].SkillId);
						
						//発動判定
						if (UnityEngine.Random.Range(0,100) < managerSkill.TriggerPercentage)
						{
							//ステータスに変化があるかチェック（ひとつでも100以外が含まれていれば通過）
							if (managerSkill.Meet != 100 || managerSkill.Power != 100 || managerSkill.Run != 100 || managerSkill.Throw != 100 || managerSkill.Defensive != 100 || managerSkill.Speed != 100 || managerSkill.Control != 100 || managerSkill.Stamina != 100 || managerSkill.Slider != 100 || managerSkill.Curve != 100 || managerSkill.Fork != 100 || managerSkill.Sinker != 100 || managerSkill.Shoot != 100)
							{
								calculateTeamPower(TeamType.MyTeam);
								
								//ステータスに影響を与える（自チームのみ）
								for(int j=0; j<3; j++)
								{
									List<MemberData> allMemberList = new List<MemberData>();
									switch(j)
									{
										case 0:
											allMemberList = myTeamFielderList;
											break;
										case 1:
											allMemberList = myTeamPitcherList;
											break;
										case 2:
											allMemberList = myTeamSubList;
											break;
									}
									
									foreach (MemberData member in allMemberList)
									{
										//成長率を考慮
										member.StatusList[0] = member.StatusList[0] * (managerSkill.Meet / 100.0d); //SpecialPlay1
										member.StatusList[1] = member.StatusList[1] * (managerSkill.Power / 100.0d); //SpecialPlay2
										member.StatusList[2] = member.StatusList[2] * (managerSkill.Run / 100.0d); //走力
										member.StatusList[3] = member.StatusList[3] * (managerSkill.Throw / 100.0d); //肩力
										member.StatusList[4] = member.StatusList[4] * (managerSkill.Defensive / 100.0d); //守備範囲
										member.StatusList[5] = member.StatusList[5] * (managerSkill.Speed / 100.0d); //捕球
										member.StatusList[6] = member.StatusList[6] * (managerSkill.Control / 100.0d); //送球術
										member.StatusList[7] = member.StatusList[7] * (managerSkill.Stamina / 100.0d); //スタミナ
										member.StatusList[8] = member.StatusList[8] * (managerSkill.Slider / 100.0d); //SpecialPlay3
										member.StatusList[9] = member.StatusList[9] * (managerSkill.Curve / 100.0d); //SpecialPlay4
										member.StatusList[10] = member.StatusList[10] * (managerSkill.Fork / 100.0d); //制球力
										member.StatusList[11] = member.StatusList[11] * (managerSkill.Sinker / 100.0d); //緩急
										member.StatusList[12] = member.StatusList[12] * (managerSkill.Shoot / 100.0d); //変化球
									}
								}
								
								#region チーム力計算の再計算
								calculateTeamPower(TeamType.MyTeam);
								#endregion
							}
						}
						
						break;
				}
			}
		}
	}

	/// <summary>
	/// ご当地効果によるステータス変化
	/// </summary>
	private void setPrefectureEffect()
	{
		//それぞれのチームのプレイヤー
		List<List<MemberData>> allMemberList = new List<List<MemberData>>();
		allMemberList.Add(myTeamFielderList);
		allMemberList.Add(myTeamPitcherList);
		allMemberList.Add(myTeamSubList);

		foreach (List<MemberData> memberList in allMemberList)
		{
			// Every player member whose PrefectureId equals the player's prefecture applies the
			// prefecture multipliers to the whole team once more, so two such members with a ratio
			// of 105 give 1.05 × 1.05 = 1.1025.
			foreach (MemberData member in memberList)
			{
				MemberEntity memberDb = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId);
				
				//判定
				if(memberDb.PrefectureId == SingletonMonoBehaviour<GameData>.Instance.PrefectureId)
				{
					//ご当地効果の取得
					PrefectureEntity prefecture = SingletonMonoBehaviour<DbData>.Instance.PrefectureList[SingletonMonoBehaviour<GameData>.Instance.PrefectureId];
					
					//ステータスに変化があるかチェック（ひとつでも100以外が含まれていれば通過）
					if (prefecture.Meet != 100 || prefecture.Power != 100 || prefecture.Run != 100 || prefecture.Throw != 100 || prefecture.Defensive != 100 || prefecture.Speed != 100 || prefecture.Control != 100 || prefecture.Stamina != 100 || prefecture.Slider != 100 || prefecture.Curve != 100 || prefecture.Fork != 100 || prefecture.Sinker != 100 || prefecture.Shoot != 100)
					{
						//ご当地効果の表示
						SkillText.text += memberDb.Name + "がご当地<color=#ff7800>" + SingletonMonoBehaviour<GameData>.Instance.PrefectureName + "</color>を発動！\n";
						
						//発動前のチーム能力値を取得
						calculateTeamPower(TeamType.MyTeam);
						double preKnockPower = (double)knockPower;
						double preMobilityPower = (double)mobilityPower;
						double preDefencePower = (double)defencePower;
						double prePitcherPower = (double)pitcherPower;
						
						//ステータスに影響を与える（自チームのみ）
						for(int i=0; i<3; i++)
						{
							List<MemberData> allMemberListTemp = new List<MemberData>();
							switch(i)
							{
								case 0:
									allMemberListTemp = myTeamFielderList;
									break;
								case 1:
									allMemberListTemp = myTeamPitcherList;
									break;
								case 2:
									allMemberListTemp = myTeamSubList;
									break;
								default:
									allMemberListTemp = new List<MemberData>();
									break;
							}
							
							foreach (MemberData memberTemp in allMemberListTemp)
							{
								//成長率を考慮
								memberTemp.StatusList[0] = memberTemp.StatusList[0] * (prefecture.Meet / 100d); //SpecialPlay1
								memberTemp.StatusList[1] = memberTemp.StatusList[1] * (prefecture.Power / 100d); //SpecialPlay2
								memberTemp.StatusList[2] = memberTemp.StatusList[2] * (prefecture.Run / 100d); //走力
								memberTemp.StatusList[3] = memberTemp.StatusList[3] * (prefecture.Throw / 100d); //肩力
								memberTemp.StatusList[4] = memberTemp.StatusList[4] * (prefecture.Defensive / 100d); //守備範囲
								memberTemp.StatusList[5] = memberTemp.StatusList[5] * (prefecture.Speed / 100d); //捕球
								memberTemp.StatusList[6] = memberTemp.StatusList[6] * (prefecture.Control / 100d); //送球術
								memberTemp.StatusList[7] = memberTemp.StatusList[7] * (prefecture.Stamina / 100d); //スタミナ
								memberTemp.StatusList[8] = memberTemp.StatusList[8] * (prefecture.Slider / 100d); //SpecialPlay3
								memberTemp.StatusList[9] = memberTemp.StatusList[9] * (prefecture.Curve / 100d); //SpecialPlay4
								memberTemp.StatusList[10] = memberTemp.StatusList[10] * (prefecture.Fork / 100d); //制球力
								memberTemp.StatusList[11] = memberTemp.StatusList[11] * (prefecture.Sinker / 100d); //緩急
								memberTemp.StatusList[12] = memberTemp.StatusList[12] * (prefecture.Shoot / 100d); //変化球
							}
						}
						
						#region チーム力計算の再計算
						calculateTeamPower(TeamType.MyTeam);
						#endregion
						
						//発動後のチーム能力値を取得
						double postKnockPower = (double)knockPower;
						double postMobilityPower = (double)mobilityPower;
						double postDefencePower = (double)defencePower;
						double postPitcherPower = (double)pitcherPower;
						
						//発動前後の差分を表示する
						AppendSkillMessage("打撃力", postKnockPower - preKnockPower);
						AppendSkillMessage("機動力", postMobilityPower - preMobilityPower);
						AppendSkillMessage("守備力", postDefencePower - preDefencePower);
						AppendSkillMessage("投手力", postPitcherPower - prePitcherPower);
						SkillText.text += "\n";
					}
				}
			}
		}
	}
	
	/// <summary>
	/// チーム能力＆ハーモニースキル発動判定
	/// </summary>
	/// <remarks>
	/// パーセンテージに合わせて発動するスキルを決定する
	/// </remarks>
	private void setAttributeAndHarmony()
	{
		// チーム能力スキル判定
		// 初期化
		List<int> attributeCountList = new List<int>();
		List<List<string>> originalNameList = new List<List<string>>();
		occurrenceAttributeSkillList = new List<AttributeEntity>(); //発動確定した掛け合いスキル
		attributeSkillCountList = new List<int>(); //発動確定したチーム能力スキルの発動人数を格納する別途リスト
		// One counter and one name list per attribute row, indexed by AttributeId - 1.
		for(int i=0; i<SingletonMonoBehaviour<DbData>.Instance.AttributeList.Count; i++)
		{
			attributeCountList.Add(0);
			originalNameList.Add(new List<string>());
		}
			
		// 出場予定全選手のカウント
		for(int i=0; i<3; i++)
		{
			List<MemberData> memberList = new List<MemberData>();
			switch(i)
			{
				case 0:
					memberList = myTeamFielderList;
					break;
					
				case 1:
					memberList = myTeamPitcherList;
					break;
					
				case 2:
					memberList = myTeamSubList;
					break;
			}

			foreach (MemberData member in memberList)
			{
				//メンバー情報取得
				MemberEntity memberDb = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId);

				// AttributeId must lie between 1 and AttributeList.Count for these lookups.
				attributeCountList[memberDb.AttributeId-1]++;
				originalNameList[memberDb.AttributeId-1].Add(memberDb.Name);
			}
		}

		// 発動条件を満たしているスキルを確認
		attributeOriginalList = new List<List<string>>();
		int checkCnt = 0; //チェック対象のインデックス
		foreach (int attributeCount in attributeCountList)
		{
			// 条件を満たしていたら発動
			if(ConstValue.MatchAttributeTriggerMinimumMemberCount <= attributeCount)
			{
				AttributeEntity attribute = SingletonMonoBehaviour<DbData>.Instance.AttributeList[checkCnt];
				double rate = attribute.TriggerPercentage;
				int random = UnityEngine.Random.Range(0,100);
				if(random < rate)
				{
					occurrenceAttributeSkillList.Add(attribute);
					attributeSkillCountList.Add(attributeCount);
					attributeOriginalList.Add(originalNameList[checkCnt]);
				}
			}
			
			checkCnt++;
		}

		// ハーモニー判定
		List<MemberData> harmonyFullMemberList = new List<MemberData>();//フルメンバーのリスト
		occurrenceHarmonySkillList = new List<HarmonyEntitiy>(); //発動確定した掛け合いスキル
		for(int i=0; i<3; i++)
		{
			switch(i)
			{
				case 0:
					foreach (MemberData md in myTeamFielderList)
					{
						harmonyFullMemberList.Add(md);
					}
					break;
					
				case 1:
					foreach (MemberData md in myTeamPitcherList)
					{
						harmonyFullMemberList.Add(md);
					}
					break;
					
				case 2:
					foreach (MemberData md in myTeamSubList)
					{
						harmonyFullMemberList.Add(md);
					}
					break;
			}
		}

		harmonyOriginalList = new List<List<MemberEntity>>();

		// ハーモニー発動に必要な選手の人数取得のため、ハーモニーのマスタを一括取得(Harmony2Masta)
		List<Harmony2Entity> harmony2List = SingletonMonoBehaviour<DbData>.Instance.Harmony2List;
		// Harmony ids run from 1 to the HarmonyId of the last Harmony2List row, so that row should
		// carry the highest id. For each id, the required MemberIds are all rows with that
		// HarmonyId.
		for(int i=1; i<harmony2List[harmony2List.Count-1].HarmonyId+1 ; i++ )
		{
			//必要人数選手リスト格納用
			List<MemberEntity> occurrenceMemberList = new List<MemberEntity>();

			// 必要人数取得
			List<int> memberIdList = new List<int>();
			foreach (Harmony2Entity harmonyDataDb in harmony2List)
			{
				//ハーモニーIdリストを取得
				if(harmonyDataDb.HarmonyId == i)
				{
					memberIdList.Add(harmonyDataDb.MemberId);
				}
			}

			// ハーモニー出場予定選手のカウント
			int harmonyMemberCount = 0;
			// Counts team members whose MemberId is required; the harmony qualifies when this
			// count equals the number of required rows, so a harmony listing members 12 and 40
			// needs both on the roster.
			foreach (MemberData md in harmonyFullMemberList)
			{
				//メンバー情報取得
				MemberEntity memberDb = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(md.SerialId);

				if(memberIdList.Contains(memberDb.MemberId))
				{
					harmonyMemberCount++;
					occurrenceMemberList.Add(memberDb);
				}
			}

			if(memberIdList.Count == harmonyMemberCount)
			{
				//ハーモニー情報取得
				HarmonyEntitiy harmonyData = SingletonMonoBehaviour<DbData>.Instance.HarmonyList[i-1];

				// 発動判定
				double rate = harmonyData.TriggerPercentage;
				int random = UnityEngine.Random.Range(0,100);
				if(random < rate)
				{
					occurrenceHarmonySkillList.Add(harmonyData);
					harmonyOriginalList.Add(occurrenceMemberList);
				}
			}
		}
		
		// チーム能力スキルのソート（優先スキルの先頭化）
		List<AttributeEntity> sortAttributeSkillList = new List<AttributeEntity>();
		List<int> sortAttributeSkillCountList = new List<int>();
		List<List<string>> sortAttributeSkillOriginalList = new List<List<string>>();
		// Reorders candidates by DisplayPriority from 5 down to 0, keeping draw order within a
		// priority and moving the parallel lists in step. setScore always consumes index 0, so
		// higher priority skills are used first. Only priorities 0 to 5 are carried into the
		// sorted lists.
		for(int p=5; 0<=p; p--)
		{
			// 発動チーム能力スキルのループ
			for(int i=0; i<occurrenceAttributeSkillList.Count; i++)
			{
				if(occurrenceAttributeSkillList[i].DisplayPriority == p)
				{
					sortAttributeSkillList.Add(occurrenceAttributeSkillList[i]);
					sortAttributeSkillCountList.Add(attributeSkillCountList[i]);
					sortAttributeSkillOriginalList.Add(attributeOriginalList[i]);
				}
			}
		}
		occurrenceAttributeSkillList = sortAttributeSkillList;
		attributeSkillCountList = sortAttributeSkillCountList;
		attributeOriginalList = sortAttributeSkillOriginalList;
	
		// ハーモニースキルのソート（優先スキルの先頭化）
		List<HarmonyEntitiy> sortHarmonySkillList = new List<HarmonyEntitiy>();
		List<List<MemberEntity>> sortHarmonySkillOriginalList = new List<List<MemberEntity>>();
		// Harmony candidates and their member lists are reordered the same way.
		for(int p=5; 0<=p; p--)
		{
			// 発動ハーモニースキルのループ
			for(int i=0; i<occurrenceHarmonySkillList.Count; i++)
			{
				if(occurrenceHarmonySkillList[i].DisplayPriority == p)
				{
					sortHarmonySkillList.Add(occurrenceHarmonySkillList[i]);
					sortHarmonySkillOriginalList.Add(harmonyOriginalList[i]);
				}
			}
		}
		occurrenceHarmonySkillList = sortHarmonySkillList;
		harmonyOriginalList = sortHarmonySkillOriginalList;
	}

	/// <summary>
	/// チーム力計算
	/// </summary>
	/// <remarks>
	/// チーム力の計算を行う
	/// </remarks>
	private void calculateTeamPower(TeamType teamType)
	{
		// Reads four component powers from GameDataCalculate without aptitude and combines them:
		// attack = knock × 2 + mobility, defence = pitcher × 2 + defence. Knock 100 and mobility
		// 50 give attack 250.
		if (teamType == TeamType.MyTeam)
		{
			//計算するリストの設定
			List<MemberData> fielderList = myTeamFielderList;
			List<MemberData> pitcherList = myTeamPitcherList;
			List<MemberData> subList = myTeamSubList;
		
			//それぞれのチームの状態を取得する
			knockPower = (int)GameDataCalculate.GetKnockPower(fielderList, subList, GameDataCalculate.TeamType.MyTeam, false); //打撃力
			mobilityPower = (int)GameDataCalculate.GetMobilityPower(fielderList, subList, GameDataCalculate.TeamType.MyTeam, false); //機動力
			defencePower = (int)GameDataCalculate.GetDefencePower(fielderList, subList, GameDataCalculate.TeamType.MyTeam, false); //守備力
			pitcherPower = (int)GameDataCalculate.GetPitcherPower(fielderList, pitcherList, GameDataCalculate.TeamType.MyTeam, false); //投手力
			
			myTeamAttackPower = (knockPower * 2) + mobilityPower; //攻撃値
			myTeamDefencePower = (pitcherPower * 2) + defencePower; //防御値
		}
		else
		{
			//計算するリストの設定
			List<MemberData> fielderList = enemyTeamFielderList;
			List<MemberData> pitcherList = enemyTeamPitcherList;
			List<MemberData> subList = enemyTeamSubList;
		
			//それぞれのチームの状態を取得する
			knockPower = (int)GameDataCalculate.GetKnockPower(fielderList, subList, GameDataCalculate.TeamType.EnemyTeam, false); //打撃力
			mobilityPower = (int)GameDataCalculate.GetMobilityPower(fielderList, subList, GameDataCalculate.TeamType.EnemyTeam, false); //機動力
			defencePower = (int)GameDataCalculate.GetDefencePower(fielderList, subList, GameDataCalculate.TeamType.EnemyTeam, false); //守備力
			pitcherPower = (int)GameDataCalculate.GetPitcherPower(fielderList, pitcherList, GameDataCalculate.TeamType.EnemyTeam, false); //投手力
			
			enemyTeamAttackPower = (knockPower * 2) + mobilityPower; //攻撃値
			enemyTeamDefencePower = (pitcherPower * 2) + defencePower; //防御値
		}
	}
	
	/// <summary>
	/// 得点を描画する
	/// </summary>
	/// <remarks>
	/// 順番に結果を表示し、進んでいく
	/// </remarks>
	private void displayScore()
	{
		// Half-innings 5 and 13 first check for a skill dialogue: (5 + 1) / 2 = 3 and (13 + 1) / 2
		// = 7 match the keys setScore stores at half-innings 6 and 14. Every other cell goes
		// straight to the score animation. iTween calls this method by name after each cell
		// shrinks back.
		if ((scoreNum == 5) || (scoreNum == 13))
		{
			//掛け合い演出を表示する
			prepareDialogue();
		}
		else
		{
			//得点を表示する
			displayScore2();
		}
	}
	
	/// <summary>
	/// 得点の表示を行う
	/// </summary>
	/// <remarks>
	/// バーにスコアが流れていくモーションを作成
	/// </remarks>
	private void displayScore2()
	{
		// Shows cell scoreNum, adds it to its side's running total and pulses the cell, with the
		// chain continuing through onCompleteHandler. From 19 on, nothing is animated and
		// NextButton is enabled.
		if (scoreNum < 19)
		{
			// Cells are found by path Score1 to Score18 under ScoreBoard1; if a cell is missing,
			// the method returns and the chain stops there.
			GameObject obj = GameObject.Find("Canvas/ScoreBoards/ScoreBoard1/Score/Score" + scoreNum.ToString());
			if (obj == null) { return; }
			Text objText = obj.GetComponent<Text>();
			// The last cell marks how the game ended for the player's team. A bottom half that
			// broke a tie shows its runs with x (enemy 3, team 3 before, 1 scored gives 1x), as
			// does one that turned a deficit into a lead. If the team was already ahead, that half
			// counted 0 and X is shown; after a loss, the plain score.
			if ((scoreNum == 18) && (totalScore1 == totalScore2 - allScoreList[allScoreList.Count - 1]))
			{
				objText.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
			}
			else if ((scoreNum == 18) && (totalScore2 - allScoreList[allScoreList.Count - 1] < totalScore1) && (totalScore1 < totalScore2))
			{
				objText.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
			}
			else if ((scoreNum == 18) && (totalScore1 < totalScore2))
			{
				objText.text = "X";
			}
			else
			{
				objText.text = allScoreList[scoreNum - 1].ToString();
			}
			objText.color = Color.white;
			objText.fontStyle = FontStyle.Bold;
			// Odd cells are the opponent batting and feed totalScore1Text, even cells feed
			// totalScore2Text. The total is parsed from the text itself, so it must start as a
			// number.
			if (scoreNum % 2 == 1)
			{
				totalScore1Text.text = (Convert.ToInt32(totalScore1Text.text) + allScoreList[scoreNum - 1]).ToString();
				if (allScoreList[scoreNum - 1] != 0)
				{
					//得点表示
					iTween.ScaleTo(MatchTotalScore1Obj, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 0f), "time", displayChangeDelay, "oncomplete", "totalScoreDisplayHandler", "oncompleteparams", MatchTotalScore1Obj, "oncompletetarget", this.gameObject));
				}
			}
			else
			{
				totalScore2Text.text = (Convert.ToInt32(totalScore2Text.text) + allScoreList[scoreNum - 1]).ToString();
				if (allScoreList[scoreNum - 1] != 0)
				{
					//得点表示
					iTween.ScaleTo(MatchTotalScore2Obj, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 0f), "time", displayChangeDelay, "oncomplete", "totalScoreDisplayHandler", "oncompleteparams", MatchTotalScore2Obj, "oncompletetarget", this.gameObject));
				}
			}
			// iTween calls back by the method name given as a string, so renaming
			// onCompleteHandler, displayScore or totalScoreDisplayHandler breaks the chain without
			// a compile error.
			iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 0f), "time", displayChangeDelay, "oncomplete", "onCompleteHandler", "oncompleteparams", obj, "oncompletetarget", this.gameObject));
		}
		else
		{
			//次へボタンを有効化
			NextButton.interactable = true;
		}
	}
	
	/// <summary>
	/// シーンパーツの拡大モーションを終了時の処理を行う
	/// </summary>
	/// <remarks>
	/// 拡大モーションのデフォルト状態へのモーションを作成し、次の回数表示に遷移する
	/// 引数１　:　GameObject　変更したゲームオブジェクト
	/// </remarks>
	private void onCompleteHandler(GameObject obj)
	{
		// Shrinks the cell back and advances scoreNum now, so when the shrink finishes and
		// displayScore runs, it handles the next cell.
		iTween.ScaleTo(obj,iTween.Hash("scale", new Vector3(1.0f, 1.0f, 0f), "time", displayChangeDelay, "oncomplete", "displayScore", "oncompletetarget", this.gameObject));
		Text objText = obj.GetComponent<Text>();
		objText.fontStyle = FontStyle.Normal;
		scoreNum++;
	}

	/// <summary>
	/// 総得点部分の拡大モーションを終了時の処理を行う
	/// </summary>
	/// <remarks>
	/// 拡大モーションのデフォルト状態へのモーションを作成する
	/// 引数１　:　GameObject　変更したゲームオブジェクト
	/// </remarks>
	private void totalScoreDisplayHandler(GameObject obj)
	{
		//得点終了後、もとに戻るモーション
		iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(1f, 1f, 0f), "time", displayChangeDelay));

	}

	/// <summary>
	/// 掛け合い演出の準備を行う
	/// </summary>
	private void prepareDialogue()
	{
		dialogue();
	}
	
	/// <summary>
	/// 掛け合いを実行
	/// </summary>
	/// <remarks>
	/// 現在の回に発動する掛け合いスキルがあれば演出を表示し、なければ得点を表示する
	/// </remarks>
	private void dialogue()
	{
		GameObject DialogueObj = null; //掛け合いオブジェクト
		// A dialogue runs when either queue's front key equals the current inning key (scoreNum +
		// 1) / 2. scoreNum does not change while dialogues run, so every entry with that key is
		// shown one after another before the cell's score appears.
		if ((0 < useAttributeIndexList.Count && useAttributeIndexList[0] == ((scoreNum + 1) / 2))
            || (0 < useHarmonySkillIndexList.Count && useHarmonySkillIndexList[0] == ((scoreNum + 1) / 2)))
		{
			// Instantiates the panel under DialoguePanel with zero offsets so it fills the parent,
			// and hands it the current fade durations.
			DialogueObj = Instantiate(DialoguePrefab);
			DialogueObj.GetComponent<PanelController>().FadeInDelay = dialogueFadeInDelay;
			DialogueObj.GetComponent<PanelController>().FadeOutDelay = dialogueFadeOutDelay;
			DialogueObj.transform.SetParent(DialoguePanel.transform);
			DialogueObj.transform.localScale= new Vector3(1.0f,1.0f,1.0f);
			RectTransform rectTransform = DialogueObj.GetComponent<RectTransform>();
			rectTransform.offsetMax = new Vector2(0,0);
			rectTransform.offsetMin = new Vector2(0,0);

			//チーム能力スキル
			if (0 < useAttributeSkillList.Count)
			{
				//メッセージ設定
				DialogueObj.transform.Find("Remark/Text").GetComponent<Text>().text += useAttributeCommentList[0];

				//スキル欄に発動したスキルを表示させる
				SkillText.text += useAttributeCommentList[0] + "\n";

				//チーム能力スキル画像設定
				DialogueObj.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Harmony/" + useAttributeSkillList[0].PicturePath);

				// Removing index 0 from all three lists keeps them aligned for the next check.
				useAttributeIndexList.RemoveAt(0);
				useAttributeSkillList.RemoveAt(0);
				useAttributeCommentList.RemoveAt(0);
			}
			//ハーモニー
			else if(0 < useHarmonySkillList.Count)
			{
				//メッセージ設定
				DialogueObj.transform.Find("Remark/Text").GetComponent<Text>().text += useHarmonySkillCommentList[0];
				
				//スキル欄に発動したスキルを表示させる
				SkillText.text += useHarmonySkillCommentList[0] + "\n";
				
				//ハーモニー画像設定
				DialogueObj.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Harmony/" + useHarmonySkillList[0].PicturePath);
				
				useHarmonySkillIndexList.RemoveAt(0);
				useHarmonySkillList.RemoveAt(0);
				useHarmonySkillCommentList.RemoveAt(0);
			}

			//チーム力更新
			double teamPower = myTeamTeamPowerList[(scoreNum-1)/2];
			MyTeamTeamPowerText.text = teamPower.ToString();

			//TeamPower5種類画像の貼り付け
			MyTeamTeamPowerImage.sprite = GameDataDisplay.TeamPowerToSprite(teamPower);

			//獲得スキル名の判定演出を表示した後、次の掛け合い判定へ遷移する
			StartCoroutine(dialogueDelay(DialogueObj));
		}
		else
		{
			//得点を表示する
			displayScore2();
		}
	}

	/// <summary>
	/// チーム能力スキル用メッセージを生成
	/// </summary>
	private string setAttributeSkill(AttributeEntity attribute, List<string> originalNameList, int count)
	{
		// Builds the message and applies the attribute's multipliers to the player's match lists
		// at the moment setScore calls it, so the change affects the half-innings after 6 or 14.
		string skillMessage = string.Empty;

		// 発動メンバーを羅列
		for(int i=0; i<originalNameList.Count; i++)
		{
			if(i != originalNameList.Count-1)
			{
				skillMessage += originalNameList[i] + "と";
			}
			else
			{
				skillMessage += originalNameList[i] + "が";
			}
		}

		// 発動スキル名
		skillMessage += "チーム能力<color=#ff7800>" + attribute.Name + "</color>を発動！\n";

		//発動前のチーム能力値を取得
		calculateTeamPower(TeamType.MyTeam);
		double preKnockPower = (double)knockPower;
		double preMobilityPower = (double)mobilityPower;
		double preDefencePower = (double)defencePower;
		double prePitcherPower = (double)pitcherPower;

		//ステータスに影響を与える（自チームのみ）
		for(int j=0; j<3; j++)
		{
			List<MemberData> allMemberList = new List<MemberData>();
			switch(j)
			{
				case 0:
					allMemberList = myTeamFielderList;
					break;
				case 1:
					allMemberList = myTeamPitcherList;
					break;
				case 2:
					allMemberList = myTeamSubList;
					break;
			}

			// The ratio is scaled by how many members share the attribute out of nine: factor =
			// (100 + (ratio - 100) × count / 9) / 100. Ratio 118 with count 3 gives 1.06, and with
			// count 9 the full 1.18.
			foreach (MemberData member in allMemberList)
			{
				//成長率を考慮
				member.StatusList[0] = member.StatusList[0] * ((100d + ((attribute.Meet - 100d) * (count / 9d))) / 100d); //SpecialPlay1
				member.StatusList[1] = member.StatusList[1] * ((100d + ((attribute.Power - 100d) * (count / 9d))) / 100d); //SpecialPlay2
				member.StatusList[2] = member.StatusList[2] * ((100d + ((attribute.Run - 100d) * (count / 9d))) / 100d); //走力
				member.StatusList[3] = member.StatusList[3] * ((100d + ((attribute.Throw - 100d) * (count / 9d))) / 100d); //肩力
				member.StatusList[4] = member.StatusList[4] * ((100d + ((attribute.Defensive - 100d) * (count / 9d))) / 100d); //守備範囲
				member.StatusList[5] = member.StatusList[5] * ((100d + ((attribute.Speed - 100d) * (count / 9d))) / 100d); //捕球
				member.StatusList[6] = member.StatusList[6] * ((100d + ((attribute.Control - 100d) * (count / 9d))) / 100d); //送球術
				member.StatusList[7] = member.StatusList[7] * ((100d + ((attribute.Stamina - 100d) * (count / 9d))) / 100d); //スタミナ
				member.StatusList[8] = member.StatusList[8] * ((100d + ((attribute.Slider - 100d) * (count / 9d))) / 100d); //SpecialPlay3
				member.StatusList[9] = member.StatusList[9] * ((100d + ((attribute.Curve - 100d) * (count / 9d))) / 100d); //SpecialPlay4
				member.StatusList[10] = member.StatusList[10] * ((100d + ((attribute.Fork - 100d) * (count / 9d))) / 100d); //制球力
				member.StatusList[11] = member.StatusList[11] * ((100d + ((attribute.Sinker - 100d) * (count / 9d))) / 100d); //緩急
				member.StatusList[12] = member.StatusList[12] * ((100d + ((attribute.Shoot - 100d) * (count / 9d))) / 100d); //変化球
			}
		}

		#region チーム力計算の再計算
		// This recalculation also updates myTeamAttackPower and myTeamDefencePower, so later
		// setScore calls use the changed team.
		calculateTeamPower(TeamType.MyTeam);
		#endregion

		//発動後のチーム能力値を取得
		double postKnockPower = (double)knockPower;
		double postMobilityPower = (double)mobilityPower;
		double postDefencePower = (double)defencePower;
		double postPitcherPower = (double)pitcherPower;

		//発動前後の差分を表示する
		//打撃力
		if (postKnockPower - preKnockPower != 0)
		{
			if (0 < postKnockPower - preKnockPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の打撃力が" + (postKnockPower - preKnockPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の打撃力が" + Math.Abs(postKnockPower - preKnockPower).ToString() + "下がった。</color>\n";
			}
		}
		//機動力
		if (postMobilityPower - preMobilityPower != 0)
		{
			if (0 < postMobilityPower - preMobilityPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の機動力が" + (postMobilityPower - preMobilityPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の機動力が" + Math.Abs(postMobilityPower - preMobilityPower).ToString() + "下がった。</color>\n";
			}
		}
		//守備力
		if (postDefencePower - preDefencePower != 0)
		{
			if (0 < postDefencePower - preDefencePower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の守備力が" + (postDefencePower - preDefencePower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の守備力が" + Math.Abs(postDefencePower - preDefencePower).ToString() + "下がった。</color>\n";
			}
		}
		//投手力
		if (postPitcherPower - prePitcherPower != 0)
		{
			if (0 < postPitcherPower - prePitcherPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の投手力が" + (postPitcherPower - prePitcherPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の投手力が" + Math.Abs(postPitcherPower - prePitcherPower).ToString() + "下がった。</color>\n";
			}
		}

		return skillMessage;
	}

	/// <summary>
	/// ハーモニースキル用メッセージを生成
	/// </summary>
	private string setHarmonySkill(HarmonyEntitiy harmony, List<MemberEntity> originalList)
	{
		// Works like setAttributeSkill but applies the harmony ratios at full strength with no
		// member-count scaling, so 110 always multiplies by 1.1.
		string skillMessage = string.Empty;

		// 発動メンバーを羅列
		int cnt=0;
		// cnt tracks the position so the last name gets が and the others と.
		foreach (MemberEntity member in originalList)
		{
			if(cnt < originalList.Count-1)
			{
				skillMessage += member.Name + "と";
			}
			else
			{
				skillMessage += member.Name + "が";
			}
			cnt++;
		}

		// 発動スキル名
		skillMessage += "<color=#ff7800>" + harmony.Name + "</color>を発動！\n";

		//発動前のチーム能力値を取得
		calculateTeamPower(TeamType.MyTeam);
		double preKnockPower = (double)knockPower;
		double preMobilityPower = (double)mobilityPower;
		double preDefencePower = (double)defencePower;
		double prePitcherPower = (double)pitcherPower;
		
		//ステータスに影響を与える（自チームのみ）
		for(int j=0; j<3; j++)
		{
			List<MemberData> allMemberList = new List<MemberData>();
			switch(j)
			{
				case 0:
					allMemberList = myTeamFielderList;
					break;
				case 1:
					allMemberList = myTeamPitcherList;
					break;
				case 2:
					allMemberList = myTeamSubList;
					break;
			}
			
			foreach (MemberData member in allMemberList)
			{
				//成長率を考慮
				member.StatusList[0] = member.StatusList[0] * (harmony.Meet / 100d); //SpecialPlay1
				member.StatusList[1] = member.StatusList[1] * (harmony.Power / 100d); //SpecialPlay2
				member.StatusList[2] = member.StatusList[2] * (harmony.Run / 100d); //走力
				member.StatusList[3] = member.StatusList[3] * (harmony.Throw / 100d); //肩力
				member.StatusList[4] = member.StatusList[4] * (harmony.Defensive / 100d); //守備範囲
				member.StatusList[5] = member.StatusList[5] * (harmony.Speed / 100d); //捕球
				member.StatusList[6] = member.StatusList[6] * (harmony.Control / 100d); //送球術
				member.StatusList[7] = member.StatusList[7] * (harmony.Stamina / 100d); //スタミナ
				member.StatusList[8] = member.StatusList[8] * (harmony.Slider / 100d); //SpecialPlay3
				member.StatusList[9] = member.StatusList[9] * (harmony.Curve / 100d); //SpecialPlay4
				member.StatusList[10] = member.StatusList[10] * (harmony.Fork / 100d); //制球力
				member.StatusList[11] = member.StatusList[11] * (harmony.Sinker / 100d); //緩急
				member.StatusList[12] = member.StatusList[12] * (harmony.Shoot / 100d); //変化球
			}
		}
		
		#region チーム力計算の再計算
		calculateTeamPower(TeamType.MyTeam);
		#endregion
		
		//発動後のチーム能力値を取得
		double postKnockPower = (double)knockPower;
		double postMobilityPower = (double)mobilityPower;
		double postDefencePower = (double)defencePower;
		double postPitcherPower = (double)pitcherPower;
		
		//発動前後の差分を表示する
		//打撃力
		if (postKnockPower - preKnockPower != 0)
		{
			if (0 < postKnockPower - preKnockPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の打撃力が" + (postKnockPower - preKnockPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の打撃力が" + Math.Abs(postKnockPower - preKnockPower).ToString() + "下がった。</color>\n";
			}
		}
		//機動力
		if (postMobilityPower - preMobilityPower != 0)
		{
			if (0 < postMobilityPower - preMobilityPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の機動力が" + (postMobilityPower - preMobilityPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の機動力が" + Math.Abs(postMobilityPower - preMobilityPower).ToString() + "下がった。</color>\n";
			}
		}
		//守備力
		if (postDefencePower - preDefencePower != 0)
		{
			if (0 < postDefencePower - preDefencePower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の守備力が" + (postDefencePower - preDefencePower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の守備力が" + Math.Abs(postDefencePower - preDefencePower).ToString() + "下がった。</color>\n";
			}
		}
		//投手力
		if (postPitcherPower - prePitcherPower != 0)
		{
			if (0 < postPitcherPower - prePitcherPower)
			{
				skillMessage += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の投手力が" + (postPitcherPower - prePitcherPower).ToString() + "上がった。</color>\n";
			}
			else
			{
				skillMessage += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の投手力が" + Math.Abs(postPitcherPower - prePitcherPower).ToString() + "下がった。</color>\n";
			}
		}
		
		return skillMessage;
	}
	
	/// <summary>
	/// 獲得スキルの判定演出を表示した後、次の掛け合い判定を行う
	/// </summary>
	private IEnumerator dialogueDelay(GameObject DialogueObj)
	{
		//獲得スキルの判定演出が表示されている時間
		yield return new WaitForSeconds(dialogueFadeInDelay + dialogueFadeOutDelay);
		
		//スキル発動ラベルの表示位置を下に寄らないように設定します
		SkillViewRect.anchoredPosition = new Vector2(SkillViewRect.anchoredPosition.x
		                                             , SkillViewRect.rect.height - SkillTextRect.rect.height < 0 ? SkillTextRect.rect.height : SkillViewRect.rect.height - SkillTextRect.rect.height
		                                             );
		//DialogueObjが、非アクティブの場合は処理を行わない
		if (DialogueObj.activeInHierarchy)
		{
			// Deactivates the panel only while it is still active in the hierarchy, which is not
			// the case after OnCilck_SkipButton has hidden DialoguePanel.
			DialogueObj.GetComponent<PanelController>().Deactivate();
		}

		//次の掛け合い演出まで、少し時間を置くための処理
		StartCoroutine(nextDialogueDelay());
	}

	/// <summary>
	/// 次の掛け合い演出まで、少し時間を置くための処理
	/// </summary>
	private IEnumerator nextDialogueDelay()
	{
		//次の掛け合い演出までの待ち時間
		yield return new WaitForSeconds(dialogueWaitDelay);
		
		//掛け合い演出を表示する
		dialogue();
	}

	/// <summary>
	/// そのまま得点演出を表示するための処理
	/// </summary>
	private IEnumerator deactiveDelay()
	{
		//獲得スキルの判定演出が表示されている時間
		yield return new WaitForSeconds(0.5f);
		
		//得点を表示する
		displayScore2();
	}
	
	/// <summary>
	/// 試合開始確認ダイアログボタン「いいえ」押下処理
	/// </summary>
	public void OnClick_MatchStartConfirmNoButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		
		//試合開始確認ダイアログを非表示にする
		MatchStartConfirmPanel.SetActive(false);
	}
	
	/// <summary>
	/// 紅白戦の試合結果リザルトの内容を定義する
	/// </summary>
	private void matchResultProcess()
	{
		// The player's team is totalScore2, so it wins when totalScore2 is at least totalScore1;
		// only Enemy matches store IsMatchWin, which setLastScoreAchievement reads.
		if(totalScore2 < totalScore1)
		{
			if (_MatchType == MatchType.Enemy)
			{
				SingletonMonoBehaviour<GameData>.Instance.IsMatchWin = false;
			}

			allResultText.Add("試合に敗北・・・\n");
		}
		else
		{
			if (_MatchType == MatchType.Enemy)
			{
				SingletonMonoBehaviour<GameData>.Instance.IsMatchWin = true;
			}

			allResultText.Add("試合に勝利！\n");
		}
		
		// setMatchResult appends to this same list and returns it, so the win or loss line stays
		// first.
		allResultText = setMatchResult();
	}
	
	/// <summary>
	/// 試合の内容の解説を作成する
	/// </summary>
	private List<string> setMatchResult()
	{
		// Each slot is the percent chance for the outcome of the same index in the switch further
		// down: 0 fair showing (3 stats up), 1 big showing (3 up), 2 huge showing (4 up), 3 errors
		// (may start rot), 4 injury (3 down), 5 strikeouts (1 down), 6 double plays (2 down).
		List<int> outcomeChanceList = new List<int>(); //該当選手を格納するためのリスト
		// One roll from 1 to 100, used by the training branch of whichever result case applies.
		int randomTemp = UnityEngine.Random.Range(1,101);
		int trainingLevelMove = 0;
		int addRanking = 0;
			
		//試合得点計算の成績の内容を格納
		if(totalScore1 <= totalScore2)
		{
			// A player win by 10 or more: the good slots are near certain and the bad ones 1
			// percent each; training rises 2 on a roll of 5 or less, else 1, and the point reward
			// is Point1.
			if(10 <= totalScore2 - totalScore1)
			{
				outcomeChanceList.Add(100); //大勝記録者3
				outcomeChanceList.Add(90); //大勝記録者2
				outcomeChanceList.Add(80); //大勝記録者1
				outcomeChanceList.Add(1); //活躍した選手　紅白の転校生
				outcomeChanceList.Add(1);//活躍した選手　紅白の幼馴染
				outcomeChanceList.Add(1); //活躍した選手　紅白の御曹司
				outcomeChanceList.Add(1); //活躍した選手　紅白の新入生
				
				if(_MatchType == MatchType.Enemy)
				{
					if(randomTemp <= 5)
					{
						trainingLevelMove = 2;
					}
					else
					{
						trainingLevelMove = 1;
					}

					addRanking = enemyTeamData.Point1;
				}
			}
			else
			{
				// A player win by less than 10: training rises 1 on rolls up to 70, else stays,
				// and the reward is Point2.
				outcomeChanceList.Add(100); //得点者
				outcomeChanceList.Add(50); //得点者
				outcomeChanceList.Add(20); //得点発生後のクリーンプレイ
				outcomeChanceList.Add(5); //失点者
				outcomeChanceList.Add(5); //ミスプレイ発生
				outcomeChanceList.Add(5); //失点者
				outcomeChanceList.Add(5); //ミスプレイ発生
				
				if(_MatchType == MatchType.Enemy)
				{
					if(randomTemp <= 70)
					{
						trainingLevelMove = 1;
					}
					else
					{
						trainingLevelMove = 0;
					}

					addRanking = enemyTeamData.Point2;
				}
			}
		}
		else
		{
			// A loss by 10 or more: training stays on rolls up to 90, else drops 1, and the reward
			// is Point4.
			if(10 <= totalScore1 - totalScore2)
			{
				outcomeChanceList.Add(5); //失点者2
				outcomeChanceList.Add(1); //失点者1
				outcomeChanceList.Add(1); //ミスプレイ被発生後の失点者
				outcomeChanceList.Add(80); //失点発生後のクリーンプレイ
				outcomeChanceList.Add(40); //得点発生後のクリーンプレイ
				outcomeChanceList.Add(100); //活躍した選手　紅白の先輩
				outcomeChanceList.Add(90); //活躍した選手　紅白の元生徒会長

				if(_MatchType == MatchType.Enemy)
				{
					if(randomTemp <= 90)
					{
						trainingLevelMove = 0;
					}
					else
					{
						trainingLevelMove = -1;
					}

					addRanking = enemyTeamData.Point4;
				}
			}
			else
			{
				// A loss by less than 10: training stays on rolls up to 20, else drops 1, and the
				// reward is Point3.
				outcomeChanceList.Add(30); //失点者
				outcomeChanceList.Add(5); //失点者2
				outcomeChanceList.Add(1); //失点者1
				outcomeChanceList.Add(20); //ミスプレイ　被発生
				outcomeChanceList.Add(10); //失点発生後のミスプレイ
				outcomeChanceList.Add(60); //失点発生後のクリーンプレイ
				outcomeChanceList.Add(50); //得点発生後のクリーンプレイ

				if(_MatchType == MatchType.Enemy)
				{
					if(randomTemp <= 20)
					{
						trainingLevelMove = 0;
					}
					else
					{
						trainingLevelMove = -1;
					}

					addRanking = enemyTeamData.Point3;
				}
			}
		}
		
		if(_MatchType == MatchType.Enemy)
		{
			//試合得点処理
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0; //試合得点獲得結果リセット
			// RoundCount indexes RoundBonusList; past its end, the last row's rate is used, so
			// with 3 rows and RoundCount 5, row 2 applies.
			double matchBonusRate = SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count ? SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateMatch : SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count - 1].BonusRateMatch; //ボーナス倍率を取得（設定が無い場合は、最終行のデータを使用）

			// Takes the first event with a MatchAttribute, or -1 when none has one, which
			// setLastScoreAchievement then ignores.
			int matchAttribute = -1;
			foreach (EventEntity eventEntity in SingletonMonoBehaviour<GameData>.Instance.EventList)
			{
				if (eventEntity.MatchAttribute != null)
				{
					matchAttribute = (int)eventEntity.MatchAttribute;
					break;
				}
			}

			// The cast truncates: 45 points at a rate of 1.1 gives 49.5, stored as 49. The points
			// are added to the balance later, in OnCilck_SkipButton.
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = (int)(addRanking * matchBonusRate);
			setLastScoreAchievement(matchAttribute);
			
			if(SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0)
			{
				allResultText.Add(SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint + "ポイントを獲得。\n\n");
			}
			
			//トレーニング上昇処理
			if(trainingLevelMove != 0)
			{
				// Picks one training type at random; a rise needs its level at 15 or less and a
				// drop needs it above 1, otherwise nothing changes and no line is written.
				int randomNum = UnityEngine.Random.Range(0,ConstValue.TrainingTypeCount);
				if( (0 < trainingLevelMove && SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] <= 15) || //アップする場合は、レベル15以下のときのみ
				   (trainingLevelMove < 0 && 1 < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum]) ) //ダウンする場合は、レベル1より大きいときのみ
				{
					//トレーニングレベルの変動幅の下限と上限
					int minTrainingLevel = 1;
					int maxTrainingLevel = ConstValue.NomalTrainingLevelMax;

					// overPointMove is the change after clamping: a drop that would go below 1
					// stops at 1, and a rise that would pass NomalTrainingLevelMax from below
					// stops at that maximum, so a level one below the maximum with a move of 2
					// applies 1.
					int overPointMove;
					if(SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum]+trainingLevelMove < minTrainingLevel)
					{
						//ダウンする場合
						overPointMove = (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] - minTrainingLevel) * -1;
					}
					else if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] < maxTrainingLevel && maxTrainingLevel < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum]+trainingLevelMove)
					{
						//増える場合
						overPointMove = maxTrainingLevel - SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum];
					}
					else
					{
						overPointMove = trainingLevelMove;
					}
					
					// Labels cover training indexes 0 to 5; the old and new level and the up or
					// down ending are then appended to that same last line, as in
					// 打撃練習レベルが5→6にアップ！.
					switch(randomNum)
					{
						case 0:
							allResultText.Add("打撃練習レベルが");
							break;
						case 1:
							allResultText.Add("守備練習レベルが");
							break;
						case 2:
							allResultText.Add("走りこみ練習レベルが");
							break;
						case 3:
							allResultText.Add("座学練習レベルが");
							break;
						case 4:
							allResultText.Add("遠投練習レベルが");
							break;
						case 5:
							allResultText.Add("ピッチング練習レベルが");
							break;
					}
					
					allResultText[allResultText.Count - 1] += SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] + "→" + (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] + overPointMove);
					
					if(trainingLevelMove < 0)
					{
						allResultText[allResultText.Count - 1] += "にダウン・・・\n\n";
					}
					else
					{
						allResultText[allResultText.Count - 1] += "にアップ！\n\n";
						trainingLevelAddFlg = true;
					}
					
					// The level is changed only after the message is built, so the message shows
					// the old value and the new one.
					SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] += overPointMove;
				}
			}
			
			// Calls GameDataUpdate.CheckRot and records in IsCheckRotInMatchScene that the match
			// scene did so.
			GameDataUpdate.CheckRot();
			SingletonMonoBehaviour<GameData>.Instance.IsCheckRotInMatchScene = true;
		}
		else
		{
			// Cpu matches write no points or training lines, only a spacer.
			allResultText.Add("\n");
		}
		
		int count = 0;
		List<int> serialIdList = new List<int>();
		List<MemberData> allMemberFielderList;
		List<MemberData> allMemberPitcherList;
		List<MemberData> allMemberSubList;
		
		// Outcome players are drawn from the GameData lists rather than the lists this class used
		// for the simulation, so updateStatus changes GameData's members.
		switch(_MatchType)
		{
			case MatchType.Enemy:
				allMemberFielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
				allMemberPitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
				allMemberSubList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
				break;
				
			//CPUチーム
			default:
				allMemberFielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
				allMemberPitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
				allMemberSubList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
				break;
		}
		
		// Each slot rolls on its own, so several outcomes can happen in one match, each to a
		// different player; count is the slot index and advances whether or not the roll hit.
		foreach (int chancePercent in outcomeChanceList)
		{
			bool isNewMemberPicked = false;
			int roll = UnityEngine.Random.Range(0,100);
			
			if (roll < chancePercent)
			{
				MemberData member = new MemberData();
				MemberParametersEntity playerData = new MemberParametersEntity();
				
				//人選の同じ選手がいないかを判定して、その値を返す
				do {
					int teamNoTemp;
					// Which list to draw from: with no subs, fielders or pitchers; with subs but
					// no pitchers, fielders only; otherwise any of the three.
					if(allMemberSubList.Count == 0)
					{
						teamNoTemp = UnityEngine.Random.Range(0,2);
					}
					else if(allMemberPitcherList.Count == 0)
					{
						teamNoTemp = 0;
					}
					else
					{
						teamNoTemp = UnityEngine.Random.Range(0,3);
					}
					
					switch(teamNoTemp)
					{
						case 0:
							int memberNoTemp = UnityEngine.Random.Range(0,allMemberFielderList.Count);
							member = allMemberFielderList[memberNoTemp];
							break;
							
						case 1:
							memberNoTemp = UnityEngine.Random.Range(0,allMemberPitcherList.Count);
							member = allMemberPitcherList[memberNoTemp];
							break;
							
						case 2:
							memberNoTemp = UnityEngine.Random.Range(0,allMemberSubList.Count);
							member = allMemberSubList[memberNoTemp];
							break;
					}
					
					//選手のパラメータ情報取得
					MemberParametersEntity playerDataTemp = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId);
					
					//選手の重複判定
					if (serialIdList.Contains(playerDataTemp.SerialId) == false)
					{
						playerData = playerDataTemp;
						serialIdList.Add(playerData.SerialId);
						isNewMemberPicked = true;
					}
				} while (isNewMemberPicked == false);
				
				// The slot index picks the message and the updateStatus arguments: statusCount is
				// how many different stats move and type sets the step. Stats change only in Enemy
				// matches; Cpu matches get the text alone.
				switch (count)
				{
					case 0:
						
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "がまあまあの活躍！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, 3, 0);
						}

						break;
						
					case 1:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "が大活躍！！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, 3, 1);
						}

						break;
						
					case 2:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "が超活躍！！！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, 4, 2);
						}

						break;
						
					case 3:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "がエラー連発！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, 0, 3);
						}

						break;
						
					case 4:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "が試合中にケガ！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, -3, 4);
						}

						break;
						
					case 5:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "が三振しまくり！\n");
						
						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, -1, 5);
						}
						
						break;
						
					case 6:
						allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(playerData.MemberId)).Name + "が併殺打連発！\n");

						if (_MatchType == MatchType.Enemy)
						{
							updateStatus(member, -2, 6);
						}

						break;
				}
			}
			
			count++;
		}
		
		return allResultText;
	}  

	/// <summary>
	/// 最終スコアに関わる実績解除のための、カウント加算
	/// </summary>
	/// <remarks>
	/// スコアボードの点差に応じて加算（歴代最高得点差）と、試合の勝利や試合のイベント属性に応じた加算（勝利の○○）
	/// </remarks>
	private void setLastScoreAchievement(int matchAttribute)
	{
		// スコアの大差勝利時のデータ
		if(10 <= totalScore2 - totalScore1)
		{
			//歴代最高得点差加算
			SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[(int)EndingController.LastScoreAchievementType.MatchWin10PointAhead]++;
		}

		//普通に勝ったデータ
		if(SingletonMonoBehaviour<GameData>.Instance.IsMatchWin)
		{
			// A win is counted in a slot chosen by the event's MatchAttribute: 1 to 4 use the slot
			// with the same number, 5 uses slot 10, and -1 or any other value adds nothing.
			switch (matchAttribute)
			{
				case 1:
					//ライバルから勝利した数
					SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[1]++;
					break;

				case 2:
					//青春学校大会入賞した数
					SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[2]++;
					break;

				case 3:
					//甲子園に出場した数
					SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[3]++;
					break;

				case 4:
					//プロに入団した数
					SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[4]++;
					break;

				case 5:
					//寿GPでの勝利数
					SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[10]++;
					break;
			}
		}
	}

	/// <summary>
	/// ステータスを上げ下げさせる
	/// </summary>
	/// <remarks>
	/// 上げ下げする値の一覧
	/// 通常勝利		　1.0
	/// 大勝ち		　2.0
	/// 盛大な大勝ち　2.0
	/// 色々なミス　	　くさりかけ
	/// ケガ　		　-4.0
	/// 三振しまくり　-3.0
	/// 併殺打連発　　-2.0
	/// </remarks>
	private void updateStatus(MemberData member, int statusCount, int type)
	{
		// Changes a member's stats after an outcome: type sets the base step, statusCount how many
		// distinct stats among 0 to 12 move, and the step is scaled by the member's GrowthSpeed.
		MemberParametersEntity memberDb = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId);
		
		int randomNum = 0;
		double changeParamNum = 0;
		
		//変動値をランダムな数値にするためのリストを用意
		List<int> statusIndexList = new List<int>();
		
		//変動値のベース値を取得
		switch(type)
		{
			//通常勝利
			case 0:
				changeParamNum = 1.0d;
				break;
				
			//大勝ち
			case 1:
				changeParamNum = 2.0d;
				break;
				
			//盛大な大勝ち
			case 2:
				changeParamNum = 2.0d;
				break;
				
			//色々なミス
			case 3:
				// Errors change no stat; they only set Rot to 1 when PreRot is 0, and the line
				// goes both to the results and to RotInfomation2List.
				if(member.PreRot == 0)
				{
					member.Rot = 1;
					allResultText.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "がくさりかけになりました。" + "\n");
					SingletonMonoBehaviour<GameData>.Instance.RotInfomation2List.Add((SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "がくさりかけになりました。" + "\n");
				}
				break;
				
			//ケガ
			case 4:
				changeParamNum = -4.0d;
				break;
				
			//三振しまくり
			case 5:
				changeParamNum = -3.0d;
				break;
			
			//併殺打連発
			case 6:
				changeParamNum = -2.0d;
				break;
		}
		
		//ステータスに変動がある場合
		if(statusCount != 0)
		{
			//statusCount個数だけ乱数で重複しない数値を格納する（0～12が格納される）
			do 
			{
				// Draws distinct stat indexes 0 to 12 until Math.Abs(statusCount) are collected,
				// so -3 and 3 both pick three.
				randomNum = UnityEngine.Random.Range(0,13);
				if(statusIndexList.Contains(randomNum) == false)
				{
					statusIndexList.Add(randomNum);
				}
			} while(statusIndexList.Count < Math.Abs(statusCount));
			
			//プラス変動の場合
			if(0 < changeParamNum)
			{
				// A member with Rot 2 gets no increase at all; the return skips the remaining
				// stats too.
				if(member.Rot == 2)
				{
					//腐ったら上がらない
					return;
				}
				
				foreach (int no in statusIndexList)
				{
					//上限値取得
					double upperLimit = member.GetLimitStatusValue((MemberParametersEntity.StatusType)no, 1);

					//上昇値取得
					double movePoint = System.Math.Round(memberDb.GrowthSpeed/100.0d * changeParamNum, 1);

					// A zero step or a zero upper limit skips the change.
					if(movePoint != 0 && upperLimit != 0)
					{
						//初期成長可能値を取得
						if(member.StatusList[no] < upperLimit && upperLimit <= System.Math.Round(member.StatusList[no] + movePoint, 1))
						{
							allResultText.Add("<color=#0000FF>" + (SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "の" + memberDb.GetStatusName(no) + "が" + string.Format("{0:0.#}", System.Math.Round(upperLimit - member.StatusList[no], 1)) + "上がった。</color>\n");
							
							member.StatusList[no] = upperLimit;

							//限界突破ステータスならカウント加算
							if (member.IsCanLimitBreak(memberDb.GetStatusEnum(no)))
							{
								SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList.Add(memberDb.SerialId);
								SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList.Add(memberDb.GetStatusEnum(no));
							}						
						}
						else if (member.StatusList[no] < upperLimit && System.Math.Round(member.StatusList[no] + movePoint, 1) < upperLimit)
						{
							allResultText.Add("<color=#0000FF>" + (SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "の" + memberDb.GetStatusName(no) + "が" + (movePoint) + "上がった。</color>\n");
							
							member.StatusList[no] = System.Math.Round(member.StatusList[no] + movePoint, 1);
						}
					}

					//ステータスの限界値を超えていたら修正
					member.KeepUpperLimit((MemberParametersEntity.StatusType)no);
				}
			}
			else
			{
				foreach (int no in statusIndexList)
				{
					//下限値取得
					double lowerLimit = member.GetLimitStatusValue((MemberParametersEntity.StatusType)no, 0);

					//ダウン値取得
					double movePoint = System.Math.Round(memberDb.GrowthSpeed/100.0d * System.Math.Abs(changeParamNum), 1);

					if(movePoint != 0 && lowerLimit != 0)
					{
						//初期成長可能値を取得
						if(lowerLimit < member.StatusList[no] && System.Math.Round(member.StatusList[no] - movePoint, 1) <= lowerLimit)
						{
							allResultText.Add("<color=#FF0000>" + (SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "の" + memberDb.GetStatusName(no) + "が" + string.Format("{0:0.#}", System.Math.Round(member.StatusList[no] - lowerLimit, 1)) + "下がった。</color>\n");
							
							member.StatusList[no] = lowerLimit;
						}
						else if (lowerLimit < member.StatusList[no] && lowerLimit < System.Math.Round(member.StatusList[no] - movePoint, 1))
						{
							allResultText.Add("<color=#FF0000>" + (SingletonMonoBehaviour<DbData>.Instance.getMember(memberDb.MemberId)).Name + "の" + memberDb.GetStatusName(no) + "が" + (movePoint) + "下がった。</color>\n");
							
							member.StatusList[no] = System.Math.Round(member.StatusList[no] - movePoint, 1);
						}
					}

					//ステータスの限界値を超えていたら修正
					member.KeepUpperLimit((MemberParametersEntity.StatusType)no);
				}
			}
		}
	}
	
	/// <summary>
	/// 回ごとの得点を保存するためのリストに情報を格納
	/// </summary>
	/// <remarks>
	/// 回ごとの得点を保存するためのリストに情報を格納する
	/// </remarks>
	private void setScoreList()
	{
		// Rolls all 18 half-innings before anything is shown: odd ones add to totalScore1, the
		// opponent, even ones to totalScore2, the player, with special rules for the last half.
		for(int i=1; i<19; i++)
		{
			//各回数のスコア
			int score = setScore(i);
			
			//リストに格納する（表と裏で分けて格納する）
			if(i % 2 == 1) //表
			{
				totalScore1 += score;
			}
			else if(i == 18) //最終回（裏）
			{
				// Bottom of the last inning: a tie with no runs still gives the player one run, so
				// the match cannot end level.
				if(totalScore1 == totalScore2 && score == 0) //同点で裏の攻撃が得点しない場合
				{
					totalScore2++;
					score++;
				}
				else
				{
					// Already ahead, the half is not played and counts 0. Otherwise a final lead
					// over 4 is cut to 4: enemy 2, team 1 and a roll of 7 make 8 > 6, so the score
					// becomes 5 and the game ends 6 to 2.
					if(totalScore1 < totalScore2) //裏の攻撃前に既に勝っている場合
					{
						score = 0;
					}
					else if (totalScore1 + 4 < totalScore2 + score) // 得点差が4点を超える場合、得点差が4になるように調整
					{
						score = totalScore1 + 4 - totalScore2;
					}

					totalScore2 += score;
					
					// A rolled score that only ties is raised by one, so the player's team wins by
					// 1.
					if(totalScore1 == totalScore2) //裏の攻撃の得点で同点になった場合
					{
						totalScore2++;
						score++;
					}
				}
			}
			else
			{
				totalScore2 += score;
			}
			
			allScoreList.Add(score); //試合得点表示用の全イニングスコア
			totalScore += score;
		}
	}

	/// <summary>
	/// 試合の回のスコアを計算を行う
	/// </summary>
	/// <remarks>
	/// 試合の回スコアの計算を行う
	/// </remarks>
	private int setScore(int value)
	{
		// Each side gets a random 1-30 percent bonus. The player's skill bonuses are added on top:
		// rndNum_Attack when the player bats (even), rndNum_Defence when the player defends (odd).
		int attackPoint = UnityEngine.Random.Range(1,31);
		int defencePoint = UnityEngine.Random.Range(1,31);
		
		//スキル効果を攻撃力と守備力に加算する（回を跨がないようにスキル結果はリセットしない）
		if (value % 2 == 0) { attackPoint += rndNum_Attack; }
		// The innings correction from getInningCorrectValue goes onto the defending side's roll in
		// every half-inning; it is 0 or negative, and always 0 in half-innings 7 to 12.
		defencePoint += getInningCorrectValue(value);
		if (value % 2 == 1) { defencePoint += rndNum_Defence; }
		
		//攻撃力の計算を行う
		double totalFirstPower = 0; //こちらのチーム攻撃力
		double totalLastPower = 0; //相手チーム防御力
		double damage = 0;
		
		// Every even half-inning records the player's current team power for dialogue to show
		// later. Half-innings 6 and 14 first move queued attribute and harmony candidates into the
		// display queues, which also applies their stat effects through setAttributeSkill and
		// setHarmonySkill.
		switch(value)
		{
			//2回・4回・8回・10回・12回・16回・18回終了後：各チームのチーム力計算値
			case 2:
			case 4:
			case 8:
			case 10:
			case 12:
			case 16:
			case 18:
				myTeamTeamPowerList.Add(GameDataCalculate.CalculateTeamPower(myTeamFielderList, myTeamPitcherList, myTeamSubList, GameDataCalculate.TeamType.MyTeam, false));
				break;
				
			//6回終了後：各チームのチーム力計算値＋スキル演出のための当該回数と必要データを格納
			case 6:
				// チーム能力スキルから
				if (0 < dialogueCount && 0 < firstDialogueCount)
				{
					// Half-inning 6 schedules up to firstDialogueCount skills. Each slot flips a
					// coin for attribute first or harmony first, falls back to the other kind, and
					// stops when both are empty; each scheduled skill gets key 6 / 2 = 3 and
					// lowers dialogueCount.
					for (int i = 0; i < firstDialogueCount; i++)
					{
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							if (0 < occurrenceAttributeSkillList.Count)
							{
								useAttributeIndexList.Add(value / 2);
								useAttributeCommentList.Add(setAttributeSkill(occurrenceAttributeSkillList[0], attributeOriginalList[0], attributeSkillCountList[0]));
								useAttributeSkillList.Add(occurrenceAttributeSkillList[0]);
								occurrenceAttributeSkillList.RemoveAt(0);
								attributeSkillCountList.RemoveAt(0);
								attributeOriginalList.RemoveAt(0);
								dialogueCount--;
							}
							else if (0 < occurrenceHarmonySkillList.Count)
							{
								useHarmonySkillIndexList.Add(value / 2);
								useHarmonySkillCommentList.Add(setHarmonySkill(occurrenceHarmonySkillList[0], harmonyOriginalList[0]));
								useHarmonySkillList.Add(occurrenceHarmonySkillList[0]);
								occurrenceHarmonySkillList.RemoveAt(0);
								harmonyOriginalList.RemoveAt(0);
								dialogueCount--;
							}
							else
							{
								break;
							}
						}
						// ハーモニーから
						else
						{
							if (0 < occurrenceHarmonySkillList.Count)
							{
								useHarmonySkillIndexList.Add(value / 2);
								useHarmonySkillCommentList.Add(setHarmonySkill(occurrenceHarmonySkillList[0], harmonyOriginalList[0]));
								useHarmonySkillList.Add(occurrenceHarmonySkillList[0]);
								occurrenceHarmonySkillList.RemoveAt(0);
								harmonyOriginalList.RemoveAt(0);
								dialogueCount--;
							}
							else if (0 < occurrenceAttributeSkillList.Count)
							{
								useAttributeIndexList.Add(value / 2);
								useAttributeCommentList.Add(setAttributeSkill(occurrenceAttributeSkillList[0], attributeOriginalList[0], attributeSkillCountList[0]));
								useAttributeSkillList.Add(occurrenceAttributeSkillList[0]);
								occurrenceAttributeSkillList.RemoveAt(0);
								attributeSkillCountList.RemoveAt(0);
								attributeOriginalList.RemoveAt(0);
								dialogueCount--;
							}
							else
							{
								break;
							}
						}
					}
				}
				// Recorded after the skills, so the stored power includes their effect.
				myTeamTeamPowerList.Add(GameDataCalculate.CalculateTeamPower(myTeamFielderList, myTeamPitcherList, myTeamSubList, GameDataCalculate.TeamType.MyTeam, false));
				break;
				
			//14回終了後：6回終了後と同じ処理＋スキル演出のための当該回数と必要データを格納
			case 14:
				// チーム能力スキルから
				if (0 < dialogueCount)
				{
					// Half-inning 14 schedules the remaining dialogueCount under key 14 / 2 = 7
					// the same way, without lowering the count.
					for (int i = 0; i < dialogueCount; i++)
					{
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							if (0 < occurrenceAttributeSkillList.Count)
							{
								useAttributeIndexList.Add(value / 2);
								useAttributeCommentList.Add(setAttributeSkill(occurrenceAttributeSkillList[0], attributeOriginalList[0], attributeSkillCountList[0]));
								useAttributeSkillList.Add(occurrenceAttributeSkillList[0]);
								occurrenceAttributeSkillList.RemoveAt(0);
								attributeSkillCountList.RemoveAt(0);
								attributeOriginalList.RemoveAt(0);
							}
							else if (0 < occurrenceHarmonySkillList.Count)
							{
								useHarmonySkillIndexList.Add(value / 2);
								useHarmonySkillCommentList.Add(setHarmonySkill(occurrenceHarmonySkillList[0], harmonyOriginalList[0]));
								useHarmonySkillList.Add(occurrenceHarmonySkillList[0]);
								occurrenceHarmonySkillList.RemoveAt(0);
								harmonyOriginalList.RemoveAt(0);
							}
							else
							{
								break;
							}
						}
						// ハーモニーから
						else
						{
							if (0 < occurrenceHarmonySkillList.Count)
							{
								useHarmonySkillIndexList.Add(value / 2);
								useHarmonySkillCommentList.Add(setHarmonySkill(occurrenceHarmonySkillList[0], harmonyOriginalList[0]));
								useHarmonySkillList.Add(occurrenceHarmonySkillList[0]);
								occurrenceHarmonySkillList.RemoveAt(0);
								harmonyOriginalList.RemoveAt(0);
							}
							else if (0 < occurrenceAttributeSkillList.Count)
							{
								useAttributeIndexList.Add(value / 2);
								useAttributeCommentList.Add(setAttributeSkill(occurrenceAttributeSkillList[0], attributeOriginalList[0], attributeSkillCountList[0]));
								useAttributeSkillList.Add(occurrenceAttributeSkillList[0]);
								occurrenceAttributeSkillList.RemoveAt(0);
								attributeSkillCountList.RemoveAt(0);
								attributeOriginalList.RemoveAt(0);
							}
							else
							{
								break;
							}
						}
					}
				}
				myTeamTeamPowerList.Add(GameDataCalculate.CalculateTeamPower(myTeamFielderList, myTeamPitcherList, myTeamSubList, GameDataCalculate.TeamType.MyTeam, false));
				break;
		}
		
		// Odd half-innings pit the opponent's attack against the player's defence: damage = attack
		// × (1 + attackPoint / 100) ÷ (defence × (1 + defencePoint / 100)). Attack 300 with 10
		// gives 330, defence 300 with 20 gives 360, so damage is about 0.917.
		if (value % 2 == 1) //表：敵の攻撃
		{
			damage = enemyTeamAttackPower + (enemyTeamAttackPower * (attackPoint / 100d));
			totalFirstPower = damage;
			
			damage = myTeamDefencePower + (myTeamDefencePower * (defencePoint / 100d));
			totalLastPower = damage;
			
			damage = totalFirstPower / totalLastPower;
		}
		else //自チーム
		{
			// Even half-innings pit the player's attack against the opponent's defence by the same
			// formula.
			damage = myTeamAttackPower + (myTeamAttackPower * (attackPoint / 100d));
			totalFirstPower = damage;
			
			damage = enemyTeamDefencePower + (enemyTeamDefencePower * (defencePoint / 100d));
			totalLastPower = damage;
			
			damage = totalFirstPower / totalLastPower;
		}
		
		int score = calculateScore(damage);
		Debug.Log("damage = " + damage + ", score = " + score);
		return score;
		
	}
	
	/// <summary>
	/// 試合の回スコアを決定する
	/// </summary>
	/// <remarks>
	/// ダメージ値から試合の回スコアを決定する
	/// </remarks>
	private int calculateScore(double damage)
	{
		// Picks the first MatchScoreList row, in list order, whose Damage is above the given
		// damage, so the table is read as ascending thresholds; without a hit, the default new
		// entity is used.
		MatchScoreEntity matchScoreDb = new MatchScoreEntity();
		foreach (MatchScoreEntity matchData in SingletonMonoBehaviour<DbData>.Instance.MatchScoreList)
		{
			if(damage < matchData.Damage)
			{
				matchScoreDb = matchData;
				break;
			}
		}
		
		// Walks the row's ten percentages as a cumulative distribution: with Score_0 40 and
		// Score_1 30, rolls 0 to 39 give 0 runs and 40 to 69 give 1. A roll beyond the sum of all
		// ten returns 0.
		int rnd = UnityEngine.Random.Range(0,100);
		int cumulativePercent = 0;
		for(int i=0; i<10; i++)
		{
			switch(i)
			{
				case 0:
					if(rnd < matchScoreDb.Score_0)
					{
						return 0;
					}
					cumulativePercent += matchScoreDb.Score_0;
					break;
					
				case 1:
					if(rnd < cumulativePercent + matchScoreDb.Score_1)
					{
						return 1;
					}
					cumulativePercent +=  matchScoreDb.Score_1;
					break;
					
				case 2:
					if(rnd < cumulativePercent + matchScoreDb.Score_2)
					{
						return 2;
					}
					cumulativePercent +=  matchScoreDb.Score_2;
					break;
					
				case 3:
					if(rnd < cumulativePercent + matchScoreDb.Score_3)
					{
						return 3;
					}
					cumulativePercent +=  matchScoreDb.Score_3;
					break;
					
				case 4:
					if(rnd < cumulativePercent + matchScoreDb.Score_4)
					{
						return 4;
					}
					cumulativePercent +=  matchScoreDb.Score_4;
					break;
					
				case 5:
					if(rnd < cumulativePercent + matchScoreDb.Score_5)
					{
						return 5;
					}
					cumulativePercent +=  matchScoreDb.Score_5;
					break;
				
				case 6:
					if(rnd < cumulativePercent + matchScoreDb.Score_6)
					{
						return 6;
					}
					cumulativePercent +=  matchScoreDb.Score_6;
					break;
					
				case 7:
					if(rnd < cumulativePercent + matchScoreDb.Score_7)
					{
						return 7;
					}
					cumulativePercent +=  matchScoreDb.Score_7;
					break;
					
				case 8:
					if(rnd < cumulativePercent + matchScoreDb.Score_8)
					{
						return 8;
					}
					cumulativePercent +=  matchScoreDb.Score_8;
					break;
					
				default:
					if(rnd < cumulativePercent + matchScoreDb.Score_9)
					{
						return 9;
					}
					cumulativePercent +=  matchScoreDb.Score_9;
					break;
			}
		}
		
		return 0;
	}

	/// <summary>
	/// 回数に応じたイニング補正値を返す
	/// </summary>
	/// <remarks>
	/// 序盤はコントロール、終盤はスタミナから補正値を求める
	/// </remarks>
	private int getInningCorrectValue(int value)
	{
		// Only the first three innings, half-innings 1 to 6, use control, and the last three, 13
		// to 18, use stamina; the middle innings get 0.
		int inningCorrectValue = 0;
		
		//序盤と終盤で条件が異なるので分けて計算する
		switch(value)
		{
			//序盤
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
				inningCorrectValue = totalControlToCorrectValue(getTotalControl(value), value);
				break;

			//終盤
			case 13:
			case 14:
			case 15:
			case 16:
			case 17:
			case 18:
				inningCorrectValue = totalStaminaToCorrectValue(getTotalStamina(value), value);
				break;
		}
		
		return inningCorrectValue;
	}
	
	/// <summary>
	/// 試合対戦チームの総コントロールを返す
	/// </summary>
	private double getTotalControl(int value)
	{
		double control = 0;
		
		// The defending side is measured: even half-innings use the opponent's lists and odd ones
		// the player's. The first fielder with Position 0 counts six times, the first pitcher
		// twice and the second and third once: 50 × 6 + 60 × 2 + 40 + 40 = 500.
		switch(value % 2)
		{
			//裏（自チーム攻撃・敵チーム守備）
			case 0:
			{
				//コントロールを取得する
				foreach (MemberData memberDb in enemyTeamFielderList)
				{
					if(memberDb.Position == 0)
					{
						control += memberDb.StatusList[6] * 6d;
						break;
					}
				}
				
				if (0 < enemyTeamPitcherList.Count)
				{
					control += enemyTeamPitcherList[0].StatusList[6] * 2d;
				}
				
				if (1 < enemyTeamPitcherList.Count)
				{
					control += enemyTeamPitcherList[1].StatusList[6];
				}
				
				if (2 < enemyTeamPitcherList.Count)
				{
					control += enemyTeamPitcherList[2].StatusList[6];
				}
				break;
			}

			//表（敵チーム攻撃・自チーム守備）
			default:
			{
				//コントロールを取得する
				foreach (MemberData memberDb in myTeamFielderList)
				{
					if(memberDb.Position == 0)
					{
						control += memberDb.StatusList[6] * 6d;
						break;
					}
				}

				// Reads pitcher indexes 0 to 2 directly, so the player's pitcher list needs three
				// entries here.
				control += myTeamPitcherList[0].StatusList[6] * 2d;
				control += myTeamPitcherList[1].StatusList[6];
				control += myTeamPitcherList[2].StatusList[6];

				break;
			}
		}
		
		return control;
	}
	
	/// <summary>
	/// 試合対戦チームの総スタミナを返す
	/// </summary>
	private double getTotalStamina(int value)
	{
		double stamina = 0;
		
		// Same weighting as getTotalControl, but on status 7.
		switch(value % 2)
		{
			//裏（自チーム攻撃・敵チーム守備）
			case 0:
			{
				//スタミナを取得する
				foreach (MemberData memberDb in enemyTeamFielderList)
				{
					if(memberDb.Position == 0)
					{
						stamina += memberDb.StatusList[7] * 6d;
						break;
					}
				}
				
				if (0 < enemyTeamPitcherList.Count)
				{
					stamina += enemyTeamPitcherList[0].StatusList[7] * 2d;
				}
				
				if (1 < enemyTeamPitcherList.Count)
				{
					stamina += enemyTeamPitcherList[1].StatusList[7];
				}
				
				if (2 < enemyTeamPitcherList.Count)
				{
					stamina += enemyTeamPitcherList[2].StatusList[7];
				}
				break;
			}
				
			//表（敵チーム攻撃・自チーム守備）
			default:
			{
				//スタミナを取得する
				foreach (MemberData memberDb in myTeamFielderList)
				{
					if(memberDb.Position == 0)
					{
						stamina += memberDb.StatusList[7] * 6d;
						break;
					}
				}
				
				stamina += myTeamPitcherList[0].StatusList[7] * 2d;
				stamina += myTeamPitcherList[1].StatusList[7];
				stamina += myTeamPitcherList[2].StatusList[7];
				
				break;
			}
		}
		
		return stamina;
	}
	
	/// <summary>
	/// 試合対戦チームの総コントロールをイニング補正値に変更を行う
	/// </summary>
	private int totalControlToCorrectValue(double control, int value)
	{
		double borderValue = 100d;
		int standardValue = -20; //基準値
		int rtn = 0;
		
		// Maps the total onto steps of 100: under 100 gives -20, each further 100 adds 2, up to -2
		// under 1000, and 1000 or more gives 0. A total of 500 falls under 600 and gives -10.
		for(var i=0; i<10; ++i)
		{
			if(control < borderValue)
			{
				rtn = standardValue;
				break;
			}
			borderValue = borderValue + 100d;
			standardValue = standardValue + 2;
		}
		
		// Half-innings 1 and 2 keep the value, 3 and 4 halve it and 5 and 6 quarter it, with
		// integer division toward zero: -10 becomes -5 or -2.
		switch((value-1)/2)
		{
			case 1:
				rtn = rtn / 2;
				break;
				
			case 2:
				rtn = rtn / 4;
				break;
				
			default:
				break;
		}

		return rtn;
	}
	
	/// <summary>
	/// 試合対戦チームの総スタミナをイニング補正値に変更を行う
	/// </summary>
	private int totalStaminaToCorrectValue(double stamina, int value)
	{
		double borderValue = 100d;
		int standardValue = -20; //基準値
		int rtn = 0;
		
		for(var i=0; i<10; ++i)
		{
			if(stamina < borderValue)
			{
				rtn = standardValue;
				break;
			}
			borderValue = borderValue + 100d;
			standardValue = standardValue + 2;
		}
		
		// The steps match the control version, but the weight runs the other way: half-innings 13
		// and 14 keep the value, 15 and 16 quarter it and 17 and 18 halve it, since (15 - 1) / 2 =
		// 7.
		switch((value-1)/2)
		{
			case 7:
				rtn = rtn / 4;
				break;
				
			case 8:
				rtn = rtn / 2;
				break;
				
			default:
				break;
		}

		return rtn;
	}
	
	/// <summary>
	/// 演出スキップボタンを押下した際の処理
	/// </summary>
	/// <remarks>
	/// 演出スキップボタンを押下した際の処理
	/// </remarks>
	public void OnCilck_SkipButton()
	{
		//掛け合いパネルが表示されている場合は非表示にする
		if (DialoguePanel.activeInHierarchy) {
			// Moves from the animated scoreboard to the results screen, which can happen
			// mid-animation; hiding DialoguePanel keeps a running dialogue from showing over the
			// results.
			DialoguePanel.SetActive(false);
		}
		
		NextSceneButton.interactable = false;
		
		//得点ポイントを加算
		if(_MatchType == MatchType.Enemy)
		{
			// MatchGetPoint is added to Point once and then zeroed and saved, so a repeated call
			// adds nothing more.
			if(SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0)
			{
				SingletonMonoBehaviour<GameData>.Instance.Point += SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint;
				FindObjectOfType<HeaderController>().DisplayPoint();
				SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;
				SingletonMonoBehaviour<GameData>.Instance.Save();
			}
			
			//試合後のシーンIDの指定
			SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S4_Main;
			
			if(trainingLevelAddFlg == true)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
			}

			ResultEnemyTeamName.text = enemyTeamData.ScoreboardName.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName); //敵チーム名
		}
		else
		{
			ResultEnemyTeamName.text = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.ScoreboardName.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName); //敵チーム名
		}
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		//試合パネルの非表示
		MatchObj.SetActive(false);
		ScoreBoard1.SetActive(false);
		
		//リザルトパネルの表示
		MatchResult.SetActive(true);
		ScoreBoard2.SetActive(true);
		
		//スコアボード描画
		ResultMyTeamName.text = SingletonMonoBehaviour<GameData>.Instance.SchoolName; //自チーム名
		// The player's team score is totalScore2 and the opponent's totalScore1, as on the live
		// board.
		MyTeamScoreText.text = totalScore2.ToString(); //得点
		ResultHyphenText.text = "-";
		EnemyTeamScoreText.text = totalScore1.ToString();
		
		if(totalScore2 < totalScore1)
		{
			ResultImageObj.sprite = LoseImage; //リザルトに表示する敗北画像を差し替え
		}
		else
		{
			ResultImageObj.sprite = WinImage; //リザルトに表示する勝利画像を差し替え

			//交流戦勝利時は、次の交流戦の解放と報酬が発生するフラグを更新する
			if (_MatchType == MatchType.Cpu)
			{
				//現在対戦した交流戦の次の交流戦が解放されたことを設定
				if(SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamIndex < 8 && !SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList[SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamIndex + 1])
				{
					SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList[SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamIndex + 1] = true;
					SingletonMonoBehaviour<GameData>.Instance.Save();
				}

				//メンバー報酬を追加
				addWinReward();
			}
		}
		
		// addWinReward above grants a member only for indexes 4 and 8, once each.
		Text resultTotalScore1 = ResultTotalScore1Obj.GetComponent<Text>();
		Text resultTotalScore2 = ResultTotalScore2Obj.GetComponent<Text>();
		
		// Refills all 18 result cells with the same ending marks as displayScore2, however far the
		// animation had got.
		for (int i = 1; i < 18 + 1; i++)
		{
			GameObject resultObj = GameObject.Find("Canvas/ScoreBoards/ScoreBoard2/Score/Score" + i.ToString());
			Text resultObjText = resultObj.GetComponent<Text>();

			if ((i == 18) && (totalScore1 == totalScore2 - allScoreList[allScoreList.Count - 1]))
			{
				resultObjText.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
			}
			else if ((i == 18) && (totalScore2 - allScoreList[allScoreList.Count - 1] < totalScore1) && (totalScore1 < totalScore2))
			{
				resultObjText.text = allScoreList[allScoreList.Count - 1].ToString() + "x";
			}
			else if((i == 18) && (totalScore1 < totalScore2))
			{
				resultObjText.text = "X";
			}
			else
			{
				resultObjText.text = allScoreList[i - 1].ToString();
			}
		}
		
		resultTotalScore1.text = totalScore1.ToString();
		resultTotalScore2.text = totalScore2.ToString();
		
		//試合内容解説
		RectTransform rectTransform = ResultTextArea.GetComponent<RectTransform>();
		// Scroll height is 25 units per result entry, so 8 entries give 200; an entry with several
		// line breaks still counts once.
		rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, allResultText.Count * 25);
		foreach (string allText in allResultText)
		{
			ResultText.text += allText;
		}
        
		#region 広告
		//一度最大表示数を超えているとInterAd呼び出しを実行しても広告が表示されないため表示回数をカウントアップしておく
		AdManager.ShowInterAd(0);
        #endregion
        
        //SNSを流す処理
        StartCoroutine (dispSNS ());
	}
	
	/// <summary>
	/// 演出高速化ボタンを押下した際の処理
	/// </summary>
	/// <remarks>
	/// 演出高速化ボタンを押下した際の処理
	/// </remarks>
	public void OnClick_FastButton()
	{
		// Halves each delay once; the button is disabled so it cannot halve them again. Animations
		// and waits already running keep their old duration.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		//演出高速化ボタンを非アクティブにする
		FastButton.interactable = false;
		
		//各種演出時間を半分にする
		displayChangeDelay /= 2;
		dialogueFadeInDelay /= 2;
		dialogueFadeOutDelay /= 2;
		dialogueWaitDelay /= 2;
	}	
	
	/// <summary>
	/// 試合結果ページから、世間の評判ページへ遷移
	/// </summary>
	/// <remarks>
	/// 試合結果ページから、世間の評判ページへ遷移
	/// </remarks>
	public void OnClick_NextSceneButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// One coroutine shows ad slot 2 after half a second if the press panel is still open; the
		// other keeps NewspaperButton disabled for two seconds. isDisplayNewspaper lets the pause
		// handlers hide and show that ad.
		StartCoroutine (newspaperAdDelay ());
		StartCoroutine (newspaperDelay ());
		
		NextSceneButton.interactable = false;
		isDisplayNewspaper = true;
		
		//世間の評判画面に切り替える
		setNewspaperPanelData();
		NewspaperPanel.SetActive(true);
	}
	
	/// <summary>
	/// SNS閉じるボタンクリック時の処理
	/// </summary>
	public void OnClick_CloseSNSButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		
		//SNSオブジェクトの非表示
		SNS.SetActive(false);
		
		// Closing the share panel is the other way, besides three shares, to enable
		// NextSceneButton.
		NextSceneButton.interactable = true;
	}
	
	#region 新聞ページ系
	/// <summary>
	/// 論評が出現した後に広告を表示するための処理
	/// </summary>
	private IEnumerator newspaperAdDelay()
	{
		yield return new WaitForSeconds(0.5f);
		if (NewspaperPanel.activeInHierarchy) {
			AdManager.ShowCustomSizeAd(2);
		}
	}
	/// <summary>
	/// 論評ボタンを押せないようにしておく処理
	/// </summary>
	private IEnumerator newspaperDelay()
	{
		//誤タップを防止するため、一時的に押せないよう設定
		NewspaperButton.interactable = false;
		yield return new WaitForSeconds(2f);
		NewspaperButton.interactable = true;
	}
	/// <summary>
	/// 論評の表示内容を作成する
	/// </summary>
	/// <remarks>
	/// 論評の表示内容を作成する
	/// </remarks>
	private void setNewspaperPanelData()
	{
		MatchResultEntity resultDb = null;
		string comment = string.Empty;
		string enemyComment = string.Empty;
		
		//得点の低い方を求める
		int point;
		// The lower of the two scores picks a bucket: 0 gives 0, 1 to 3 gives 1, 4 to 6 gives 2, 7
		// to 9 gives 3, and 10 or more gives 4. A 7 to 3 game uses 3, bucket 1.
		if(totalScore1 < totalScore2)
		{
			point = totalScore1;
		}
		else
		{
			point = totalScore2;
		}
		
		//得点から評判コメントの選出
		int newpaperPoint;
		if(point == 0)
		{
			newpaperPoint = 0;
		}
		else if (point < 4)
		{
			newpaperPoint = 1;
		}
		else if (point < 7)
		{
			newpaperPoint = 2;
		}
		else if (point < 10)
		{
			newpaperPoint = 3;
		}
		else
		{
			newpaperPoint = 4;
		}
		
		//表示テキストを選出
		if(totalScore1 < totalScore2)
		{
			//勝利時
			foreach (MatchResultEntity matchResultData in SingletonMonoBehaviour<DbData>.Instance.MatchResultList)
			{
				if (matchResultData.Result == 1)
				{
					if(matchResultData.PointDifference <= (totalScore2 - totalScore1))
					{
						if(matchResultData.Point == newpaperPoint)
						{
							resultDb = matchResultData;
							
							//ランダムで５パターンの内容からひとつを選択する
							switch(UnityEngine.Random.Range(0,5))
							{
								case 0:
									comment = matchResultData.Comment_0;
									break;
								case 1:
									comment = matchResultData.Comment_1;
									break;
								case 2:
									comment = matchResultData.Comment_2;
									break;
								case 3:
									comment = matchResultData.Comment_3;
									break;
								case 4:
									comment = matchResultData.Comment_4;
									break;
							}
							
							comment = comment.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
							break;
						}
					}
				}
			}
		}
		else
		{
			//敗北時
			foreach (MatchResultEntity matchResultData in SingletonMonoBehaviour<DbData>.Instance.MatchResultList)
			{
				if (matchResultData.Result == 0)
				{
					if(matchResultData.PointDifference <= (totalScore1 - totalScore2))
					{
						if(matchResultData.Point == newpaperPoint)
						{
							resultDb = matchResultData;
							
							//ランダムで５パターンの内容からひとつを選択する
							switch(UnityEngine.Random.Range(0,5))
							{
								case 0:
									comment = matchResultData.Comment_0;
									break;
								case 1:
									comment = matchResultData.Comment_1;
									break;
								case 2:
									comment = matchResultData.Comment_2;
									break;
								case 3:
									comment = matchResultData.Comment_3;
									break;
								case 4:
									comment = matchResultData.Comment_4;
									break;
							}
							
							comment = comment.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
							break;
						}
					}
				}
			}
		}
		
		// EnemyTeamCommentId 1 to 4 picks the opponent's win or lose comment from enemyTeamData or
		// the selected CPU team; this reads resultDb, so a row must have matched above.
		switch(_MatchType)
		{
			case MatchType.Enemy:
				switch(resultDb.EnemyTeamCommentId)
				{
					case 1:
						enemyComment = enemyTeamData.CommentWin1;
						break;
						
					case 2:
						enemyComment = enemyTeamData.CommentWin2;
						break;
						
					case 3:
						enemyComment = enemyTeamData.CommentLose1;
						break;
						
					case 4:
						enemyComment = enemyTeamData.CommentLose2;
						break;
				}
				break;
				
			//CPUチーム
			default:
				switch(resultDb.EnemyTeamCommentId)
				{
					case 1:
						enemyComment = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.CommentWin1;
						break;

					case 2:
						enemyComment = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.CommentWin2;
						break;

					case 3:
						enemyComment = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.CommentLose1;
						break;

					case 4:
						enemyComment = SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail.CommentLose2;
						break;
				}

				break;
		}
		
		// The player's score is written first.
		NewspaperPoint.text = totalScore2.ToString() + " - " + totalScore1.ToString();
		NewspaperTitle.text = comment;
		NewspaperEnemyComment.text = enemyComment.Replace("{SchoolName}",SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}",SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
		NewspaperEnemyImage.sprite = Resources.Load<Sprite>(enemyPicturePath);
	}
	
	/// <summary>
	/// 世間の評判ボタンを押下した時の処理
	/// </summary>
	/// <remarks>
	/// 次シーンへの遷移処理を行う
	/// 引数　なし
	/// 戻り値 なし
	/// </remarks>
	public void OnClick_NewspaperButton()
	{
		NewspaperButton.interactable = false;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Clearing isDisplayNewspaper stops onRestart from showing the press ad again.
		isDisplayNewspaper = false;
		
		switch(_MatchType)
		{
			case MatchType.Enemy:
				// Enemy matches hand scene selection to MatchNextScenesProcess on the same
				// GameObject.
				GetComponent<MatchNextScenesProcess>().NextScenesPocess();
				break;
				
			//CPUチーム
			default:
				SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

				// Duplicate reward members from addWinReward are handled first in
				// S27_DeleteDuplicateMember, which is told to return to S20_MyTeam.
				if (0 < SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Count)
				{
					SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene = (int)ScenesId.S20_MyTeam;
					SceneUtil.SceneChange("S27_DeleteDuplicateMember", 0.2f, Color.black);
				}
				else
				{
					SceneUtil.SceneChange("S24_CpuTeamSelect", 0.2f, Color.black);
				}

				break;
		}
	}
    #endregion
    
    /// <summary>
    /// SNSの流す処理
    /// </summary>
    /// <returns>The SNS.</returns>
    private IEnumerator dispSNS(){
        // Waits one second after the results appear, then opens the share panel with the per-share
        // point value and a heading for a loss, a draw or a win.
        yield return new WaitForSeconds (1f);
        //SNS画面を表示
        SNS.SetActive (true);
		SNSCommentText.text = "１つのSNS投稿につき" + GameReward.GetSnsSharePoint().ToString() + "ポイントを追加します";
        if(totalScore2<totalScore1){
            SNSHeadText.text = "敗北したけれど\nアンタのナインを投稿してみないか？";
        }else if(totalScore1==totalScore2){
            SNSHeadText.text = "引き分けたけど\nアンタのナインを投稿してみないか？";
        }else if(totalScore2 > totalScore1){
            SNSHeadText.text = "せっかく勝利したんだし\nアンタのナインを投稿してみないか？";
        }
    }
	/// <summary>
	/// スタメン変更ボタン押下処理
	/// </summary>
	/// <remarks>
	/// スタメン変更ボタンを押下した際の処理
	/// </remarks>
	public void OnClick_OrderSettingButton()
	{
		//その他画面への遷移のための処理
		OrderSettingButton.interactable = false;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Disabling the button first stops repeated taps from starting more scene changes.
		SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
	}
	
	/// <summary>
	/// 選手情報ボタン
	/// </summary>
	/// <remarks>
	/// 選手情報ボタンを押下した際の処理
	/// </remarks>
	public void OnClick_EnemyTeamButton()
	{
		//その他画面への遷移のための処理
		EnemyTeamButton.interactable = false;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Same pattern as the order button, moving to the opponent roster screen.
		SceneUtil.SceneChange("S13_EnemyTeam", 0.2f, Color.black);
	}
	
	/// <summary>
	/// Facebookボタン押下処理
	/// </summary>
	/// <remarks>
	/// Facebookボタンを押下した際の処理
	/// </remarks>
	public void OnClick_FacebookButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Each share button disables itself after one use, so the count of 3 below is reached only
		// after all three services have been used.
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
		FacebookButton.GetComponent<Button>().interactable = false;
		
		//snsリンクを表示する
		SnsUtil.PostMessage(SnsUtil.SnsType.Facebook, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Facebook), "http://www.games.example/products/games/app/", "Sprites/Common/Sns/Image_Sns", SnsUtil.ImageType.PNG);
		
		// TitleCollectionList[6] is set by the first share from any of the three buttons.
		if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
		{
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		
		//シェアするごとにすぐにポイント付与
		//スタメン戦の時はポイントを追加します。
		if(_MatchType == MatchType.Enemy)
		{
			// Only Enemy matches pay the share reward; Cpu shares still count toward closing the
			// panel.
			setSnsShareReward();
		}
		
		//Sns共有数を加算して、3になったらページ遷移する
		snsShareCount++;
		if (3 <= snsShareCount)
		{
			SNS.SetActive(false);
			NextSceneButton.interactable = true;
		}
	}
	
	/// <summary>
	/// Twitterボタン押下処理
	/// </summary>
	/// <remarks>
	/// Twitterボタンを押下した際の処理
	/// </remarks>
	public void OnClick_TwitterButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
		// Same flow as the Facebook handler, without an image attachment.
		TwitterButton.GetComponent<Button>().interactable = false;
		
		//snsリンクを表示する
		SnsUtil.PostMessage(SnsUtil.SnsType.Twitter, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Twitter), "http://www.games.example/products/games/app/");
		//タイトルコレクション達成
		if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
		{
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		
		if(_MatchType == MatchType.Enemy)
		{
			setSnsShareReward();
		}
		
		//Sns共有数を加算して、3になったらページ遷移する
		snsShareCount++;
		if (3 <= snsShareCount)
		{
			SNS.SetActive(false);
			NextSceneButton.interactable = true;
		}
	}
	
	/// <summary>
	/// Lineボタン押下処理
	/// </summary>
	/// <remarks>
	/// Lineボタンを押下した際の処理
	/// </remarks>
	public void OnClick_LineButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
		// Same flow as the Twitter handler.
		LineButton.GetComponent<Button>().interactable = false;
		
		//snsリンクを表示する
		SnsUtil.PostMessage(SnsUtil.SnsType.Line, SnsMessageUtil.GetSnsPostMessage(SnsUtil.SnsType.Line), "http://www.games.example/products/games/app/");
		//タイトルコレクション達成
		if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6])
		{
			SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[6] = true;
		}
		
		//シェアするごとにすぐにポイント付与
		//スタメン戦の時はポイントを追加
		if(_MatchType == MatchType.Enemy)
		{
			setSnsShareReward();
		}
		
		//Sns共有数を加算して、3になったらページ遷移する
		snsShareCount++;
		if (3 <= snsShareCount)
		{
			SNS.SetActive(false);
			NextSceneButton.interactable = true;
		}
	}
	
	/// <summary>
	/// SNS共有時のポイント加算処理
	/// </summary>
	/// <remarks>
	/// GameDataにポイントとチケットを加算して、保存処理を行っている	
	/// </remarks>
	private void setSnsShareReward()
	{
		// Adds the per-share points and tickets from GameReward and saves before refreshing the
		// header and the reward panel.
		int point = GameReward.GetSnsSharePoint();
		SingletonMonoBehaviour<GameData>.Instance.Point += point;
		
		int ticket = GameReward.GetSnsShareTicket();
		SingletonMonoBehaviour<GameData>.Instance.Ticket += ticket;
		SingletonMonoBehaviour<GameData>.Instance.Save();

		//ヘッダーのポイント表示を更新
		FindObjectOfType<HeaderController>().DisplayPoint();
		GetSharePointPanel.GetComponent<SnsShareController>().SetSnsShareData(point, ticket);
	}

	// 交流戦勝利時報酬設定
	private void addWinReward()
	{
		MemberParametersEntity paramData = null;

		// Only CPU match indexes 4 and 8 carry a reward, each with its own flag so it is granted
		// once; the member's collection entry at MemberId - 1 is marked at the same time.
		switch(SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamIndex)
		{
			case 4:
				if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCpuMatchWinReward5)
				{
					paramData = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(ConstValue.CpuMatchWinReward5SerialId);
					if(!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[paramData.MemberId-1])
					{
						SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[paramData.MemberId-1] = true;
					}
					SingletonMonoBehaviour<GameData>.Instance.IsGetCpuMatchWinReward5 = true;
				}
				break;
				
			case 8:
				if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCpuMatchWinReward9)
				{
					paramData = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(ConstValue.CpuMatchWinReward9SerialId);
					if(!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[paramData.MemberId-1])
					{
						SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[paramData.MemberId-1] = true;
					}
					SingletonMonoBehaviour<GameData>.Instance.IsGetCpuMatchWinReward9 = true;
				}
				break;
		}

		if(paramData != null)
		{
			// A member not already on any team goes into RewardMyTeamMemberList; otherwise a copy
			// goes to DuplicateMemberList for the duplicate-removal scene.
			if (!checkMyTeamTeamId(paramData))
			{
				//交流戦の報酬として入団したメンバー用のチームに追加
				SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Add(new MemberData(paramData,
				                                                                                    0));

				//控えで、出場可能にしておく
				int subCount = 0;
				// Moves reward members in order into MyTeamSubMember2List while it has room below
				// Sub2MemberCount, setting them to Waiting. The moved ones are the front of the
				// list, so removing index 0 subCount times removes exactly those; the rest wait
				// for a free slot.
				foreach (MemberData member in SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList)
				{
					if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count < ConstValue.Sub2MemberCount)
					{
						member.Position = (int)MemberPosition.Waiting;
						SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Add(member);
						subCount++;
					}
				}

				//追加したメンバーはリストから削除
				for (int i = 0; i < subCount; i++)
				{
					SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList[0]);
				}
			}
			else
			{
				SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Add(new MemberData(paramData, 0));
			}
			
			//選手コレクション更新を保存
			SingletonMonoBehaviour<GameData>.Instance.Save();
		}
	}

	/// <summary>
	/// Returns true when any of the five player lists (fielders, pitchers, sub lists 1 and 2,
	/// reward list) holds a member with the same MemberId, whatever its serial id; the search stops
	/// at the first hit.
	/// </summary>
	private bool checkMyTeamTeamId(MemberParametersEntity rewardMember)
	{
		// 所属チーム確認
		// 主力、予備メンバーかチェック
		bool isDuplicate = false;

		for(int teamCnt=0; teamCnt<5; teamCnt++)
		{
			List<MemberData> memberList = new List<MemberData>();
			switch(teamCnt)
			{
				case 0:
					memberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;

				case 1:
					memberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;
					
				case 2:
					memberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;
					
				case 3:
					memberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;

				case 4:
					memberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
					break;
			}
			
			//交流戦のチーム登録メンバーのリストをループ
			if (0 < memberList.Count)
			{
				int memberCount = 0;
				foreach (MemberData member in memberList)
				{
					MemberEntity memberDb = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId);
					if(memberDb.MemberId == rewardMember.MemberId)
					{
						//同じ選手がいたら、重複チェックフラグをONにする
						isDuplicate = true;
						break;
					}

					//重複フラグがONなら、それ以上の検索はする必要がないので終了
					if(isDuplicate)
					{
						break;
					}
					
					memberCount++;
				}
			}
			
			//重複があれば、チームチェックの終了
			if(isDuplicate)
			{
				break;
			}
		}

		return isDuplicate;
	}

	/// <summary>
	/// OnPause
	/// </summary>
	private void onPause()
	{
		// Hides ad slot 2 only while the press page is open; onRestart shows it again under the
		// same condition.
		if(isDisplayNewspaper)
		{
			SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(2);
		}
	}

	/// <summary>
	/// OnRestart
	/// </summary>
	private void onRestart()
	{
		if(isDisplayNewspaper)
		{
            AdManager.ShowCustomSizeAd(2);
		}
	}
	
	/// <summary>
	/// スキルの結果を紡ぐ
	/// </summary>
	/// <remarks>
	/// スキルの結果を文章に変えて、スキル欄に追加するメソッドです
	/// 引数１（種類を指定
	/// 引数２（変化量
	/// 戻り値：　なし
	/// </remarks>
	private void AppendSkillMessage(string type, int value)
	{
		// Writes nothing for 0; positive values become a blue rise line and negative ones a red
		// fall line with the absolute value, so -3 ends in が3下がった。.
		if (value != 0)
		{
			if (0 < value)
			{
				SkillText.text += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の" + type + "が" + value.ToString() + "上がった。</color>\n";
			}
			else
			{
				SkillText.text += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の" + type + "が" + Math.Abs(value).ToString() + "下がった。</color>\n";
			}
		}
	}

	/// <summary>
	/// スキルの結果を紡ぐ
	/// </summary>
	/// <remarks>
	/// スキルの結果を文章に変えて、スキル欄に追加するメソッドです
	/// 引数１（種類を指定
	/// 引数２（変化量
	/// 戻り値：　なし
	/// </remarks>
	private void AppendSkillMessage(string type, double value)
	{
		// Double overload used for before and after differences; since those come from int powers,
		// they print as whole numbers.
		if (value != 0)
		{
			if (0 < value)
			{
				SkillText.text += "<color=#0000FF>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の" + type + "が" + value.ToString() + "上がった。</color>\n";
			}
			else
			{
				SkillText.text += "<color=#FF0000>" + SingletonMonoBehaviour<GameData>.Instance.SchoolName + "高校の" + type + "が" + Math.Abs(value).ToString() + "下がった。</color>\n";
			}
		}
	}
	#endregion
}
