/*
 * Runs the in-app purchase screen for three products: a training-facility boost, a sponsor
 * contract that turns off banner ads, and a full stamina refill. Each button handler either starts
 * a store purchase through UnityIAPManager or, when ConstValue.isEnablePayment is false, calls the
 * reward method directly. The same reward methods are registered in OnEnable as purchase-complete
 * callbacks. PauseController.SetInvalid(true) is set before a store purchase, and each reward
 * method or the failure callback sets it back to false. Button interactability is recomputed from
 * GameData and StaminaController at start, after rewards and after failures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContributeController : MonoBehaviour {

	public GameObject Result;
	public GameObject Restore;
	public Button FacilityButton;
	public Button SponsorButton;
	public Button FreezingButton;
	public Text ResultText;

	/// <summary>
	/// Holds the lines built by facilityLevelUp, one per raised facility; it is recreated on each
	/// call and read only within that call.
	/// </summary>
	private List<string> resultList;
	private Scrollbar bar;
	private Toggle tgl;
	private bool readFlg;
	/// <summary>
	/// Re-entry guard shared by every OnClick handler. Each handler sets it and clears it before
	/// returning, except the back button, which leaves it set so no other button acts while the
	/// scene changes.
	/// </summary>
	private bool isButtonPressed = false;

	// Use this for initialization
	void Start () {
		Restore.SetActive(false);
		// A button starts disabled only when its reward can no longer apply: no facility is below
		// the cap, the sponsor is already bought, or stamina cannot be added.
		if (!canFacilityLevelUp()) FacilityButton.interactable = false;
		if (SingletonMonoBehaviour<GameData>.Instance.Sponser) SponsorButton.interactable = false;
		if (!SingletonMonoBehaviour<StaminaController>.Instance.canAddStamina()) FreezingButton.interactable = false;

		// 広告を表示する
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);

		// インタースティシャル広告を表示する
		AdManager.ShowInterAd(0);
	}

	/// <summary>
	/// Handlers are added here and removed in OnDisable with the same method groups, so the IAP
	/// manager does not call into this controller once it is disabled.
	/// </summary>
	private void OnEnable()
	{
		// コールバックをセット
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.SponsorButton].OnPurchaseComplete += buySponser;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FacilityButton].OnPurchaseComplete += facilityLevelUp;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete += useFreezingTechnology;

		SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate += OnMarketPurchaseCancelled;
	}

	private void OnDisable()
	{
		// コールバックを解除
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.SponsorButton].OnPurchaseComplete -= buySponser;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FacilityButton].OnPurchaseComplete -= facilityLevelUp;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete -= useFreezingTechnology;

		SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate -= OnMarketPurchaseCancelled;
	}

	void Update() {
		// Polled every frame because stamina can change while the screen is open; this only ever
		// disables the refill button and never turns it back on.
		if (!SingletonMonoBehaviour<StaminaController>.Instance.canAddStamina()) FreezingButton.interactable = false;
	}

	#region 課金コールバック処理
	/// <summary>
	/// マーケットでの購入がキャンセルされた
	/// </summary>
	public void OnMarketPurchaseCancelled()
	{
		// Undoes what a started purchase did: it lifts the pause block set before Purchase and
		// re-enables the facility and sponsor buttons if their reward still applies. The refill
		// button is left alone because its handler never disables it.
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);

		if (!SponsorButton.interactable && !SingletonMonoBehaviour<GameData>.Instance.Sponser) SponsorButton.interactable = true;
		if (!FacilityButton.interactable && canFacilityLevelUp()) FacilityButton.interactable = true;
	}
	#endregion

    /// <summary>
    /// 各育成施設ボタン処理
    /// </summary>
    /// <param name="index">購入商品のインデックス</param>
    public void OnClick_FacilityButton(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        // Disabled before buying so a second tap cannot start another purchase; the reward or
        // failure callback decides whether it becomes interactable again.
        FacilityButton.interactable = false;

        //　実際に購入処理 テストの場合はこちらのコールバック内容を実行
        if (ConstValue.isEnablePayment)
        {
            SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
            SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            facilityLevelUp();
        }
        // Cleared as soon as Purchase returns, so the flag only blocks taps during this call; the
        // disabled button is what holds off repeats until the store answers.
        isButtonPressed = false;
    }

	/// <summary>
	/// Returns true when any facility level is below ConstValue.PaymentTrainingLevelMax; an empty
	/// list gives false.
	/// </summary>
	private bool canFacilityLevelUp() {
		foreach ( int trainingLevel in SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList ) {
			if ( trainingLevel < ConstValue.PaymentTrainingLevelMax ) return true;
		}
		return false;
	}

	private void facilityLevelUp() {
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		resultList = new List<string>();
		int trainingCount = 0;
		// A copy is walked, as the list itself is written inside the loop.
		foreach ( int trainingLevel in SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList.ToArray() ) {
			if ( trainingLevel < ConstValue.PaymentTrainingLevelMax ) {
				// Each facility rises by 4 but never past the cap. With a cap of 10, level 3 goes
				// to 7, while level 8 gets 10 - 8 = 2 and ends at 10.
				int value = ((trainingLevel + 4 <= ConstValue.PaymentTrainingLevelMax) ? 4 : ConstValue.PaymentTrainingLevelMax - trainingLevel);
				string trainingName = string.Empty;
				// trainingCount is the position in TrainingLevelList, so positions 0 to 5 map to
				// fixed training names; any later position gets an empty name in the message.
				switch ( trainingCount ) {
					case 0:
						trainingName = "打撃";
						break;
					case 1:
						trainingName = "守備";
						break;
					case 2:
						trainingName = "走り込み";
						break;
					case 3:
						trainingName = "座学";
						break;
					case 4:
						trainingName = "遠投";
						break;
					case 5:
						trainingName = "ピッチング";
						break;
				}
				resultList.Add(trainingName + "が" + trainingLevel + "→" + (trainingLevel + value) + "に上昇！");
				SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[trainingCount] += value;
			}
			// Counted for every entry, including ones already at the cap, so the index written on
			// the next pass stays aligned with the list.
			trainingCount++;
		}
		//ボタンの有効無効度を確認する。
		if ( !canFacilityLevelUp() ) {
			FacilityButton.interactable = false;
		} else {
			FacilityButton.interactable = true;
		}
		//結果を表示する。
		if ( 0 < resultList.Count ) {
			Result.SetActive(true);
			ResultText.text = string.Empty;
			foreach ( string s in resultList ) {
				ResultText.text += s + "\r\n";
			}
		}

		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);

		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// 鮮度回復ボタン処理
	/// </summary>
	/// <param name="index">購入商品のインデックス</param>
    public void OnClick_FreezingButton(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        //　実際に購入処理 テストの場合はこちらのコールバック内容を実行
        if (ConstValue.isEnablePayment)
        {
            SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
            SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
        }
        else
        {
            useFreezingTechnology();
        }
        isButtonPressed = false;
    }

	private void useFreezingTechnology() {
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Sets stamina to GameData.MaxStamina whatever its current value.
		SingletonMonoBehaviour<StaminaController>.Instance.SetStamina(SingletonMonoBehaviour<GameData>.Instance.MaxStamina);
		SingletonMonoBehaviour<GameData>.Instance.Save();
		Result.SetActive(true);
		ResultText.text = string.Empty;
		ResultText.text = "鮮度が全回復しました。";
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);

		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// スポンサー契約
	/// </summary>
	/// <param name="index">購入商品のインデックス</param>
    public void OnClick_SponsorButton(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SponsorButton.interactable = false;

        //　実際に購入処理 テストの場合はこちらのコールバック内容を実行
        if (ConstValue.isEnablePayment)
        {
            SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
            SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            buySponser();
        }
        isButtonPressed = false;
    }

	private void buySponser() {
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		// Stops the AdGeneration banners and hides the bottom banner shown in Start, then records
		// the sponsorship and saves it so it persists.
		SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.Disable = true;
		AdManager.HideBanner(AdManager.BannerPosition.Bottom);
		SingletonMonoBehaviour<GameData>.Instance.Sponser = true;
		SingletonMonoBehaviour<GameData>.Instance.Save();
		// Sponser was set to true just above, so this always disables the sponsor button.
		if ( SingletonMonoBehaviour<GameData>.Instance.Sponser ) SponsorButton.interactable = false;

		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);

		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// 特定商取引法に基づく表記
	/// </summary>
	public void OnClick_SpecifyButton() {
		if ( isButtonPressed ) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		Application.OpenURL("http://www.publisher.example/products/games/app/SpecifiedCommercialTransactions.html");
		isButtonPressed = false;
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	public void OnClick_BackButton() {
		if ( isButtonPressed ) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
	}

	/// <summary>
	/// 結果を消すボタン
	/// </summary>
	public void OnClick_ResultButon() {
		if ( isButtonPressed ) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		Result.SetActive(false);
		isButtonPressed = false;
	}

	//購入を復元するボタン
	public void OnClick_RestoreButton() {
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		SingletonMonoBehaviour<UnityIAPManager>.Instance.RestorePurchases();
		isButtonPressed = false;
	}
}
