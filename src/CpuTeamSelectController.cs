/*
 * Lists the CPU opponent levels as buttons, copies the chosen opponent's roster into the shared
 * GameData singleton, then moves to the CPU team scene. It also offers a stamina refill, which
 * either goes through an in-app purchase or is applied at once. Purchase results come back through
 * handlers subscribed while the object is enabled, and both refill paths end in
 * useFreezingTechnology. One isButtonPressed flag guards each OnClick_ handler, and the handlers
 * that change scene leave it set so repeated taps during the fade do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;
public class CpuTeamSelectController : MonoBehaviour {
	
	public GameObject CpuParent;
	public GameObject CpuPrefab;
	public GameObject ResultPanel;


	public Text ResultText;
	public Button StaminaMaxButton;

	/// <summary>
	/// Shared guard for the OnClick_ handlers; scene-changing handlers never clear it, while the
	/// stamina and result handlers clear it before returning.
	/// </summary>
	private bool isButtonPressed;

	/// <summary>
	/// Subscribes to the refill product's purchase-complete event and the global failure event;
	/// OnDisable removes both, so a disabled screen stops receiving purchase results and
	/// re-enabling does not add the handlers twice.
	/// </summary>
	private void OnEnable()
	{
		//アプリ内決済関連
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete += OnMarketPurchase;
        SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate += OnMarketPurchaseCancelled;
	}
	private void OnDisable()
	{
		//アプリ内決済関連
		SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.FreezingButton].OnPurchaseComplete -= OnMarketPurchase;
        SingletonMonoBehaviour<UnityIAPManager>.Instance.OnPurchaseFailedDelegate -= OnMarketPurchaseCancelled;
	}

	void Start () {
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
		instantiateContentPrefab();
	}
	
	/// <summary>
	/// Checked every frame so the refill button follows stamina changes made elsewhere, including
	/// right after a refill.
	/// </summary>
	void Update () {
		if (SingletonMonoBehaviour<StaminaController>.Instance.canAddStamina()) {
			StaminaMaxButton.interactable = true;
		} else {
			StaminaMaxButton.interactable = false;
		}
	}

	//---------アプリ内決済-------------

	//鮮度全回復-------
	public void OnMarketPurchase()
	{
        // Runs when the refill purchase completes: it applies the refill, lifts the input block
        // set in OnClick_StaminaMaxButton, and saves again.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
		useFreezingTechnology();
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

    /// <summary>
    /// A failed purchase only lifts the input block; stamina is left unchanged.
    /// </summary>
    public void OnMarketPurchaseCancelled() {
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
    }

	/// <summary>
	/// Builds one entry per CPU level under CpuParent; CpuTeamDetailList and CpuMatchUnlockList are
	/// read with the same i, so both need at least ConstValue.CpuTeamCount entries.
	/// </summary>
	void instantiateContentPrefab() {
		for (int i = 0; i < ConstValue.CpuTeamCount; i++) {
			var prefab = Instantiate(CpuPrefab);
			prefab.transform.SetParent(CpuParent.transform);
			// Scale is reset after reparenting so the entry keeps its prefab size under the layout
			// parent.
			prefab.transform.localScale = new Vector3(1, 1, 1);
			
			prefab.name = "Cpu" + (i + 1);
			// Copy of i for the click lambda: the for variable is a single shared variable, so
			// capturing it directly would make every listener see its final value.
			var index = i;
			var cpuTeamDetail = SingletonMonoBehaviour<DbData>.Instance.CpuTeamDetailList[i];

			// Locked levels keep their number but hide the name and get a disabled button, so they
			// never reach OnClick_CpuSelectButton.
			if (SingletonMonoBehaviour<GameData>.Instance.CpuMatchUnlockList[i]) {
				prefab.transform.Find("Frame/Title").GetComponent<Text>().text = "レベル " + (i + 1) + " ：" + cpuTeamDetail.Name;
				prefab.transform.Find("Frame").GetComponent<Button>().onClick.AddListener(() => OnClick_CpuSelectButton(index));
			} else {
				prefab.transform.Find("Frame/Title").GetComponent<Text>().text = "レベル " + (i + 1) + " ：？？？？？？";
				prefab.transform.Find("Frame").GetComponent<Button>().interactable = false;
			}
			// Only the fifth and ninth entries (i = 4 and 8) keep the prefab's extra text; the
			// rest have it blanked.
			if (i != 4 && i != 8) {
				prefab.transform.Find("Frame/Text").GetComponent<Text>().text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Each level maps to team id CpuTeamStartTeamId + index, so index 2 loads the third CPU team.
	/// </summary>
	void OnClick_CpuSelectButton(int index) {

		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
		//CPUのデータをセットしてから画面遷移する
		SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamList = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList(ConstValue.CpuTeamStartTeamId + index);
		SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamDetail = SingletonMonoBehaviour<DbData>.Instance.CpuTeamDetailList[index];
		SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamIndex = index;

		SingletonMonoBehaviour<GameData>.Instance.CpuFielderList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.CpuSubList = new List<MemberData>();
		SingletonMonoBehaviour<GameData>.Instance.CpuSub2List = new List<MemberData>();
		// Splits the roster by batting order: orders 1 to 9 go to fielders, 10 to 12 to pitchers
		// and 13 to 17 to subs, in that order. The break keeps only the first member with each
		// order, and orders nobody holds are skipped; CpuSub2List stays empty here.
		for (int i = 0; i < 17; i++) {
			foreach (var team in SingletonMonoBehaviour<GameData>.Instance.SelectCpuTeamList) {
				if (team.BattingOrder == i + 1) {
					if (i < 9) {
						SingletonMonoBehaviour<GameData>.Instance.CpuFielderList.Add(new MemberData(team));
					} else if (i < 12) {
						SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList.Add(new MemberData(team));
					} else {
						SingletonMonoBehaviour<GameData>.Instance.CpuSubList.Add(new MemberData(team));
					}
					break;
				}
			}
		}
		SceneUtil.SceneChange("S25_CpuTeam", 0.2f, Color.black);
	}

	public void OnClick_BackButton() {
		
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		// Returns to the title, hiding the banner, only when the match flow began there; any other
		// origin goes back to My Team with the banner still shown.
		int previousScene = SingletonMonoBehaviour<GameData>.Instance.PreviousMatchScene;
		switch (previousScene) {
			case (int)ScenesId.S1_Title:
				AdManager.HideBanner(AdManager.BannerPosition.Bottom);
				SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
				break;
			default:
				SceneUtil.SceneChange("S20_MyTeam", 0.2f, Color.black);
				break;
		}
	}
	
	public void OnClick_TitleButton() {
		
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		AdManager.HideBanner(AdManager.BannerPosition.Bottom);
		SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
	}
	
	public void OnClick_MyTeamButton() {
		
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		SceneUtil.SceneChange("S20_MyTeam", 0.2f, Color.black);
	}

	//---------アプリ内決済-------------

	//鮮度全回復-------
	public void OnClick_StaminaMaxButton(int index)
	{
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
        
        // With payments on, input is blocked through PauseController and the result arrives later
        // through OnMarketPurchase or OnMarketPurchaseCancelled; without payments the refill
        // happens immediately.
        if (ConstValue.isEnablePayment) {
            SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
            SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase(index);
        } else {
            //アプリ内決済がない場合はボタンを押したら鮮度全回復
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
			useFreezingTechnology();
        }
		
		// Cleared straight away in both branches, so the button stays usable while a purchase is
		// pending.
		isButtonPressed = false;
	}
	
	/// <summary>
	/// Fills stamina to GameData.MaxStamina, saves, and shows the result panel that
	/// OnClick_ResultButon later hides.
	/// </summary>
	void useFreezingTechnology() {

		SingletonMonoBehaviour<StaminaController>.Instance.SetStamina(SingletonMonoBehaviour<GameData>.Instance.MaxStamina);
		SingletonMonoBehaviour<GameData>.Instance.Save();
		
		ResultPanel.SetActive(true);
		ResultText.text = string.Empty;
		ResultText.text = "鮮度が全回復しました。";
	}

	public void OnClick_ResultButon() {

        if (isButtonPressed) {
            return;
        }
        isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		ResultPanel.SetActive(false);
		isButtonPressed = false;
	}

}
