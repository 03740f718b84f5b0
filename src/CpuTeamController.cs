/*
 * Runs the screen shown before a CPU match: Start draws the team, its points and power, plus a
 * bottom banner, and the buttons open panels or change scene. A match can start only if MatchTimer
 * allows one and stamina is at least 10; confirming spends those 10, records the time, saves and
 * loads the match scene. Stamina can be refilled to the maximum either by purchase or, when
 * payments are off, for free. Purchase results arrive through events subscribed while the
 * component is enabled, and the pause set before buying is lifted when the purchase completes or
 * fails.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CpuTeamController : MonoBehaviour 
{
	public GameObject MatchConfirmPanel;
	public GameObject NoStaminaPanel;
	public GameObject ResultPanel;
	public GameObject CantMatchPanel;
	public Text ResultText;
	public Button StaminaMaxButton;
	//表示関係クラス
	public MemberFieldController _MemberFieldController;
	public HeaderController _HeaderController;
	public TeamPowerController _TeamPowerController;
	//その他
	public MatchTimer _MatchTimer;

	private List<MemberData> cpuFielderList;
	private List<MemberData> cpuPitcherList;
	private List<MemberData> cpuSubList;

	/// <summary>
	/// Re-entry guard shared by every click handler; handlers that change scene leave it set, so
	/// further clicks are ignored until the scene is replaced.
	/// </summary>
	private bool isButtonPressed;

	/// <summary>
	/// Subscriptions are paired with the removals in OnDisable, so purchase callbacks reach this
	/// controller only while it is enabled.
	/// </summary>
	private void OnEnable()
	{
		//リスナーの追加
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete += OnMarketPurchase;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate += OnMarketPurchaseCancelled;
	}

	private void OnDisable()
	{
		//リスナーの削除
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete -= OnMarketPurchase;
		SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate -= OnMarketPurchaseCancelled;
	}

	void Start () 
	{
		_MemberFieldController.DisplayStart();
		_HeaderController.DisplayPoint();
		_TeamPowerController.DisplayTeamPower(3);

		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
	}

	private void Update()
	{
		// Re-evaluated every frame, so the refill button follows whatever canAddStamina reports at
		// that moment.
		if (SingletonMonoBehaviour<StaminaController>.Instance.canAddStamina())
		{
			StaminaMaxButton.interactable = true;
		}
		else
		{
			StaminaMaxButton.interactable = false;
		}
	}

	#region 課金系

	/// <summary>
	/// Raised by the purchase manager when the refill product completes: grants the refill, then
	/// lifts the pause that OnClick_StaminaMaxButton set before calling Purchase.
	/// </summary>
	public void OnMarketPurchase()
	{
		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//鮮度解凍技術
		useFreezingTechnology();

		//pause解除
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
		//セーブ
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	/// <summary>
	/// Subscribed to the manager's general failure delegate, so it runs for any failed purchase; it
	/// only lifts the pause and grants nothing.
	/// </summary>
	public void OnMarketPurchaseCancelled()
	{
		//pause解除
		SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
	}

	#endregion

	#region ボタン押下処理

	//試合開始ボタン押下処理
	public void OnClick_MatchStartButton()
	{
		// Timer is checked before stamina, so a player who is blocked and also short on stamina
		// sees the cannot-match panel, not the stamina panel.
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//次回試合可能かフラグ取得
		if (!_MatchTimer.CanMatch())
		{
			CantMatchPanel.SetActive(true);
		}
		//スタミナがあるかチェック
		else if(SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < 10)
		{
			// The threshold of 10 equals the cost deducted in OnClick_MatchConfirmButtonYes, so
			// the confirm panel opens only when the full cost can be paid.
			NoStaminaPanel.SetActive(true);
		}
		else
		{
			MatchConfirmPanel.SetActive(true);
		}

		isButtonPressed = false;
	}

	//試合実行可否確認 OKボタン押下処理
	public void OnClick_MatchConfirmButtonYes()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//スタミナ消費
		SingletonMonoBehaviour<StaminaController>.Instance.MinusStamina(10);

		//初試合開始日時記録
		SingletonMonoBehaviour<GameData>.Instance.FirstMatchTime = System.DateTime.Now;
		//セーブ
		SingletonMonoBehaviour<GameData>.Instance.Save();

		// Stamina and the match time are saved before the scene change; the guard is never cleared
		// here because the scene is being left.
		SceneUtil.SceneChange("S26_CpuMatch", "bgm_main_5");
	}

	//試合実行可否確認 キャンセルボタン押下処理
	public void OnClick_MatchConfirmButtonNo()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		MatchConfirmPanel.SetActive(false);

		isButtonPressed = false;
	}

	//スタミナ不足パネルOKボタン押下処理
	public void OnClick_NoStaminaPanelButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		NoStaminaPanel.SetActive(false);

		isButtonPressed = false;
	}

	//試合が出来ないパネルOKボタン押下処理
	public void OnClick_CantMatchPanelButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		CantMatchPanel.SetActive(false);

		isButtonPressed = false;
	}

	//戻るボタン押下処理
	public void OnClick_BackButton()
	{
		// Guard stays set, as the scene change follows.
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		//遷移
		SceneUtil.SceneChange("S24_CpuTeamSelect");
	}

	//タイトルへボタン押下処理
	public void OnClick_TitleButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		// The banner from Start is hidden only on the way to the title; the other scene changes
		// here leave it as it is.
		AdManager.HideBanner(AdManager.BannerPosition.Bottom);
		//遷移
		SceneUtil.SceneChange("S1_Title");
	}

	//マイチームへボタン押下処理
	public void OnClick_MyTeamButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		//遷移
		SceneUtil.SceneChange("S20_MyTeam");
	}

	//スタミナMAXパネルボタン押下処理
	public void OnClick_StaminaMaxButton(int index)
	{
		if (isButtonPressed) return;
		isButtonPressed = true;
	
		// With payments on, the refill happens later in OnMarketPurchase, and the pause stays
		// until success or failure; with payments off, the refill is applied at once and free.
		if (ConstValue.isEnablePayment)
		{
			//課金の場合
			//pause
			SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);

			//購入処理
			SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
		}
		else
		{
			//SE再生
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

			//鮮度解凍技術
			useFreezingTechnology();
		}

		// Cleared as soon as the purchase request is made, not when the purchase finishes.
		isButtonPressed = false;
	}

	#endregion

	//鮮度解凍技術
	private void useFreezingTechnology()
	{
		// Sets stamina to GameData.MaxStamina and saves, then shows the result panel with the
		// recovery message; it is shared by the paid and free paths.
		SingletonMonoBehaviour<StaminaController>.Instance.SetStamina(SingletonMonoBehaviour<GameData>.Instance.MaxStamina);
		SingletonMonoBehaviour<GameData>.Instance.Save();

		ResultPanel.SetActive(true);
		ResultText.text = string.Empty;
		ResultText.text = "鮮度が全回復しました。";
	}

	//ResultPanel OKボタン押下処理
	public void OnClick_ResultButon()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		ResultPanel.SetActive(false);

		isButtonPressed = false;
	}
}
