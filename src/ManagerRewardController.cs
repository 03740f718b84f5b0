/*
 * Runs the manager scouting event. The manager's line is typed out, a tap opens a yes/no panel,
 * and a five-second countdown chooses yes if the player waits. Yes plays a reward video when one
 * is ready; the ad close callback then adds the reward points to GameData and saves. A failed or
 * missing video only shows the follow-up message. screenStatus, shared by Update, the buttons and
 * the ad callbacks, decides what the next tap does, and a tap after the exchange returns to the
 * main scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// マネージャーイベント報酬処理
/// </summary>
public class ManagerRewardController : MonoBehaviour
{	
	public GameObject ManagerImageObj;  
	public Image ManagerImage;
	public GameObject EventTextObj;  
	public GameObject AnswerPanel;
	public GameObject RewardBonusPanel;
	public Text InformationText; 
	public Text CountText; 
	public Text RewardText; 
	TextController textController;
	
	List<EventEntity> eventList;
	
	private const int countDownStartMillisec = 500;
	private const int movieAutoStartSec = 5;
	private bool lockFlg = false;		// 処理中ロック変数
	private enum screenStatusType{initial = 0, NoSelected  = 1, MoviePlaying = 2, MoviePlayCompleted = 3, MoviePlayFailure = 4 } ;
	private screenStatusType screenStatus = screenStatusType.initial ;
	/// <summary>
	/// Set when the answer panel opens and cleared by either answer, which stops the countdown in
	/// Update.
	/// </summary>
	private DateTime? countStartTime = null;
	private bool isButtonPressed;
	
	// Use this for initialization
	void Start ()
	{
		AdManager.ShowBanner (AdManager.BannerPosition.Bottom);
		SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(2); 
		
		ManagerImage.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + DbData.Instance.ManagerList[GameData.Instance.Manager - 1].PictureId);
		setMessage(0);
		screenStatus = screenStatusType.initial ;
		InformationText.text = "マネージャーといっしょに偵察しにいきますか？\n偵察（動画広告視聴）をすると"+ GameReward.GetManagerEventMovieRewardPoint() +"ポイントを獲得できます。";
		CountText.text = string.Empty;
		countStartTime = null;
	}

	void OnEnable ()
	{
		// Ad callbacks are attached only while enabled and removed on disable, so they are not
		// left on an inactive screen.
		AdManager.SetDelegate (AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
		AdManager.SetDelegate (AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
	}

	void OnDisable ()
	{
		AdManager.RemoveDelegate (AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
		AdManager.RemoveDelegate (AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
	}
	
	void Update()
	{
		// Taps act only after the current text has fully displayed; lockFlg is held for the length
		// of the switch.
		if(textController.IsCompleteDisplayAllTexts && Input.GetMouseButtonDown(0) && !lockFlg ){
			// 処理ロックを掛ける
			lockFlg = true;
			switch (screenStatus){
			case screenStatusType.initial:
				AnswerPanel.SetActive(true);
				RewardBonusPanel.SetActive(false);
				countStartTime = DateTime.Now;
				break;
			case screenStatusType.NoSelected:
			case screenStatusType.MoviePlayCompleted:
			case screenStatusType.MoviePlayFailure:
				// 偵察にいくボタンを押してから呼ばれた場合
				if(RewardBonusPanel.activeSelf == false){
					SceneUtil.SceneChange("S4_Main", GameData.Instance.MainBGM, 0.2f, Color.black);
				}
				break;
			case screenStatusType.MoviePlaying:
				break;
			default:
				break;
			}
			// 処理ロックを解除する
			lockFlg = false;
		}

		// Elapsed time is read by its millisecond and second parts. The count updates only while
		// the millisecond part exceeds 500, and at 5 seconds the video starts: at 3.7 s the text
		// shows 2, and at 5.6 s OnClick_YesButton runs.
		if( countStartTime != null){
			TimeSpan span = DateTime.Now - (DateTime)countStartTime;
			if(countDownStartMillisec < span.Milliseconds){
				if(! CountText.text.Equals((movieAutoStartSec - span.Seconds).ToString())){
					CountText.text = (movieAutoStartSec - span.Seconds).ToString();
				}
				if(movieAutoStartSec <= span.Seconds){
					OnClick_YesButton();
				}
			}
		}
	}
	
	public void OnClick_YesButton(){
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		countStartTime = null;
		AnswerPanel.SetActive(false);
		
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalidCount(1);
		// Without a ready video the screen moves straight to the failure state and shows the
		// two-line yes message, with no points.
		if (AdManager.IsPreparedMovie) {
			screenStatus = screenStatusType.MoviePlaying;
			AdManager.ShowMovie ();
		} else {
			screenStatus = screenStatusType.MoviePlayFailure ;
			setMessage(1);
		}
		isButtonPressed = false;
	}
	
	public void OnClick_NoButton(){
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		countStartTime = null;
		AnswerPanel.SetActive(false);
		setMessage(2);
		screenStatus = screenStatusType.NoSelected ;
		isButtonPressed = false;
	}

	public void OnClick_NextButton(){
		// Before the text finishes, this button only hides the reward panel; the scene change
		// waits for the full message.
		if(textController.IsCompleteDisplayAllTexts){
			if(isButtonPressed){
				return;
			}
			isButtonPressed = true;
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
			SceneUtil.SceneChange("S4_Main", GameData.Instance.MainBGM, 0.2f, Color.black);
		}else{
			RewardBonusPanel.SetActive(false);
		}
	}

	
	private void setMessage(int messageType){
		
		// Fetched on every call; Start's setMessage(0) is what gives Update a non-null reference.
		textController = gameObject.GetComponent<TextController> ();
		List<string> scenarios = new List<string>();
		
		// One of the first ten message rows is picked, and the full-width placeholder is replaced
		// by the manager's name. Type 1 queues two lines, types 0 and 2 queue one, and any other
		// type queues an empty line.
		int rand = UnityEngine.Random.Range(0, 10);
		string managerName = DbData.Instance.ManagerList[GameData.Instance.Manager - 1].Name;
		
		if(messageType == 0){
			scenarios.Add(DbData.Instance.ManagerMessageList[rand].MessageReward.Replace("｛マネージャー名｝",managerName));
		}else if(messageType == 1){
			scenarios.Add(DbData.Instance.ManagerMessageList[rand].MessageYes1.Replace("｛マネージャー名｝",managerName));
			scenarios.Add(DbData.Instance.ManagerMessageList[rand].MessageYes2.Replace("｛マネージャー名｝",managerName));
		}else if(messageType == 2){
			scenarios.Add(DbData.Instance.ManagerMessageList[rand].MessageNo.Replace("｛マネージャー名｝",managerName));
		}else{
			scenarios.Add(string.Empty);
		}
		
		textController.SetScenarios(scenarios); 
	}
	
	public void MovieRewardCallbackAdClose(){
		Screen.orientation = ScreenOrientation.Portrait;
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(GameData.Instance.MainBGM);
		
		// Points are added and saved only in this close callback, not when the video starts.
		int managerReward = GameReward.GetManagerEventMovieRewardPoint();
		RewardText.text = "偵察（動画広告視聴）をして"+ managerReward +"ポイントを獲得しました" ;
		RewardBonusPanel.SetActive(true);
		GameData.Instance.Point += managerReward ;
		GameData.Instance.Save();
		screenStatus = screenStatusType.MoviePlayCompleted ;
		setMessage(1);
		SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
	}

	/// <summary>
	/// A failed video gives no points; the status lets the next tap return to the main scene.
	/// </summary>
	public void MovieRewardCallbackFailedPlaying(){
		screenStatus = screenStatusType.MoviePlayFailure ;
		setMessage(1);
		SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
	}
}
