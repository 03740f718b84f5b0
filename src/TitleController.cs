/*
 * Drives the title screen: it locks the menu until a network time is fetched, then walks the
 * player through consent, login bonus, campaign notice and collection reward, and finally routes
 * button presses to other scenes. Start disables every menu button and asks NtpUtil for the time;
 * updateNtpDateTime re-enables them by save state and decides which popup chain to open. The
 * popups run in a fixed order: the login bonus first, then the campaign text after its confirm
 * button, then the collection-complete reward after the campaign confirm button. All persistent
 * state lives in the GameData singleton, and most handlers share the isButtonPressed guard so only
 * one click is handled at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.Linq;

/// <summary>
/// Expects to sit on a GameObject that also carries TrainingNextScenesProcess,
/// EventNextScenesProcess and MatchNextScenesProcess, because the continue flow fetches them with
/// GetComponent on its own gameObject.
/// </summary>
public class TitleController : MonoBehaviour
{
    /// <summary>
    /// データ削除画面
    /// </summary>
    public GameObject Confirm;
    /// <summary>
    /// サンクスパネル
    /// </summary>
    public GameObject ThanksPanel;
    /// <summary>
    /// 同意パネル
    /// </summary>
    public GameObject PolicyPanel;
    /// <summary>
    /// お願いパネル
    /// </summary>
    public GameObject NeedAgreePanel;
    /// <summary>
    /// Shown by setCollectionCompleteRewardData once every collection list is complete, and closed
    /// through its PanelController in OnClick_GetCollectionCompleteReward.
    /// </summary>
    public GameObject TitleCompleteRewardPanel;

    /// <summary>
    /// タイトルログインボーナスポップアップ
    /// </summary>
    public GameObject LoginBonusPanel;

    /// <summary>
    /// タイトルキャンペーンポップアップ
    /// </summary>
    public GameObject CampaignPanel;

    /// <summary>
    /// マイチーム新メンバーのお知らせ
    /// </summary>
    public GameObject NewMember;

    /// <summary>
    /// 初期パネル
    /// </summary>
    public GameObject InitialPanel;

    /// <summary>
    /// ボタン：ニューゲーム
    /// </summary>
    public Button NewGameButton;
    /// <summary>
    /// ボタン：カンティニュー
    /// </summary>
    public Button ContinueButton;
    /// <summary>
    /// ボタン：試合
    /// </summary>
    public Button MatchButton;
    /// <summary>
    /// ボタン：マイチーム
    /// </summary>
    public Button MyTeamButton;
    /// <summary>
    /// ボタン：ランキング
    /// </summary>
    public Button RankingButton;
    /// <summary>
    /// ボタン：大会
    /// </summary>
    public Button TournamentButton;
    /// <summary>
    /// ボタン：その他
    /// </summary>
    public Button OthersButton;
    /// <summary>
    /// ボタン：過去のキャンペーン
    /// </summary>
    public Button PastCampaignButton;
    /// <summary>
    /// ボタン：Webビューを閉じるボタン
    /// </summary>
    public Button WebViewCloseButton;

    /// <summary>
    /// 背景画像
    /// </summary>
    public Image BackGround;

    /// <summary>
    /// 設定する背景１
    /// </summary>
    public Sprite BackGroung1;

    /// <summary>
    /// バージョン
    /// </summary>
    public Text VersionText;

    /// <summary>
    /// キャンペーンテキスト
    /// </summary>
    public Text CampaignText;

    /// <summary>
    /// スクロールの親
    /// </summary>
    public RectTransform CampaignScrollView;

    /// <summary>
    /// WebViewパネル
    /// </summary>
    public GameObject WebViewPanel;

    /// <summary>
    /// ボタンが押下されたかどうか
    /// </summary>
    private bool isButtonPressed;

    /// <summary>
    /// キャンペーンパネルコントローラ
    /// </summary>
    private PanelController campaignPanelController;

    /// <summary>
    /// Paired with OnDisable, so the pause control stays marked invalid only while this title
    /// controller is active.
    /// </summary>
    void OnEnable()
    {
        // Passing true here and false in OnDisable keeps the two calls balanced across repeated
        // enable and disable cycles.
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
    }

    /// <summary>
    /// Also detaches the popup handler that displayCampaignData attaches the first time it runs, so
    /// the PanelController keeps no reference to this controller after it is disabled.
    /// </summary>
    void OnDisable()
    {
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
        // campaignPanelController stays null until a campaign panel has been displayed, so the
        // guard covers sessions where no campaign was opened.
        if (campaignPanelController != null)
        {
            campaignPanelController.OnUpdatePopUp -= onUpdatePopUp;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The version label is a fixed literal and does not come from the build settings.
        VersionText.text = "Ver.2.0";

        // Every menu button starts locked, so nothing can be pressed before GameStartTime has been
        // set by the time callback.
        NewGameButton.interactable = false;
        ContinueButton.interactable = false;
        MatchButton.interactable = false;
        MyTeamButton.interactable = false;
        RankingButton.interactable = false;
        TournamentButton.interactable = false;
        OthersButton.interactable = false;
        PastCampaignButton.interactable = false;
        // updateNtpDateTime runs later as the coroutine's callback; all remaining setup waits for
        // it.
        StartCoroutine(NtpUtil.GetTimeStamp(updateNtpDateTime));
    }

    /// <summary>
    /// Ntp日付取得後の処理
    /// </summary>
    private void updateNtpDateTime(DateTime ntpDateTime)
    {
        // Buttons are first unlocked as a block and then selectively locked again below by save
        // state, so the order matters: moving these assignments after the checks would undo them.
        NewGameButton.interactable = true;
        ContinueButton.interactable = true;
        MatchButton.interactable = true;
        MyTeamButton.interactable = true;
        // Ranking stays locked here and is unlocked only by a successful sign-in, either in the
        // callback registered below or from the stored success flag on a later visit.
        RankingButton.interactable = false;
        TournamentButton.interactable = true;
        OthersButton.interactable = true;
        PastCampaignButton.interactable = true;

        // The fetched time is stored as the game's start time, and this scene records itself as
        // the previous scene for whatever scene loads next.
        SingletonMonoBehaviour<GameData>.Instance.GameStartTime = ntpDateTime;
        SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S1_Title;

        // Banner ads are disabled exactly when the Sponser flag is set, and enabled otherwise.
        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.Disable = SingletonMonoBehaviour<GameData>.Instance.Sponser;



        // Runs GameDataUpdate.SetFirstTimeData only on a first play, before any of the checks
        // below read GameData.
        if (SingletonMonoBehaviour<GameData>.Instance.IsFirstPlay)
        {
            //ゲームデータをできる限り取得する（テストプレイ以前のデータ取得処理を入れる
            GameDataUpdate.SetFirstTimeData();
        }

        // Continue needs an existing run; without IsContinue it stays locked even though it was
        // unlocked just above.
        if (!SingletonMonoBehaviour<GameData>.Instance.IsContinue)
        {
            ContinueButton.interactable = false;
        }

        // Match and My Team both need a school name, so an empty or null SchoolName keeps them
        // locked.
        if (string.IsNullOrEmpty(SingletonMonoBehaviour<GameData>.Instance.SchoolName))
        {
            MatchButton.interactable = false;
            MyTeamButton.interactable = false;
        }

        //チップスデータ操作
        setTipsList();

        // The web view component is fetched on both branches because the no-consent branch must
        // also hide it.
        WebViewObject webViewObject = WebViewPanel.GetComponent<WebViewObject>();
        // Without consent the thanks panel opens and the web view stays hidden; the login bonus
        // and campaign flow then starts only from OnClick_AgreeButton.
        if (!SingletonMonoBehaviour<GameData>.Instance.ConsentPolicy)
        {
            // Visibility is turned off on the component and the panel is deactivated as two
            // separate steps.
            webViewObject.SetVisibility(false);
            WebViewPanel.SetActive(false);

            //サンクスパネル起動
            ThanksPanel.SetActive(true);
        }
        else
        {
            // checkLoginBonus may open the campaign itself, but setNowCampaign is still called
            // after it so NowCampaign is filled before OnClick_LoginBonusConfirmButton later
            // displays it.
            checkLoginBonus();
            setNowCampaign();
            //キャンペーン
            try
            {
                // A callback value equal to DateTime.MinValue skips the web view entirely; any
                // exception thrown while setting it up is caught and ignored, so the rest of the
                // setup still runs.
                if (!ntpDateTime.Equals(DateTime.MinValue))
                {
                    // WebViewCloseButton becomes interactable two seconds later through
                    // WaitAndEnableButton.
                    StartCoroutine(WaitAndEnableButton(2.0f));
                    webViewObject.Init(null, false, null);
                    webViewObject.LoadURL("http://info.example/p/blog-page_3.html");
                    // Margins are fractions of the screen; on a 1080 by 1920 screen left and right
                    // are round(97.2)=97, top is round(445.44)=445 and bottom is round(537.6)=538
                    // pixels.
                    int left = Mathf.RoundToInt(Screen.width * 0.09f);
                    int top = Mathf.RoundToInt(Screen.height * 0.232f);
                    int bottom = Mathf.RoundToInt(Screen.height * 0.28f);
                    webViewObject.SetMargins(left, top, left, bottom);
                    webViewObject.SetVisibility(true);

                    WebViewPanel.SetActive(true);
                }
            }
            catch { }


        }

        // The new-member notice is shown once and its flag is cleared at once, so it does not
        // reappear on the next title visit.
        if (SingletonMonoBehaviour<GameData>.Instance.IsDisplayNewMyTeamMemberInfomation)
        {
            NewMember.SetActive(true);
            SingletonMonoBehaviour<GameData>.Instance.IsDisplayNewMyTeamMemberInfomation = false;
        }

        // Sign-in is attempted only the first time this flag is false; the flag is set before the
        // call, so later title visits reuse IsGooglePlayGamesLoginSuccess instead of
        // authenticating again.
        if (!SingletonMonoBehaviour<GameData>.Instance.IsCallGooglePlayGamesLoginLogic)
        {
            SingletonMonoBehaviour<GameData>.Instance.IsCallGooglePlayGamesLoginLogic = true;
            // Each callback clears both callbacks, so whichever result arrives first is handled
            // once and the other callback is not left registered.
            SocialUtil.OnAuthenticationSuccess = () =>
            {
                SingletonMonoBehaviour<GameData>.Instance.IsGooglePlayGamesLoginSuccess = true;
                RankingButton.interactable = true;
                SocialUtil.OnAuthenticationSuccess = null;
                SocialUtil.OnAuthenticationFailed = null;
            };
            SocialUtil.OnAuthenticationFailed = () =>
            {
                SingletonMonoBehaviour<GameData>.Instance.IsGooglePlayGamesLoginSuccess = false;
                RankingButton.interactable = false;
                SocialUtil.OnAuthenticationSuccess = null;
                SocialUtil.OnAuthenticationFailed = null;
            };

                // The callbacks are registered before Authentication is called, so a result
                // reported during the call is still handled.
                SocialUtil.Authentication();

        }
        else if (SingletonMonoBehaviour<GameData>.Instance.IsGooglePlayGamesLoginSuccess)
        {
            RankingButton.interactable = true;
        }
       
        // Runs on every pass through the time callback, whether or not consent or sign-in
        // succeeded.
        AdManager.ShowInterAd(0);

    }

    /// <summary>
    /// 指定秒数待ってからWebビューを閉じるボタンを有効にする
    /// </summary>
    private IEnumerator WaitAndEnableButton(float waitTime)
    {
        // The wait uses scaled time, so the delay depends on Time.timeScale.
        yield return new WaitForSeconds(waitTime);
        WebViewCloseButton.interactable = true;
    }

    //サンクス→同意処理
    /// <summary>
    /// 「次へ」ボタンのクリックイベント
    /// </summary>
    public void OnClick_InitialNextButton()
    {
        // Shared guard: while one handler is running, every other guarded click returns
        // immediately; handlers that stay in this scene clear it again at their end.
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        // Moves from the thanks screen to the terms agreement panel; the agreement flow continues
        // in OnClick_AgreeButton or OnClick_DisagreeButton.
        ThanksPanel.SetActive(false);
        PolicyPanel.SetActive(true);

        isButtonPressed = false;
    }


    /// <summary>
    /// 利用規約ボタンのクリックイベント
    /// </summary>
    public void OnClick_PolicyButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Opens an external page and stays on the title screen, so the guard is released straight
        // after.
        Application.OpenURL("http://www.publisher.example/products/games/TermsOfService.html");

        isButtonPressed = false;
    }

    /// <summary>
    /// プライバシーポリシーボタンのクリックイベント
    /// </summary>
    public void OnClick_PrivacyPolicyButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Same pattern as the terms button: external page, then release the guard.
        Application.OpenURL("http://www.company.example/personal-information/");

        isButtonPressed = false;
    }



    /// <summary>
    /// 同意するボタンのクリックイベント
    /// </summary>
    public void OnClick_AgreeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Consent is written and saved before any bonus is granted, so a granted login bonus is
        // never saved without the consent that allows it.
        PolicyPanel.SetActive(false);
        //ゲームデータ更新
        SingletonMonoBehaviour<GameData>.Instance.ConsentPolicy = true;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // Same popup order as Start's consented branch, but the web view is not opened on this
        // path.
        checkLoginBonus();
        setNowCampaign();

        isButtonPressed = false;
    }

    /// <summary>
    /// 同意しないボタンのクリックイベント
    /// </summary>
    public void OnClick_DisagreeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        // Refusing swaps to the request panel; OnClick_BackButton returns to the agreement panel,
        // so the player cannot get past consent without agreeing.
        PolicyPanel.SetActive(false);
        NeedAgreePanel.SetActive(true);

        isButtonPressed = false;
    }


    /// <summary>
    /// Reverses OnClick_DisagreeButton by hiding the request panel and showing the agreement panel
    /// again.
    /// </summary>
    public void OnClick_BackButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        NeedAgreePanel.SetActive(false);
        PolicyPanel.SetActive(true);

        isButtonPressed = false;
    }
    //ここまで

    /// <summary>
    /// ニューゲームボタンのクリックイベント
    /// </summary>
    public void OnClick_NewGameButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // A direct new game is allowed only when nothing has been played: Turn is 0 and IsContinue
        // is false; any other state asks for confirmation through the delete-data panel first.
        if (SingletonMonoBehaviour<GameData>.Instance.Turn == 0 &&
            !SingletonMonoBehaviour<GameData>.Instance.IsContinue)
        {
            // IsContinue is set before the branch, so even the school-name path counts as a
            // started run from here on.
            SingletonMonoBehaviour<GameData>.Instance.IsContinue = true;
            //ニューゲーム初期処理
            if (string.IsNullOrEmpty(SingletonMonoBehaviour<GameData>.Instance.SchoolName))
            {
                //学校名初期設定へ
                InitialPanel.SetActive(true);
                // Only this branch stays in the scene, so only it releases the guard; the
                // scene-change branch keeps isButtonPressed true, which ignores every later click
                // on this controller.
                isButtonPressed = false;
            }
            else
            {
                //初期データ作成も学校名初期設定の最後で行う
                SceneUtil.SceneChange("S2_Opening", "bgm_main_1", 0.2f, Color.black);
            }
        }
        else
        {
            // The delete-data confirmation continues in OnClick_YesButton, which resets the round,
            // or OnClick_NoButton, which only closes the panel.
            Confirm.SetActive(true);
            isButtonPressed = false;
        }
    }

    /// <summary>
    /// コンティニューボタンのクリックイベント
    /// </summary>
    public void OnClick_ContinueButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Continue is locked at once so it cannot be pressed again, on top of the shared guard.
        ContinueButton.interactable = false;

        // With no run saved, continuing behaves like a fresh start: Turn is reset to 0 and the
        // opening scene loads.
        if (!SingletonMonoBehaviour<GameData>.Instance.IsContinue)
        {
            SingletonMonoBehaviour<GameData>.Instance.Turn = 0;
            //ニューゲーム初期処理
            //初期データ作成も学校名初期設定の最後で行う
            SceneUtil.SceneChange("S2_Opening", "bgm_main_1", 0.2f, Color.black);

        }
        else
        {
            // Every case either sets this name or returns early, so the final SceneChange never
            // receives an empty string.
            string nextScenes = "";

            //削除されるメンバーの挨拶ダイアログ表示後に遷移
            if (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count <= 0)
            {
                // CurrentScenesId is read as ConstValue.SceneId; a value matching none of the
                // listed cases falls back to the main scene.
                switch ((ConstValue.SceneId)SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId)
                {
                    case ConstValue.SceneId.Opening:
                        nextScenes = "S2_Opening";
                        break;
                    case ConstValue.SceneId.DefaultMember:
                        nextScenes = "S3_DefaultMember";
                        break;
                    case ConstValue.SceneId.Main:
                        nextScenes = "S4_Main";
                        break;
                    case ConstValue.SceneId.Training:
                        // A training that had ended is finished through TrainingNextScenesProcess;
                        // the flag is cleared and IsContinueScene set and saved first, so a
                        // repeated continue does not finish it twice.
                        if (SingletonMonoBehaviour<GameData>.Instance.IsEndTraining)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = false;
                            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = true;
                            SingletonMonoBehaviour<GameData>.Instance.Save();

                            // Returns without reaching the common scene change, because the
                            // component picks the next scene; isButtonPressed stays true.
                            gameObject.GetComponent<TrainingNextScenesProcess>().NextScenesProcess();
                            return;
                        }
                        else
                        {
                            nextScenes = "S4_Main";
                        }
                        break;
                    case ConstValue.SceneId.Event:
                        // Same pattern as training: a finished event is cleared, marked as
                        // continued, saved, then handed to EventNextScenesProcess.
                        if (SingletonMonoBehaviour<GameData>.Instance.IsEndEvent)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;
                            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = true;
                            SingletonMonoBehaviour<GameData>.Instance.Save();
                            gameObject.GetComponent<EventNextScenesProcess>().NextScenesProcess();
                            return;
                        }
                        else
                        {
                            nextScenes = "S4_Main";
                        }
                        break;
                    case ConstValue.SceneId.Match:
                        // A finished match follows the same clear, mark, save and delegate order
                        // through MatchNextScenesProcess; an unfinished one reopens the match
                        // scene.
                        if (SingletonMonoBehaviour<GameData>.Instance.IsEndMatch)
                        {
                            SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = false;
                            SingletonMonoBehaviour<GameData>.Instance.IsContinueScene = true;
                            SingletonMonoBehaviour<GameData>.Instance.Save();

                            gameObject.GetComponent<MatchNextScenesProcess>().NextScenesPocess();
                            return;
                        }
                        else
                        {
                            nextScenes = "S12_Match";
                        }
                        break;
                    case ConstValue.SceneId.Draft:
                        nextScenes = "S14_Draft";
                        break;
                    case ConstValue.SceneId.Ending:
                        // The ending uses its own music and a one-second fade, while every other
                        // target uses MainBGM with a 0.2 fade.
                        SceneUtil.SceneChange("S21_Ending", "bgm_ending", 1.0f, Color.black);
                        return;
                    default:
                        nextScenes = "S4_Main";
                        break;
                }
            }
            else
            {
                // Any pending member deletions take priority over the saved scene, so the deletion
                // scene always runs first when DeleteMemberList is not empty.
                nextScenes = "S15_DeleteMember";
            }
            SceneUtil.SceneChange(nextScenes, SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black);
        }
    }

    /// <summary>
    /// アプリ利用規約同意ボタンのクリックイベント
    /// </summary>
    public void OnClick_AppPolicyButton()
    {
        // Has the same effect as OnClick_PolicyButton, kept as a separate click target.
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        Application.OpenURL("http://www.publisher.example/products/games/TermsOfService.html");

        isButtonPressed = false;
    }

    /// <summary>
    /// 試合ボタンのクリックイベント
    /// </summary>
    public void OnClick_MatchButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // The match setup scene is told that it was entered from the title, through
        // PreviousMatchScene.
        SingletonMonoBehaviour<GameData>.Instance.PreviousMatchScene = (int)ScenesId.S1_Title;
        // Scene-change handlers like this one do not release isButtonPressed, so later clicks stay
        // ignored while this controller is alive.
        SceneUtil.SceneChange("S24_CpuTeamSelect", 0.2f, Color.black);
    }

    /// <summary>
    /// マイチームボタンのクリックイベント
    /// </summary>
    public void OnClick_MyTeamButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        SceneUtil.SceneChange("S20_MyTeam", 0.2f, Color.black);
    }


    /// <summary>
    /// ランキングボタンのクリックイベント
    /// </summary>
    public void OnClick_RankingButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // The leaderboard opens over the title screen, so the guard is released right after.
        SocialUtil.ShowLeaderboad();

        isButtonPressed = false;
    }


    /// <summary>
    /// その他ボタンのクリックイベント
    /// </summary>
    public void OnClick_OthersButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        SceneUtil.SceneChange("S16_Others", 0.2f, Color.black);
    }

    /// <summary>
    /// はいボタンのクリックイベント
    /// </summary>
    public void OnClick_YesButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // The reset runs only after the player confirms on the delete-data panel opened by
        // OnClick_NewGameButton.
        Confirm.SetActive(false);

        //ゲームデータをリセット
        GameDataUpdate.ResetRoundData(GameDataUpdate.TakeOverType.Reset);

        //コンティニューフラグを立てる
        SingletonMonoBehaviour<GameData>.Instance.IsContinue = true;

        // IsContinue is set after the reset so the new run counts as started, matching the direct
        // new-game path.
        SceneUtil.SceneChange("S2_Opening", "bgm_main_1", 0.2f, Color.black);
    }

    /// <summary>
    /// いいえボタンのクリックイベント
    /// </summary>
    public void OnClick_NoButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        Confirm.SetActive(false);

        isButtonPressed = false;
    }

    /// <summary>
    /// Webビュー閉じるボタンのクリックイベント
    /// </summary>
    public void OnClick_CloseButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        // Hides both the component and its panel, the same two steps used when there is no
        // consent.
        WebViewObject webViewObject = WebViewPanel.GetComponent<WebViewObject>();
        webViewObject.SetVisibility(false);
        WebViewPanel.SetActive(false);

        isButtonPressed = false;
    }

    /// <summary>
    /// 全キャラ入手判定
    /// </summary>
    private bool isCollectionComplete()
    {
        // The debug flag makes every collection count as complete, which lets the reward panel be
        // tested.
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_CollectionCompleteReward)
        {
            return true;
        }

        // Checks the member, coach and manager lists in turn; one false entry in any of them
        // returns false, and empty lists count as complete.
        for (int i = 0; i < 3; i++)
        {
            List<bool> collectionList;
            switch (i)
            {
                case 0:
                    collectionList = SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList;
                    break;
                case 1:
                    collectionList = SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList;
                    break;
                default:
                    collectionList = SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList;
                    break;
            }

            foreach (bool isGet in collectionList)
            {
                if (!isGet)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 全キャラ入手報酬画面の設定
    /// </summary>
    private void setCollectionCompleteRewardData()
    {
        // The panel itself holds the button that calls OnClick_GetCollectionCompleteReward.
        TitleCompleteRewardPanel.SetActive(true);
    }

    /// <summary>
    /// 全キャラ入手報酬を獲得する
    /// </summary>
    private void getCollectionCompleteReward()
    {
        //報酬メンバーを取得
        MemberParametersEntity rewardMember = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(ConstValue.CollectionCompleteRewardSerialId);

        //マイチーム内の重複判定
        if (!checkMyTeamTeamId(rewardMember))//仲間にしていない
        {
            //追加箇所
            SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Add(new MemberData(rewardMember, 0));

            // Counts how many reward members were actually moved into sub member list 2.
            int addSubMember = 0;//仲間送りにするリスト人数
            // Every reward entry gets the Waiting position, even those that stay in the reward
            // list because sub list 2 is full.
            foreach (MemberData memberData in SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList)
            {
                //送り先のポジション収納
                memberData.Position = (int)MemberPosition.Waiting;
                //サブメンバー２の人数が上限に届くまで
                if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count < ConstValue.Sub2MemberCount)
                {
                    // Entries are added in list order until the Sub2MemberCount limit is hit, so
                    // the moved ones always form a prefix of the reward list.
                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Add(memberData);
                    addSubMember++;
                }
            }

            // Because the moved entries are a prefix, removing index 0 that many times removes
            // exactly them. Example: sub list 2 one short of its limit, three reward entries: one
            // is moved, addSubMember is 1, and two remain.
            for (int i = 0; i < addSubMember; i++)
            {
                //リワードメンバーを削除
                SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Remove(SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList[0]);
            }

        }
        else//仲間にしている
        {
            // A reward member already in the team is recorded in DuplicateMemberList instead of
            // being added again.
            SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Add(new MemberData(rewardMember, 0));
        }
    }

    /// <summary>
    /// マイチーム内の重複チェック
    /// </summary>
    private bool checkMyTeamTeamId(MemberParametersEntity rewardMember)
    {
        // Searches five lists: fielders, pitchers, both sub member lists and the pending reward
        // list, so a member waiting as a reward also counts as owned.
        for (int i = 0; i < 5; i++)
        {
            // The new empty list is replaced by a GameData list in every case of the switch.
            List<MemberData> myTeamList = new List<MemberData>();
            switch (i)
            {
                case 0:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                    break;
                case 1:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                    break;
                case 2:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                    break;
                case 3:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                    break;
                case 4:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
                    break;
            }

            // Empty lists are skipped; the first match ends the search with true.
            if (myTeamList.Count > 0)
            {
                int count = 0;
                foreach (MemberData member in myTeamList)
                {
                    // Each member is looked up by SerialId and compared by MemberId, so two
                    // different serials with the same MemberId count as the same member.
                    MemberEntity dbMember = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId);

                    if (dbMember.MemberId == rewardMember.MemberId)
                    {
                        return true;
                    }
                    count++;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Grants the collection reward, marks it as received and saves before moving on, so the reward
    /// is granted only once.
    /// </summary>
    public void OnClick_GetCollectionCompleteReward()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        //報酬処理
        getCollectionCompleteReward();

        // The received flag is saved together with the team change, so one Save covers both.
        SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward = true;

        //データを上書き保存
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // The new-member notice is shown at once in this scene, independently of the flag Start
        // reads.
        NewMember.SetActive(true);

        // Members left in the reward list could not fit into sub list 2, so the player is sent to
        // the deletion scene to make room; the flag stays set because the scene changes.
        if (SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Count > 0)
        {
            //リワードが存在した場合削除
            SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene = (int)ScenesId.S1_Title;
            SceneUtil.SceneChange("S15_DeleteMember", 0.2f, Color.black);
            return;
        }

        // The panel is closed only when nothing is left over; a leftover reward leaves through the
        // scene change above instead.
        TitleCompleteRewardPanel.GetComponent<PanelController>().Deactivate();

        isButtonPressed = false;
    }

    /// <summary>
    /// ログインボーナス、キャンペーンを可否判定を行いパネルの表示処理を行う
    /// </summary>
    private void checkLoginBonus()
    {
        // ログインボーナスの取得可否判定
        LoginBonus loginBonus = new LoginBonus();
        // デバッグログインボーナスが有効になっていない時
        if (!SingletonMonoBehaviour<GameData>.Instance.Debug_LoginBonus)
        {
            //ログインボーナスの付与有無判定
            if (loginBonus.CanGetLoginBonus())
            {
                //ログインボーナス表示
                LoginBonusPanel.SetActive(true);

                // ログボの付与／付与したボーナスの文言を取得
                List<string> bonusMessage = loginBonus.AddLoginBonus();
                // AddLoginBonus must return at least two messages; the first fills Text1 and the
                // second Text2 in the panel's Frame.
                LoginBonusPanel.transform.Find("Frame/Text1").GetComponent<Text>().text = bonusMessage[0];
                LoginBonusPanel.transform.Find("Frame/Text2").GetComponent<Text>().text = bonusMessage[1];
            }
            //2日目以降の場合はキャンペーンを処理
            else
            {
                //キャンペーンデバッグ用
                if (SingletonMonoBehaviour<GameData>.Instance.Debug_Campaign)
                {
                    // The campaign debug flag clears the read mark so the campaign shows on every
                    // visit.
                    SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
                }
                //キャンペーン未読取り
                if (!SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign)
                {
                    //キャンペーンデータセット
                    setNowCampaign();
                    // When the campaign panel is shown, the collection reward check waits for
                    // OnClick_CampaignConfirmButton.
                    displayCampaignData(0);
                }
                else
                {
                    //全キャラ入手判定
                    if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward &&
                        isCollectionComplete())
                    {
                        // Reached only when the campaign was already read today and no bonus
                        // applies, so the reward panel opens directly.
                        setCollectionCompleteRewardData();
                    }
                }

            }
        }
        //デバッグログインボーナスが有効な時は自分で指定した日程の情報を取得するようにする
        else
        {
            // In debug mode the read mark is always cleared and the bonus is decided from
            // ElapsedDay through the ConstValue tables instead of CanGetLoginBonus.
            SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
            //ログインボーナスの有無判定
            if (ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0 ||
                ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0 ||
                ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0)
            {
                //ログインボーナス表示
                LoginBonusPanel.SetActive(true);

                // ログボの付与／付与したボーナスの文言を取得
                 List<string> bonusMessage = loginBonus.AddLoginBonus();
                LoginBonusPanel.transform.Find("Frame/Text1").GetComponent<Text>().text = bonusMessage[0];
                LoginBonusPanel.transform.Find("Frame/Text2").GetComponent<Text>().text = bonusMessage[1];
            }
            //2日目以降の場合はキャンペーンを処理
            else
            {
                //キャンペーンデバッグ用
                if (SingletonMonoBehaviour<GameData>.Instance.Debug_Campaign)
                {
                    // This reset repeats the one done on entry to the debug branch, so the
                    // campaign is always treated as unread here.
                    SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
                }
                //キャンペーン未読取り
                if (!SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign)
                {
                    //キャンペーンデータセット
                    setNowCampaign();
                    displayCampaignData(0);
                }
                else
                {
                    //全キャラ入手判定
                    if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward &&
                        isCollectionComplete())
                    {
                        // Same fallback as the normal branch: the reward panel opens directly only
                        // when the campaign was already read.
                        setCollectionCompleteRewardData();
                    }
                }

            }

        }

    }

    /// <summary>
    /// ログインボーナスダイアログ確認ボタンのクリックイベント
    /// </summary>
    public void OnClick_LoginBonusConfirmButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        // Runs after the login bonus panel is closed, so this is the second step of the popup
        // chain.
        LoginBonusPanel.GetComponent<PanelController>().Deactivate();

        //ログインボーナスパネルを閉じる処理後（サウンドが鳴るのでここに処理を記述する）に初回かどうかを判定する
        //キャンペーンデバッグ用
        if (SingletonMonoBehaviour<GameData>.Instance.Debug_Campaign)
        {
            SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
        }
        //キャンペーン未読取り
        if (!SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign)
        {
            // Uses NowCampaign as set by the setNowCampaign call that follows checkLoginBonus in
            // Start or OnClick_AgreeButton.
            displayCampaignData(0);
        }
        else
        {
            //全キャラ入手判定
            if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward &&
                isCollectionComplete())
            {
                // When the campaign was already read, the chain goes straight from the login bonus
                // to the collection reward.
                setCollectionCompleteRewardData();
            }
        }

        isButtonPressed = false;
    }

    /// <summary>
    /// Start時に設定する過去キャンペーン履歴ボタン押下後判定
    /// </summary>
    public void OnClick_PastCampaignButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Type 1 takes displayCampaignData's default branch, which lists past campaigns.
        displayCampaignData(1);
        isButtonPressed = false;
    }

    /// <summary>
    /// 表示する内容を決める 表示する履歴情報
    /// </summary>
    private void setNowCampaign()
    {
        //現在記録のキャンペーンが無いかどうか
        SingletonMonoBehaviour<GameData>.Instance.NowCampaign = SingletonMonoBehaviour<DbData>.Instance.GetNowCampaign();
        // When no current campaign exists, a player before the last campaign's round gets a
        // placeholder. Example: last campaign round 10, player round 3 gives a placeholder with
        // RoundCount 3; at round 12 the last campaign is used.
        if (SingletonMonoBehaviour<GameData>.Instance.NowCampaign == null &&
            SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.CampaignList[SingletonMonoBehaviour<DbData>.Instance.CampaignList.Count - 1].RoundCount)
        {
            // The placeholder copies the player's RoundCount and takes the default member, scout
            // and lottery level from ConstValue.
            CampaignEntity placeholderCampaign = new CampaignEntity();
            placeholderCampaign.RoundCount = SingletonMonoBehaviour<GameData>.Instance.RoundCount;
            placeholderCampaign.FirstMemberId = ConstValue.DefaultFirstMemberLigicId;
            placeholderCampaign.ScoutId = ConstValue.DefaultScoutLigicId;
            placeholderCampaign.LotteryLevel = ConstValue.DefaultLotteryLevel;

            SingletonMonoBehaviour<GameData>.Instance.NowCampaign = placeholderCampaign;
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.NowCampaign == null)
        {
            //最終周回のキャンペーンを表示する
            SingletonMonoBehaviour<GameData>.Instance.NowCampaign = SingletonMonoBehaviour<DbData>.Instance.CampaignList[SingletonMonoBehaviour<DbData>.Instance.CampaignList.Count - 1];
        }
    }

    /// <summary>
    /// 新キャンペーンパネル
    /// </summary>
    private void displayCampaignData(int type)
    {
        // Type 0 shows the current campaign and marks it read; any other value lists past
        // campaigns without touching the read mark.
        StringBuilder stringBuilder = new StringBuilder();
        switch (type)
        {
            case 0://現在情報
                // The PanelController is fetched and the scroll reset is subscribed only once;
                // OnDisable later removes it.
                if (campaignPanelController == null)
                {
                    campaignPanelController = CampaignPanel.GetComponent<PanelController>();
                    campaignPanelController.OnUpdatePopUp += onUpdatePopUp;
                }


                // The round header is left out when RoundCount is 0. Example: RoundCount 4 gives
                // four tabs, the round number and a blank line before the comment.
                if (SingletonMonoBehaviour<GameData>.Instance.NowCampaign.RoundCount != 0)
                {
                    stringBuilder.Append("\t\t\t\t").Append(SingletonMonoBehaviour<GameData>.Instance.NowCampaign.RoundCount.ToString()).Append("周目");
                    stringBuilder.Append("\n\n");
                }

                stringBuilder.Append(SingletonMonoBehaviour<GameData>.Instance.NowCampaign.Comment);

                CampaignPanel.SetActive(true);
                CampaignText.text = stringBuilder.ToString();

                // The read mark is only set in memory here; OnClick_CampaignConfirmButton saves
                // it.
                SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = true;
                break;
            default:
                // When the list is empty nothing is shown and nothing is subscribed.
                List<CampaignEntity> pastCampaignList = SingletonMonoBehaviour<DbData>.Instance.getPastCampaignList();

                if (pastCampaignList.Count > 0)
                {
                    if (campaignPanelController == null)
                    {
                        campaignPanelController = CampaignPanel.GetComponent<PanelController>();
                        campaignPanelController.OnUpdatePopUp += onUpdatePopUp;
                    }

                    // The list is reversed before printing, so its last entry appears first.
                    pastCampaignList.Reverse();
                    int count = 0;
                    foreach (CampaignEntity campaignEntity in pastCampaignList)
                    {
                        stringBuilder.Append(campaignEntity.Comment);

                        // The separator goes only between entries: three campaigns get two
                        // separators and none after the last.
                        if (count < pastCampaignList.Count - 1)
                        {
                            stringBuilder.Append("\n\n\t\t\t--------------------------------------------------------------\n\n");
                        }
                        count++;
                    }

                    CampaignPanel.SetActive(true);
                    CampaignText.text = stringBuilder.ToString();
                }

                break;
        }
    }

    /// <summary>
    /// キャンペーン確認ボタンのクリックイベント
    /// </summary>
    public void OnClick_CampaignConfirmButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // キャンセルSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

        // Saves the read mark set by displayCampaignData, so the campaign does not show again on
        // the same day.
        SingletonMonoBehaviour<GameData>.Instance.Save();

        CampaignPanel.GetComponent<PanelController>().Deactivate();

        //全キャラ入手判定
        if (!SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward &&
            isCollectionComplete())
        {
            setCollectionCompleteRewardData();
        }

        isButtonPressed = false;
    }

    /// <summary>
    /// ポップアップ表示時にスクロールバーを先頭に持っていくデリゲートする
    /// </summary>
    private void onUpdatePopUp()
    {
        // Moving the content back to (0, 0) resets the campaign scroll to its start each time the
        // panel controller raises OnUpdatePopUp.
        CampaignScrollView.anchoredPosition = new Vector2(0f, 0f);
    }

    /// <summary>
    /// Rebuilds UseTipsList from scratch on each title visit with the tips unlocked so far.
    /// Example: at RoundCount 2, tips with UnlockRound 0, 1 and 2 are kept and those with 3 or more
    /// are left out.
    /// </summary>
    private void setTipsList()
    {
        SingletonMonoBehaviour<GameData>.Instance.UseTipsList = new List<TipsEntity>();
        //解放周以下のチップスを入れる
        foreach (TipsEntity tips in SingletonMonoBehaviour<DbData>.Instance.TipsList)
        {
            if (tips.UnlockRound <= SingletonMonoBehaviour<GameData>.Instance.RoundCount)
            {
                SingletonMonoBehaviour<GameData>.Instance.UseTipsList.Add(tips);
            }
        }
    }

    /// <summary>
    /// 大会ボタンのクリックイベント
    /// </summary>
    public void OnClick_TournamentButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Leaves the scene; the guard stays set like the other scene-change handlers.
        SceneUtil.SceneChange("S31_TournamentInformation", 0.2f, Color.black);
    }

    /// <summary>
    /// 学校名編集初期パネル　はいボタン
    /// </summary>
    public void OnClick_InitialPanelYesButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        // クリックSE
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // Reached from InitialPanel, which OnClick_NewGameButton opens when no school name exists
        // yet.
        SceneUtil.SceneChange("S30_SchoolEdit", 0.2f, Color.black);
    }
}
