/*
 * Drives the stamina panel: each frame it shows current and max stamina with the recovery
 * countdown, and opens the offer panel when stamina is below 2. From the offer the player can
 * refill stamina to max through an in-app purchase, or directly when ConstValue.isEnablePayment is
 * false, or watch a movie ad for a GameReward bundle; either path ends by showing Result. The wait
 * flag is set while a purchase, movie or result is pending and keeps the panel from destroying
 * itself once stamina is back above 2. Ad and purchase callbacks are hooked in OnEnable and
 * unhooked in OnDisable.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

public class StaminaPanelController : MonoBehaviour
{
    public GameObject StaminaOfferPanel;
    public Text Text1;
    public Text Text2;
    public GameObject Result;
    public Text ResultText;
    public Button FreezingButton;
    public Button StaminaMovieButton;
    /// <summary>
    /// Set once the offer has opened; only then may the panel destroy itself.
    /// </summary>
    bool isActiveStaminaOffer;
    bool wait;
    // この StaminaMovieButton で見た動画か (Main の動画ボタンの動画なら報酬を出さない)
    bool isMoviePlaying;

    /// <summary>
    /// StoreControllerが有効化しているか
    /// </summary>
    public bool IsActivationStoreController = true;

    /// <summary>
    /// 有効時
    /// </summary>
    private void OnEnable()
    {
        AdManager.SetDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
        AdManager.SetDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
        // IsActivationStoreController is read again in OnDisable, so changing it while enabled
        // would unbalance these subscriptions.
        if (IsActivationStoreController)
        {
            SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete += OnMarketPurchase;
            SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate += OnPurchaseFailed;
        }
    }
    private void OnDisable()
    {
        AdManager.RemoveDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, MovieRewardCallbackAdClose);
        AdManager.RemoveDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, MovieRewardCallbackFailedPlaying);
        if (IsActivationStoreController)
        {
            SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete -= OnMarketPurchase;
            SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate -= OnPurchaseFailed;
        }
    }

    private void Update()
    {
        // Turns the refill button off once stamina is full; nothing in this class turns it back
        // on.
        if (!SingletonMonoBehaviour<StaminaController>.Instance.canAddStamina())
        {
            FreezingButton.interactable = false;
        }
        Text1.text = SingletonMonoBehaviour<GameData>.Instance.CurrentStamina.ToString() + "/" + SingletonMonoBehaviour<GameData>.Instance.MaxStamina.ToString();
        if (SingletonMonoBehaviour<StaminaController>.Instance.IsStaminaMax)
        {
            Text2.text = string.Empty;
        }
        else
        {
            // Minute uses format 0 and Second uses 00, so 0 and 5 show as 0:05 in the text.
            Text2.text = "あと" + SingletonMonoBehaviour<StaminaController>.Instance.Minute.ToString("0") + ":" + SingletonMonoBehaviour<StaminaController>.Instance.Second.ToString("00") + "で+1";
        }

        // At exactly 2 stamina the panel neither opens the offer nor destroys itself.
        if (!wait && isActiveStaminaOffer && 2 < SingletonMonoBehaviour<GameData>.Instance.CurrentStamina)
        {
            Destroy(this.gameObject);
        }

        if(StaminaOfferPanel != null && SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < 2)
        {
            isActiveStaminaOffer = true;
            StaminaOfferPanel.SetActive(true);
            // The movie button follows ad readiness every frame.
            if (AdManager.IsPreparedMovie)
            {
                StaminaMovieButton.interactable = true;
            }
            else
            {
                StaminaMovieButton.interactable = false;
            }
        }
    }



    /// <summary>
    /// 購入成功したなら消費
    /// </summary>
    public void OnMarketPurchase()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        useFreezingTechnology();
        // Undoes the SetInvalid(true) made when the purchase started.
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// その他購入失敗
    /// </summary>
    public void OnPurchaseFailed()
    {
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
        // Releasing wait lets Update destroy the panel again if stamina is above 2.
        wait = false;
    }



    private void useFreezingTechnology()
    {

        // Refills to MaxStamina through StaminaController, which neither clamps nor saves, hence
        // the Save below.
        SingletonMonoBehaviour<StaminaController>.Instance.SetStamina(SingletonMonoBehaviour<GameData>.Instance.MaxStamina);
        SingletonMonoBehaviour<GameData>.Instance.Save();
        Result.SetActive(true);
        ResultText.text = "鮮度が全回復しました。";
    }


    public void OnClick_FreezingButton(int index)
    {
        wait = true;
        // When payment is enabled the refill happens later in OnMarketPurchase; otherwise it is
        // immediate and free.
        if (ConstValue.isEnablePayment)
        {
            SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
            SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
            useFreezingTechnology();
        }
    }


    /// <summary>
    /// 動画を見て鮮度を回復。結果は購入と同じく Result に出す
    /// </summary>
    public void OnClick_StaminaMovieButton()
    {
        wait = true;
        isMoviePlaying = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        AdManager.ShowMovie();
    }

    public void MovieRewardCallbackAdClose()
    {
        if (!isMoviePlaying) { return; }
        // The reward is given once per click; the flag is cleared before granting.
        isMoviePlaying = false;
        ResultText.text = GameReward.GiveMovieReward(GameReward.GetStaminaMovieRewardPoint(), GameReward.GetStaminaMovieRewardTicket(),
            GameReward.GetStaminaMovieRewardStamina(), GameReward.GetStaminaMovieRewardTrainingType());
        SingletonMonoBehaviour<GameData>.Instance.Save();
        // The header, when present in the scene, is refreshed through DisplayPoint after the
        // reward.
        HeaderController header = FindObjectOfType<HeaderController>();
        if (header != null) { header.DisplayPoint(); }
        Result.SetActive(true);
        SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
    }

    public void MovieRewardCallbackFailedPlaying()
    {
        // Failure clears both flags, so the panel returns to its idle state without a reward.
        isMoviePlaying = false;
        wait = false;
        SingletonMonoBehaviour<SoundManager>.Instance.ResumBGM();
    }

    public void OnClick_ResultButon()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        Result.SetActive(false);
        // Closing Result ends the pending state begun by a button click.
        wait = false;
    }

    /// <summary>
    /// ゲーム終了時用
    /// </summary>
    public void OnClick_TitleButton()
    {
        // クリック音
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

        // バナー非表示
        AdManager.HideBanner(AdManager.BannerPosition.Bottom);

        // BGM 停止
        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();

        // 指定したシーンへ遷移
        SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
    }
}
