/*
 * Runs the main screen. Start marks Main as both the current and previous scene. It gathers the
 * turn's four notice lists into one panel, empties them and saves, so each notice appears only
 * once. It then shows the members, team power, any tutorial for the turn and the bottom banner.
 * Buttons change scenes through changeScene, which lets only the first press act. The movie reward
 * comes through ad callbacks that are registered only while the object is enabled. isMoviePlaying
 * restricts the reward to movies started by this screen's button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メイン画面。ターンのお知らせを一度見せ、メンバー表示を始め、練習・スカウト・支援・その他・チュートリアルへ進み、動画報酬を受け取る
/// </summary>
public class MainController : MonoBehaviour
{
    public MemberFieldController _MemberFieldController;
    public TeamPowerController _TeamPowerController;
    public TutorialPanelController _TutorialPanelController;
    public GameObject InfomationPanel;
    public Text InfomationText;
    public Text RewardText;

    // 連打防止チェック
    bool isButtonPressed = false;
    // この画面の動画ボタンで見た動画か (スタミナ回復の動画なら報酬を出さない)
    bool isMoviePlaying = false;

    void OnEnable()
    {
        // Registered in OnEnable and removed in OnDisable, so a disabled or destroyed screen
        // receives no ad callbacks.
        AdManager.SetDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
        AdManager.SetDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
    }

    void OnDisable()
    {
        AdManager.RemoveDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
        AdManager.RemoveDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
    }

    void Start()
    {
        GameData.Instance.CurrentScenesId = (int)ScenesId.S4_Main;
        GameData.Instance.PreviousScenesId = (int)ScenesId.S4_Main;

        // ターン中のお知らせ (くさり・限界突破・勧誘) は一度だけ見せて消す
        List<string> infomations = new List<string>();
        // The notices are shown in this order: the two chain lists, limit break, then new members
        // and staff, joined by newlines.
        foreach (List<string> list in new[] { GameData.Instance.RotInfomationList, GameData.Instance.RotInfomation2List,
            GameData.Instance.LimitBreakImfomationList, GameData.Instance.NewMemberAndStaffInfomationList })
        {
            infomations.AddRange(list);
            // The GameData lists are emptied in place, and the Save below keeps them empty after a
            // restart.
            list.Clear();
        }
        if (0 < infomations.Count)
        {
            InfomationText.text = string.Join("\n", infomations);
            InfomationPanel.SetActive(true);
        }
        GameData.Instance.Save();

        _MemberFieldController.DisplayStart();
        _TeamPowerController.DisplayTeamPower(0);

        if (_TutorialPanelController.IsDisplayTutorial(GameData.Instance.Turn))
        {
            _TutorialPanelController.DisplayTutorial(GameData.Instance.Turn);
        }
        AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
    }

    /// <summary>
    /// 鮮度が足りなければ Main に残る (StaminaPanelController が回復を勧める)
    /// </summary>
    public void OnClick_TrainingButton()
    {
        // With too little stamina, nothing happens: no sound plays and isButtonPressed stays
        // false, so the button still works later.
        if (GameData.Instance.CurrentStamina < ConstValue.UseStaminaByTurn) { return; }
        changeScene(ScenesId.S5_Training);
    }

    public void OnClick_ScoutButton()
    {
        changeScene(ScenesId.S10_Scout);
    }

    public void OnClick_ContributeButton()
    {
        changeScene(ScenesId.S11_Contribute);
    }

    public void OnClick_OthersButton()
    {
        changeScene(ScenesId.S16_Others);
    }

    public void OnClick_TutorialButton()
    {
        changeScene(ScenesId.S23_Tutorial);
    }

    private void changeScene(ScenesId scene)
    {
        // The flag is never cleared here, because a scene change follows.
        if (isButtonPressed) { return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        SceneUtil.SceneChange(scene.ToString(), 0.2f, Color.black);
    }

    /// <summary>
    /// オーダー自動整列。並べ替えた結果は保存前の変更としてメンバー欄に示す
    /// </summary>
    public void OnClick_AutoSortButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        new AutoSortMembers().AutoSortStart(0);
        // The member data is reloaded after sorting and before team power is redrawn, so both show
        // the new order.
        _MemberFieldController.SetMemberData();
        _TeamPowerController.DisplayTeamPower(0);
        _MemberFieldController.OnClick_AutoSortInfomationYes();
    }

    public void OnClick_InfomationOkButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        InfomationPanel.SetActive(false);
    }

    /// <summary>
    /// 動画ボタン。MovieTimer が押せるようにしたときだけ押せる
    /// </summary>
    public void OnClick_MovieButton()
    {
        // Ignored once a scene change has begun.
        if (isButtonPressed) { return; }
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Set before the movie starts so that the AdClose callback knows this screen started it.
        isMoviePlaying = true;
        AdManager.ShowMovie();
    }

    public void MovieRewardCallbackAdClose()
    {
        // Closes of movies started elsewhere give no reward here.
        if (!isMoviePlaying) { return; }
        isMoviePlaying = false;
        RewardText.text = GameReward.GiveMovieReward(GameReward.GetMovieRewardPoint(), GameReward.GetMovieRewardTicket(),
            GameReward.GetMovieRewardStamina(), GameReward.GetMovieRewardTrainingType());
        // The time of this movie is saved together with the reward.
        GameData.Instance.PreShowMovieTime = DateTime.Now;
        GameData.Instance.Save();
        SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
        FindObjectOfType<HeaderController>().DisplayPoint();
    }

    public void MovieRewardCallbackFailedPlaying()
    {
        // A failed movie clears the flag without giving a reward, so the next close is not paid
        // for it.
        isMoviePlaying = false;
        SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
    }
}
