/*
 * Runs a settings-and-links screen: BGM and SE toggles whose state GameData saves, buttons that
 * open external pages, and moves to the collection, tutorial list, school edit, title and previous
 * scenes. Start disables whichever sound buttons match the saved state, chooses between the header
 * and the title button from PreviousScenesId, and sets GameData.IsFromOtherScene. All handlers
 * share the isButtonPressed guard. Handlers that stay on the screen clear it, and handlers that
 * change scene leave it set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OthersController : MonoBehaviour
{
    #region// 定数・変数定義
    //--------------------------------------------------
    // 変数定義
    //-------------------------------------------------
    public GameObject Head;
    public GameObject StaminaPanel;
    public GameObject TitleButton;
    public Button BgmOnButton;
    public Button BgmOffButton;
    public Button SeOnButton;
    public Button SeOffButton;
    public Button TutorialButton;
    public Button SchoolEditButton;

    public HeaderController headerController;

    // 連打防止チェック
    bool isButtonPressed = false;
    #endregion

    #region// Unityメソッド
    //--------------------------------------------------
    // Start()
    //--------------------------------------------------
    void Start()
    {
        // Runs first so the toggles match the saved settings as soon as the screen starts.
        setBgmSeButtonInteractable();

        // Uses the same pair of scenes as CollectionController, the title and 27. Arriving from
        // either only hides TitleButton, and OnClick_BackButton later routes back to those same
        // scenes. Any other origin shows an interstitial ad, the header and the stamina panel.
        if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != (int)ScenesId.S1_Title && SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != 27)
        {
            AdManager.ShowInterAd(0);
            Head.SetActive(true);
            StaminaPanel.SetActive(true);
        }else{
            TitleButton.SetActive(false);
        }

		// This flag is set on entry and cleared by every exit that leaves for the title or main.
		SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = true;
        AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
    }
    #endregion

    #region// メソッド
    //--------------------------------------------------
    // ボタンのアクションの設定
    //--------------------------------------------------
    private void setBgmSeButtonInteractable()
    {
        // The button for the current state is disabled and the opposite one enabled, so with
        // PlayBGM true only BGM Off can be pressed. The inner checks only skip assignments that
        // would change nothing.
        if(SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            if(BgmOnButton.interactable){
                BgmOnButton.interactable = false;
            }
            if(!BgmOffButton.interactable){
                BgmOffButton.interactable = true;
            }
        }else{
            if(!BgmOnButton.interactable){
                BgmOnButton.interactable = true;
            }
            if(BgmOffButton.interactable){
                BgmOffButton.interactable = false;
            }
        }

        // The same rule applies to sound effects, driven by PlaySE.
        if(SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            if(SeOnButton.interactable){
                SeOnButton.interactable = false;
            }
            if(!SeOffButton.interactable){
                SeOffButton.interactable = true;
            }
        }else{
            if(!SeOnButton.interactable){
                SeOnButton.interactable = true;
            }
            if(SeOffButton.interactable){
                SeOffButton.interactable = false;
            }
        }
    }

    #endregion

    #region// 各ボタン押下処理
    //--------------------------------------------------
    // BGMオンボタンを押したとき
    //-------------------------------------------------
    public void OnClick_BgmOnButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // Acts only when BGM is off, so pressing On again never re-saves. Volume goes back to 0.8,
        // then the flag is saved and the toggles refreshed.
        if(!SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ChangeBGMVolume(0.8f, 0);
            SingletonMonoBehaviour<GameData>.Instance.PlayBGM = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            setBgmSeButtonInteractable();
        }
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // BGMオフボタンを押したとき
    //-------------------------------------------------
    public void OnClick_BgmOffButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        // Mutes BGM by setting its volume to 0 rather than stopping it, then saves the flag and
        // refreshes the toggles.
        if(SingletonMonoBehaviour<GameData>.Instance.PlayBGM)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ChangeBGMVolume(0, 0);
            SingletonMonoBehaviour<GameData>.Instance.PlayBGM = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            setBgmSeButtonInteractable();
        }
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // SEオンボタンを押したとき
    //-------------------------------------------------
    public void OnClick_SeOnButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        // The SE volume and flag are restored before the click sound plays, so the click comes
        // after the change.
        if(!SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.seVolume = 1;
            SingletonMonoBehaviour<GameData>.Instance.PlaySE = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            setBgmSeButtonInteractable();
        }
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // SEオフボタンを押したとき
    //-------------------------------------------------
    public void OnClick_SeOffButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        // The cancel sound plays before seVolume drops to 0, and only when SE was on, so pressing
        // Off while already off plays nothing.
        if(SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
            SingletonMonoBehaviour<SoundManager>.Instance.seVolume = 0;
            SingletonMonoBehaviour<GameData>.Instance.PlaySE = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            setBgmSeButtonInteractable();
        }
        isButtonPressed = false;
    }
    //--------------------------------------------------
    // 使い方ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_HelpButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // Opens an external page without changing scene, so the guard is cleared right away.
        Application.OpenURL("http://www.studio.example/products/games/okazuz/help/");
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // 概要ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_WikiButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        Application.OpenURL("http://www.studio.example/products/games/okazuz/wiki/");
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // チーム図鑑ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_CollectionButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // The guard stays set, because the scene change ends this screen.
        SceneUtil.SceneChange("S17_Collection", 0.2f, Color.black);
    }

    //--------------------------------------------------
    // おかず屋ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_GodApp1Button()
    {
    }

    //--------------------------------------------------
    // 広告主ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_GodApp2Button()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        Application.OpenURL("http://www.studio.example/products/games/products.html");
        isButtonPressed = false;
    }

	//--------------------------------------------------
    // レビューボタンを押したとき
    //-------------------------------------------------
    public void OnClick_WriteReviewButton()
    {
		if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // The market: scheme asks the device to open a store listing instead of a browser page.
        Application.OpenURL("market://details?id=com.example.okazuzenkoku");
        isButtonPressed = false;
    }

	//--------------------------------------------------
    // アンケートボタンを押したとき
    //-------------------------------------------------
    public void OnClick_QuestionnairesButton()
    {
		if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        Application.OpenURL("https://docs.google.com/forms/d/YOUR_FORM_ID/viewform?usp=send_form");
        isButtonPressed = false;
    }

    //--------------------------------------------------
    // タイトルへ戻るボタンを押したとき
    //-------------------------------------------------
    public void OnClick_TitleButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        AdManager.HideBanner(AdManager.BannerPosition.Bottom);
		SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = false;
        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
        SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
    }

    //--------------------------------------------------
    // 戻るボタンを押したとき
    //-------------------------------------------------
    public void OnClick_BackButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        // IsFromOtherScene is cleared on every back path, before the target scene is chosen.
        SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = false;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        // Returns to where the screen was entered from. The title scene also stops BGM and hides
        // the banner, scene 27 goes to S29_SchoolEntry, and any other id goes to S4_Main.
        switch (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId)
        {
            case (int)ScenesId.S1_Title:
                SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
                AdManager.HideBanner(AdManager.BannerPosition.Bottom);
                SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
                break;
            case 27:
                SceneUtil.SceneChange("S29_SchoolEntry", 0.2f, Color.black);
                break;
            default:
                SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
                break;
        }
    }
    //--------------------------------------------------
    // 練習メニュー画面へ遷移ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_TutorialButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // The button is disabled as well as the guard being left set, so the transition cannot
        // start twice.
        TutorialButton.interactable = false;
        SceneUtil.SceneChange("S19_TutorialList", 0.2f, Color.black);
    }

    //--------------------------------------------------
    // 対戦校編集画面(デバッグ用)へ遷移ボタンを押したとき
    //-------------------------------------------------
    public void OnClick_SchoolEditButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // Same as the tutorial button: the button is disabled and the guard stays set while the
        // scene changes.
        SchoolEditButton.interactable = false;
        SceneUtil.SceneChange("S30_SchoolEdit", 0.2f, Color.black);
    }
    #endregion
}
