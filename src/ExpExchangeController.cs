/*
 * Drives a screen that shows one team member's stats and lets the player spend points to raise
 * them. The member is picked by the static UpdateMemberPosition pair: a list number (0 fielders, 1
 * pitchers, 2 and 3 the sub-member lists) and a 1-based slot. setUpdateMember resolves that pair
 * to a MemberData from GameData and fills the profile widgets. setData then redraws the power
 * totals and one of three stat pages (fielder, pitcher, defense) into the FieldList rows, chosen
 * by displayType. Click handlers change stats, limitter flags, Rot or Point, save through
 * GameData.Instance.Save and call setData again. A store purchase of seasoning reaches
 * OnMarketPurchase through the delegate hooked in OnEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExpExchangeController : MonoBehaviour
{
	/// <summary>
	/// Set before this scene starts and shared across scenes as a static. Element 0 picks the list
	/// (0 FielderList, 1 PitcherList, 2 SubMember1List, 3 SubMember2List) and element 1 is a
	/// 1-based slot in that list. The previous and next buttons rewrite both elements in place, so
	/// the position they leave is what the next visit to this screen starts from.
	/// </summary>
	public static List<int> UpdateMemberPosition;

	public GameObject UseButtonsObj;

	public Image MemberImage;

	public Image MemberRareImage;

	public Text MemberName;

	public Text Grade;

	public Text DominantArm;

	public GameObject Abilitys;

	/// <summary>
	/// One row per stat, each with children found by path in setData: Button, Bar/Cover, Bar/Max,
	/// AbilityName, Sg and Value. The pitcher page uses eight rows, so at least eight entries are
	/// needed; the fielder and defense pages hide the rows past their own count.
	/// </summary>
	public List<GameObject> FieldList;

	public Image FielderPowerImage;

	public Image PitcherPowerImage;

	/// <summary>
	/// Confirmation dialogs opened by the seasoning and preservative use buttons and closed by the
	/// matching yes or no handlers.
	/// </summary>
	public GameObject ConfirmSeasoningObj;

	public GameObject ConfirmPreservativeObj;

	public GameObject UseSeasoningButtonObj;

	public GameObject UsePreservativeButtonObj;

	public GameObject RotObj;

	/// <summary>
	/// Shared message panel. The Text on InfomationTextObj is rewritten for each message, and
	/// OnClick_InfomationOKButton hides the panel.
	/// </summary>
	public GameObject Infomation;

	public GameObject InfomationTextObj;

	public Text FielderPowerAbilityValueText;
	public Text PitcherPowerAbilityValueText;

	public Text PreservativePointText;

	public Text MemberDetail;

	public Image Skill1Image;
	public Image Skill2Image;
	public Image Skill3Image;

	public List<MemberData> AllMemberList;

	/// <summary>
	/// Shown when a row click cannot be paid for; OnClick_NoPointInfomationPanelOk hides it.
	/// </summary>
	public GameObject NoPointInfomationPanel;
	public Text NoPointInfomationText;

	public Text PrefectureText;
	public TeamPowerController _TeamPowerController;
	public HeaderController _HeaderController;

	/// <summary>
	/// The member being edited, taken from one of GameData's lists by setUpdateMember. The handlers
	/// change its Rot, PreRot, StatusList and LimitterStatusList directly before saving, and every
	/// check and redraw reads it.
	/// </summary>
	private MemberData updateMember;
	/// <summary>
	/// Database parameters for updateMember's SerialId. Its MemberId keys the lookups for the
	/// picture, name, arm, prefecture, skills and personality, and it supplies the rarity image
	/// path.
	/// </summary>
	private MemberParametersEntity originalMember;
	/// <summary>
	/// Current page: 0 fielder stats, 1 pitcher stats, 2 defense stats. It sets the row count in
	/// setData and setInteractable, picks the stats checked in checkCanLimitBreak and sets how
	/// OnClick_ExpExchangeButton reads its row index.
	/// </summary>
	private int displayType;
	private bool readFlg;
	private string signature;
	/// <summary>
	/// Origins of the Cover and Max bars, captured once from the first row under
	/// setDefaltBarPositionFlg and then reused for every row and every redraw. Each bar offset is
	/// therefore measured from a fixed origin, not from wherever the last redraw left the bar.
	/// </summary>
	private Vector3 currentBarPosition;
	private Vector3 maxBarPosition;
	private float currentBarSize;
	private float maxBarSize;
	private bool setDefaltBarPositionFlg;

	/// <summary>
	/// Re-entry guard shared by all click handlers. Most handlers clear it before they return.
	/// OnClick_BackButton leaves it set, so no other handler runs once the scene change has been
	/// requested.
	/// </summary>
	private bool isButtonPressed;

	// Use this for initialization
	void Start ()
	{
		// Start always opens on the fielder page. setUpdateMember has to run first because
		// setData, checkRotStatus and checkCanUseSeasoning all read updateMember.
		displayType = 0;

		setUpdateMember ();

		setData (0);

		// UseButtonsObj is hidden only when the previous scene was the title scene, and nothing on
		// this screen shows it again.
		if (GameData.Instance.PreviousScenesId == (int)ConstValue.SceneId.Title)
		{
			UseButtonsObj.SetActive (false);
		}

		checkRotStatus ();

		// checkRotStatus sets the rot badge and preservative button from Rot. The seasoning button
		// is then disabled when no stat can take seasoning or the member is at the Wow state;
		// Start never enables it.
		if (!checkCanUseSeasoning () || updateMember.Rot == MemberData.MemberRotType.Wow)
		{
			UseSeasoningButtonObj.GetComponent<Button> ().interactable = false;
		}
		// Shows a bottom banner and an interstitial ad, with argument 0, each time the screen
		// starts.
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
		AdManager.ShowInterAd(0);
	}

	/// <summary>
	/// Adds OnMarketPurchase to the seasoning product's completion delegate and OnPurchaseFailed to
	/// the manager's failure event. Combine builds a new delegate that keeps any handlers already
	/// attached and writes it back. OnDisable removes both again; Delegate.Remove matches on target
	/// and method, so the new Action created there takes off the one added here.
	/// </summary>
	private void OnEnable()
	{
		PurchaseProduct purchaseProduct = UnityIAPManager.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.SeasoningButton];
		purchaseProduct.OnPurchaseComplete = (System.Action)System.Delegate.Combine(purchaseProduct.OnPurchaseComplete, new System.Action(OnMarketPurchase));
		UnityIAPManager.Instance.OnPurchaseFailedDelegate += OnPurchaseFailed;
	}

	private void OnDisable()
	{
		PurchaseProduct purchaseProduct = UnityIAPManager.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.SeasoningButton];
		purchaseProduct.OnPurchaseComplete = (System.Action)System.Delegate.Remove(purchaseProduct.OnPurchaseComplete, new System.Action(OnMarketPurchase));
		UnityIAPManager.Instance.OnPurchaseFailedDelegate -= OnPurchaseFailed;
	}

	/// <summary>
	/// Runs when the seasoning purchase completes. A member at Rot 1 is first reset to 0; a Wow
	/// state is left as it is. useSesoning then applies the limit break, saves and redraws, and
	/// checkRotStatus refreshes the badge. SetInvalid(false) undoes the SetInvalid(true) made in
	/// OnClick_BuyItem before the purchase began.
	/// </summary>
	public void OnMarketPurchase()
	{
		SoundManager.Instance.PlaySE("se_use_item");
		if (updateMember.Rot == 1)
		{
			updateMember.Rot = 0;
		}
		useSesoning();
		checkRotStatus();
		Infomation.SetActive(true);
		InfomationTextObj.GetComponent<Text>().text = "野手能力と投手能力全ての能力が１段階限界突破しました";
		PauseController.Instance.SetInvalid(false);
		GameData.Instance.Save();
	}

	/// <summary>
	/// A failed purchase only lifts the pause block set in OnClick_BuyItem; the member and points
	/// stay unchanged.
	/// </summary>
	private void OnPurchaseFailed()
	{
		PauseController.Instance.SetInvalid(false);
	}

	/// <summary>
	/// Maps updateMember.Rot to the rot badge and the preservative button. At 0 the badge is hidden
	/// and the button disabled. At 1 the first icon is shown and the button enabled. At Wow the
	/// second icon is shown, the button disabled and, through setInteractable, every row button on
	/// the fielder or pitcher page is disabled. Any other Rot value changes nothing here.
	/// </summary>
	private void checkRotStatus()
	{
		var rotButton = UsePreservativeButtonObj.GetComponent<Button>();
		var rotImage = RotObj.GetComponent<Image> ();
		switch (updateMember.Rot)
		{
		//通常
		case 0:
			if(rotImage.isActiveAndEnabled)
			{
				RotObj.SetActive (false);
			}
			rotButton.interactable = false;
			break;
		//黄色
		case 1:
			if(!RotObj.activeInHierarchy)
			{
				RotObj.SetActive (true);
			}
			rotButton.interactable = true;
			rotImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Infomation/icon_rot_1");
			break;
		//赤色
		case MemberData.MemberRotType.Wow:
			if (!RotObj.activeInHierarchy)
			{
				RotObj.SetActive (true);
			}
			rotButton.interactable = false;
			rotImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Infomation/icon_rot_2");
			setInteractable (false);
			break;
		}
	}

	/// <summary>
	/// Resolves UpdateMemberPosition to a member and fills the name, grade, arm, prefecture,
	/// images, skills and personality text. Element 0 must be 0 to 3 and element 1 must lie between
	/// 1 and that list's Count, or the list lookup below fails.
	/// </summary>
	private void setUpdateMember()
	{
		List<MemberData> memberList = new List<MemberData>();

		switch (UpdateMemberPosition [0])
		{
		case 0:
			memberList = GameData.Instance.FielderList;
			break;
		case 1:
			memberList = GameData.Instance.PitcherList;
			break;
		case 2:
			memberList = GameData.Instance.SubMember1List;
			break;
		case 3:
			memberList = GameData.Instance.SubMember2List;
			break;
		}
		// Slots are 1-based, so slot 1 reads element 0.
		updateMember = memberList [UpdateMemberPosition[1] - 1];

		originalMember = DbData.Instance.getMemberParameters (updateMember.SerialId);

		MemberImage.sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + DbData.Instance.getMember (originalMember.MemberId).PicturePath);
		MemberRareImage.sprite = Resources.Load<Sprite> (originalMember.GetRareImagePath());

		var member = DbData.Instance.getMember (originalMember.MemberId);
		MemberName.text = member.Name;
		Grade.text = updateMember.Grade.ToString() + "年生";
		// DominantArm in the member record is 1-based, which is why 1 is subtracted before
		// indexing DominantArmList.
		DominantArm.text = DbData.Instance.DominantArmList [DbData.Instance.getMember (originalMember.MemberId).DominantArm - 1].DominantArm;
		// PrefectureId 0 means no prefecture and shows empty text. Any other id indexes
		// PrefectureList directly, with no shift, unlike the arm lookup above.
		PrefectureText.text = (member.PrefectureId == 0) ? string.Empty : DbData.Instance.PrefectureList[member.PrefectureId].Name;
		//特徴表示
		List<MemberSkillEntity> skillList = DbData.Instance.getMemberSkills (originalMember.MemberId);
		// Up to three skill icons are filled in the order getMemberSkills returns them. A fourth
		// or later skill still advances i but has no slot, so it is not shown.
		int i = 0;
		foreach(MemberSkillEntity skill in skillList)
		{
			switch (i)
			{
			case 0:
				if (!Skill1Image.gameObject.activeInHierarchy)
				{
					Skill1Image.gameObject.SetActive (true);
				}
				Skill1Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + skill.SkillId.ToString ());
				break;
			case 1:
				if (!Skill2Image.gameObject.activeInHierarchy)
				{
					Skill2Image.gameObject.SetActive (true);
				}
				Skill2Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + skill.SkillId.ToString ());
				break;
			case 2:
				if (!Skill3Image.gameObject.activeInHierarchy)
				{
					Skill3Image.gameObject.SetActive (true);
				}
				Skill3Image.sprite = Resources.Load<Sprite> ("Sprites/Common/Skill/icon_skill_" + skill.SkillId.ToString ());
				break;
			}
			i++;
		}
		// Hides the slots left unused, from i up to the third. Example: with one skill, i is 1, so
		// the second and third icons are hidden; with three or more skills the loop does not run.
		for (int j = i; j < 3; j++)
		{
			switch (j)
			{
			case 0:
				if (Skill1Image.gameObject.activeInHierarchy)
				{
					Skill1Image.gameObject.SetActive (false);
				}
				break;
			case 1:
				if(Skill2Image.gameObject.activeInHierarchy)
				{
					Skill2Image.gameObject.SetActive (false);
				}
				break;
			case 2:
				if(Skill3Image.gameObject.activeInHierarchy)
				{
					Skill3Image.gameObject.SetActive (false);
				}
				break;
			}
		}
		MemberDetail.text = DbData.Instance.getMember (originalMember.MemberId).Personality;
	}

	public void OnClick_BackButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_cancel");
			SceneUtil.SceneChange("S4_Main");
		}
	}

	/// <summary>
	/// Cycles the page 0 → 1 → 2 → 0 and redraws it; any other value becomes 0.
	/// </summary>
	public void OnClick_DisplayStatusChangeButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			if (displayType == 0)
			{
				displayType = 1;
			}
			else if (displayType == 1)
			{
				displayType = 2;
			}
			else
			{
				displayType = 0;
			}
			// Only setData runs here, not checkRotStatus. At the Wow state setData keeps the row
			// buttons disabled on every page by itself.
			setData(displayType);
			isButtonPressed = false;
		}
	}

	public void OnClick_PreviousMemberButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			// Stepping back from slot 1 wraps to the last member of the previous non-empty list,
			// in the cycle 0→3→2→1→0. If every other list is empty, it wraps to the last member of
			// its own list.
			switch (UpdateMemberPosition [0])
			{
			case 0:
				// The slot minus one is below 1, so this case wraps; otherwise the slot just goes
				// down by one. Example: at fielder slot 1 with three members in SubMember2List,
				// the position becomes (3, 3).
				if (UpdateMemberPosition [1] - 1 < 1)
				{
					if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = GameData.Instance.SubMember2List.Count;
					}
					else if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = GameData.Instance.SubMember1List.Count;
					}
					else if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = GameData.Instance.PitcherList.Count;
					}
					else
					{
						// Every other list is empty, so the position lands on the last fielder.
						// With a single fielder it stays on slot 1.
						UpdateMemberPosition [1] = GameData.Instance.FielderList.Count;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] - 1;
				}
				break;
			case 1:
				if (UpdateMemberPosition [1] - 1 < 1)
				{
					if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = GameData.Instance.FielderList.Count;
					}
					else if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = GameData.Instance.SubMember2List.Count;
					}
					else if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = GameData.Instance.SubMember1List.Count;
					}
					else
					{
						UpdateMemberPosition [1] = GameData.Instance.PitcherList.Count;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] - 1;
				}
				break;
			case 2:
				if (UpdateMemberPosition [1] - 1 < 1)
				{
					if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = GameData.Instance.PitcherList.Count;
					}
					else if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = GameData.Instance.FielderList.Count;
					}
					else if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = GameData.Instance.SubMember2List.Count;
					}
					else
					{
						UpdateMemberPosition [1] = GameData.Instance.SubMember1List.Count;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] - 1;
				}
				break;
			case 3:
				if (UpdateMemberPosition [1] - 1 < 1)
				{
					if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = GameData.Instance.SubMember1List.Count;
					}
					else if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = GameData.Instance.PitcherList.Count;
					}
					else if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = GameData.Instance.FielderList.Count;
					}
					else
					{
						UpdateMemberPosition [1] = GameData.Instance.SubMember2List.Count;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] - 1;
				}
				break;

			}
			// After the move the member is reloaded, the current page redrawn and the rot and
			// seasoning states rebuilt. The seasoning button is set in both directions here,
			// unlike in Start, because the previous member may have left it disabled.
			setUpdateMember ();

			setData (displayType);

			checkRotStatus ();

			if (!checkCanUseSeasoning () || updateMember.Rot == MemberData.MemberRotType.Wow)
			{
				UseSeasoningButtonObj.GetComponent<Button> ().interactable = false;
			}
			else
			{
				UseSeasoningButtonObj.GetComponent<Button> ().interactable = true;
			}
			isButtonPressed = false;
		}
	}

	public void OnClick_NextMemberButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			// Stepping past the end wraps to slot 1 of the next non-empty list, in the cycle
			// 0→1→2→3→0; if every other list is empty, to slot 1 of its own list.
			switch (UpdateMemberPosition [0])
			{
			case 0:
				// Wraps when slot + 1 would pass the list's Count. Example: fielder slot 9 of 9,
				// with PitcherList empty and two members in SubMember1List, moves to (2, 1).
				if (GameData.Instance.FielderList.Count < UpdateMemberPosition [1] + 1)
				{
					if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = 1;
					}
					else
					{
						UpdateMemberPosition [1] = 1;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] + 1;
				}
				break;
			case 1:
				if (GameData.Instance.PitcherList.Count < UpdateMemberPosition [1] + 1)
				{
					if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = 1;
					}
					else
					{
						UpdateMemberPosition [1] = 1;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] + 1;
				}
				break;
			case 2:
				if (GameData.Instance.SubMember1List.Count < UpdateMemberPosition [1] + 1)
				{
					if (0 < GameData.Instance.SubMember2List.Count)
					{
						UpdateMemberPosition [0] = 3;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = 1;
					}
					else
					{
						UpdateMemberPosition [1] = 1;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] + 1;
				}
				break;
			case 3:
				if (GameData.Instance.SubMember2List.Count < UpdateMemberPosition [1] + 1)
				{
					if (0 < GameData.Instance.FielderList.Count)
					{
						UpdateMemberPosition [0] = 0;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.PitcherList.Count)
					{
						UpdateMemberPosition [0] = 1;
						UpdateMemberPosition [1] = 1;
					}
					else if (0 < GameData.Instance.SubMember1List.Count)
					{
						UpdateMemberPosition [0] = 2;
						UpdateMemberPosition [1] = 1;
					}
					else
					{
						UpdateMemberPosition [1] = 1;
					}
				}
				else
				{
					UpdateMemberPosition [1] = UpdateMemberPosition [1] + 1;
				}
				break;

			}
			// The same refresh order as the previous button; setUpdateMember must come first
			// because the other three calls read updateMember.
			setUpdateMember ();
			setData (displayType);
			checkRotStatus ();

			if (!checkCanUseSeasoning () || updateMember.Rot == MemberData.MemberRotType.Wow)
			{
				UseSeasoningButtonObj.GetComponent<Button> ().interactable = false;
			}
			else
			{
				UseSeasoningButtonObj.GetComponent<Button> ().interactable = true;
			}
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Reactivates every FieldList row so each page starts from all rows shown. The fielder and
	/// defense pages then hide the rows past their own count.
	/// </summary>
	private void resetButtons()
	{
		foreach(GameObject obj in FieldList)
		{
			if (!obj.activeInHierarchy)
			{
				obj.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Redraws the current member for page type: the power totals, the row button states, the
	/// labels and the bar positions. The fielder and pitcher totals are floored before they are
	/// shown and passed to SetTotalPowerImage. A type outside 0 to 2 leaves maxCnt at 0, so the
	/// rows are reactivated but nothing else is drawn.
	/// </summary>
	private void setData(int type)
	{
		//能力値セット
		var fielderPower = System.Math.Floor (GameDataCalculate.getFielderTotalPower (updateMember));
		FielderPowerAbilityValueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.TotalPower, System.Math.Floor (GameDataCalculate.getFielderTotalPower (updateMember)));
		_TeamPowerController.SetTotalPowerImage (FielderPowerImage, fielderPower, 1);
		var pitcherPower = System.Math.Floor (GameDataCalculate.getPitcherTotalPower (updateMember));
		PitcherPowerAbilityValueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.TotalPower, pitcherPower);
		_TeamPowerController.SetTotalPowerImage (PitcherPowerImage, pitcherPower, 1);

		//能力のバー設定
		int maxCnt = 0;
		resetButtons();

		switch (type)
		{
		//野手画面
		case 0:
			// Fielder page: all five row buttons are first disabled and given the S7_btn_4 sprite.
			// checkCanLimitBreak then enables only the rows whose stat can break its limit, and
			// only when the member is not at Wow.
			maxCnt = 5;
			for (int count = 0; count < maxCnt; count++)
			{
				var buttonChildObj = FieldList[count].transform.Find("Button").gameObject;
				var cb = buttonChildObj.GetComponent<Button>();
				cb.interactable = false;
                var img = buttonChildObj.GetComponent<Image>();
                img.sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_4");
			}
			if (updateMember.Rot != MemberData.MemberRotType.Wow)
			{
			checkCanLimitBreak ();
			}
			// Rows from index 5 on are hidden for this page.
			for (int count = maxCnt; count < FieldList.Count; count++)
			{
				if (FieldList[count].activeInHierarchy)
				{
					FieldList[count].SetActive (false);
				}
			}
			break;
		//投手画面
		case 1:
			// Pitcher page: eight rows for StatusList entries 5 to 12, using the same
			// disable-then-enable steps as the fielder page. No rows are hidden here.
			maxCnt = 8;
            for (int count = 0; count < maxCnt; count++)
            {
                var buttonChildObj = FieldList[count].transform.Find("Button").gameObject;
                var cb = buttonChildObj.GetComponent<Button>();
                cb.interactable = false;
                var img = buttonChildObj.GetComponent<Image>();
                img.sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_4");
            }
			if (updateMember.Rot != MemberData.MemberRotType.Wow)
			{
				checkCanLimitBreak();
			}
			break;
		//守備力画面
		case 2:
			// Defense page: seven rows for StatusList entries 13 to 19, using the S7_btn_3 sprite.
			// A button is enabled while its stat is under 100 and the member is not at Wow. The
			// point cost is checked only on click, by checkCanDefenseAbilityExpExchangeWithPoint.
			maxCnt = 7;
            for (int count = 0; count < maxCnt; count++)
            {
                var buttonChildObj = FieldList[count].transform.Find("Button").gameObject;
                var cb = buttonChildObj.GetComponent<Button>();
				var img = buttonChildObj.GetComponent<Image>();
				img.sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_3");
                if (updateMember.Rot != MemberData.MemberRotType.Wow)
                {
						if (checkCanDefenseAbilityExpExchange(count))
						{
							cb.interactable = true;
						}
						else
						{
							cb.interactable = false;
						}
				}
				else
				{
					cb.interactable = false;
				}
			}
			for (int count = maxCnt; count < FieldList.Count; count++)
			{
				if (FieldList[count].activeInHierarchy)
				{
					FieldList[count].SetActive (false);
				}
			}
			break;
		}

		for (int count = 0; count < maxCnt; count++)
		{

			var subBar = FieldList[count].transform.Find("Bar/Cover").GetComponent<Image>();
			var maxBar = FieldList[count].transform.Find("Bar/Max").GetComponent<Image>();
			Text abilityNameText = FieldList [count].transform.Find ("AbilityName").GetComponent<Text> ();
			Text subText = FieldList [count].transform.Find ("Sg").GetComponent<Text> ();
			Text valueText = FieldList [count].transform.Find ("Value").GetComponent<Text> ();
			// The origins are read from the first row on the first redraw, before any bar has been
			// moved, and every row shares them afterwards.
			if(!setDefaltBarPositionFlg)
			{
				currentBarPosition = subBar.rectTransform.localPosition;
				maxBarPosition = maxBar.rectTransform.localPosition;
				setDefaltBarPositionFlg = true;
			}
			float _width = subBar.gameObject.GetComponent<RectTransform>().rect.width;
			float _maxWidth = maxBar.gameObject.GetComponent<RectTransform>().rect.width;
			double _rank = 0.0;
			double _maxRank = 0.0;
			switch(type)
			{
			// Fielder rows read StatusList entries 0 to 4. For the Max bar the row index is cast
			// to StatusType and passed to GetLimitStatusValue with 1, so StatusList order and
			// StatusType numbering must agree.
			case 0:
				_rank = updateMember.StatusList [count];
				_maxRank = updateMember.GetLimitStatusValue ((MemberParametersEntity.StatusType)count, 1);
				abilityNameText.text = ConstValue.FielderAbilityNames [count];
				subText.text = GameDataDisplay.ValueToSg (System.Math.Floor(updateMember.StatusList[count]));
				valueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.Usually,System.Math.Floor (_rank));
				break;
			case 1:
				// Pitcher rows read StatusList entries 5 to 12 and cast 5 + row to StatusType for
				// the limit lookup.
				_rank = updateMember.StatusList [5 + count];
				_maxRank = updateMember.GetLimitStatusValue ((MemberParametersEntity.StatusType)(5 + count), 1);
				abilityNameText.text = ConstValue.PitcherAbilityNames [count];

				//球速の場合は表示時に-70する
				if (count == 0)
				{
					subText.text = GameDataDisplay.ValueToSg (System.Math.Floor(GameDataDisplay.SpeedToSgValue(_rank)));
					valueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.Speed, System.Math.Floor (_rank));
				}
				else
				{
					subText.text = GameDataDisplay.ValueToSg (System.Math.Floor(_rank));
					valueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.Usually, System.Math.Floor (_rank));
				}

				// The speed row's bar values are shifted after the texts are set, so the texts
				// keep the raw speed. Example: speed 140 with a limit of 150 draws the Cover bar
				// at 70 percent and the Max bar at 80 percent of their widths.
				if (count == 0)
				{
					_rank -= 70.0;
					_maxRank -= 70;
				}

				break;
			case 2:
				// Defense rows read StatusList entries 13 to 19. _maxRank stays 0, so the Max bar
				// sits at its origin.
				_rank = updateMember.StatusList [13 + count];
				abilityNameText.text = ConstValue.DefenceAbilityNames [count];
				subText.text = GameDataDisplay.ValueToSg (System.Math.Floor (_rank));
				valueText.text = GameDataDisplay.ValueToColorValue (GameDataDisplay.DisplayValueType.Usually, System.Math.Floor (_rank));
				break;
			}
			// Each bar moves right from the shared origin by rank percent of its own width, and y
			// and z are set to 0. Example: width 200, origin x -200 and rank 65 give x = -200 +
			// 200 × 0.65 = -70.
			subBar.transform.localPosition = new Vector3(currentBarPosition.x + (_width * ((float)_rank / 100)),0,0);
			maxBar.transform.localPosition = new Vector3(maxBarPosition.x + (_maxWidth * ((float)_maxRank / 100)),0,0);
		}

		// Refreshed on every redraw because getPreservativePoint depends on the member's current
		// power totals.
		PreservativePointText.text = "1回" + getPreservativePoint().ToString() + "ポイント";
	}

	/// <summary>
	/// Only opens the confirmation; OnClick_BuyItem or OnClick_SeasoningNoButton closes it.
	/// </summary>
	public void OnClick_UseSeasoningButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			ConfirmSeasoningObj.SetActive (true);
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Closes the confirmation. With ConstValue.isEnablePayment set, it starts a store purchase for
	/// product index and changes nothing itself; the member is updated later in OnMarketPurchase.
	/// With it unset, the seasoning is applied at once with the same Rot reset, useSesoning,
	/// checkRotStatus and message as OnMarketPurchase.
	/// </summary>
	public void OnClick_BuyItem(int index)
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			ConfirmSeasoningObj.SetActive(false);
			if (ConstValue.isEnablePayment)
			{
				// The pause block stays on until OnMarketPurchase or OnPurchaseFailed lifts it.
				PauseController.Instance.SetInvalid(true);
				UnityIAPManager.Instance.Purchase(index);
			}
			else
			{
				SoundManager.Instance.PlaySE("se_use_item");

				if (updateMember.Rot == 1)
				{
					updateMember.Rot = 0;
				}
				useSesoning();
				checkRotStatus();

				Infomation.SetActive(true);
				InfomationTextObj.GetComponent<Text>().text = "野手能力と投手能力全ての能力が１段階限界突破しました";
			}
			isButtonPressed = false;
		}
	}

	public void OnClick_InfomationOKButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			Infomation.SetActive (false);
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Writes the result of LimitBreak.CompulsoryExpExchange back into the member's slot in its
	/// GameData list, then saves and redraws. The slot comes from UpdateMemberPosition, so the
	/// position must still point at updateMember when this runs.
	/// </summary>
	private void useSesoning()
	{
		LimitBreak _LimitBreak = new LimitBreak();
		switch (UpdateMemberPosition [0])
		{
		case 0:
			GameData.Instance.FielderList [UpdateMemberPosition [1] - 1] = _LimitBreak.CompulsoryExpExchange (updateMember);
			break;
		case 1:
			GameData.Instance.PitcherList [UpdateMemberPosition [1] - 1] = _LimitBreak.CompulsoryExpExchange (updateMember);
			break;
		case 2:
			GameData.Instance.SubMember1List [UpdateMemberPosition [1] - 1] = _LimitBreak.CompulsoryExpExchange (updateMember);
			break;
		case 3:
			GameData.Instance.SubMember2List [UpdateMemberPosition [1] - 1] = _LimitBreak.CompulsoryExpExchange (updateMember);
			break;
		}

		GameData.Instance.Save ();
		setData(displayType);
		// This path only ever switches the seasoning button off, once no stat can take more
		// seasoning or the member is at Wow.
		if (!checkCanUseSeasoning () || updateMember.Rot == MemberData.MemberRotType.Wow)
		{
			UseSeasoningButtonObj.GetComponent<Button> ().interactable = false;
		}
	}

	public void OnClick_SeasoningNoButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_cancel");
			ConfirmSeasoningObj.SetActive (false);
			isButtonPressed = false;
		}
	}

	public void OnClick_UsePreservativeButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_click");
			ConfirmPreservativeObj.SetActive (true);
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Charges getPreservativePoint and clears the rot. If Point minus the cost is negative, only
	/// the not-enough-points message is shown and nothing changes. Example: Point 120 and cost 150
	/// give -30, so the request is refused. Otherwise the rot is cleared, the points deducted and
	/// saved, the header total refreshed and the page redrawn.
	/// </summary>
	public void OnClick_PreservativeYesButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			ConfirmPreservativeObj.SetActive(false);
			if (GameData.Instance.Point - getPreservativePoint () < 0)
			{
				SoundManager.Instance.PlaySE("se_click");
				Infomation.SetActive(true);
				InfomationTextObj.GetComponent<Text>().text = "ポイントが足りません";
			}
			else
			{
				SoundManager.Instance.PlaySE("se_use_item");
				// A cure always resets Rot to 0, even from a full spoil. The button itself is
				// enabled only at Rot 1. PreRot goes with it, so the next rot check starts afresh.
				updateMember.PreRot = 0;
				updateMember.Rot = 0;
				checkRotStatus();

				GameData.Instance.Point -= getPreservativePoint();

				GameData.Instance.Save();
				_HeaderController.DisplayPoint();

				Infomation.SetActive(true);
				InfomationTextObj.GetComponent<Text>().text = "くさりかけから回復しました";
				setData(displayType);
			}
			isButtonPressed = false;
		}
	}

	public void OnClick_PreservativeNoButton()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_cancel");
			ConfirmPreservativeObj.SetActive (false);
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Returns true as soon as any of the 13 fielder and pitcher stats, Meet through Shoot, reports
	/// IsCanUseSeasoning, and false when none does. The seven defense-page stats are not checked.
	/// </summary>
	private bool checkCanUseSeasoning()
	{
		for (int i = 0; i < 13; i++)
		{
			switch (i)
			{
				//ミート
			case 0:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Meet))
				{
					return true;
				}
				break;
				//パワー
			case 1:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Power))
				{
					return true;
				}
				break;
				//走力
			case 2:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Run))
				{
					return true;
				}
				break;
				//肩力
			case 3:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Throw))
				{
					return true;
				}
				break;
				//捕球
			case 4:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Defense))
				{
					return true;
				}
				break;
				//球速
			case 5:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Speed))
				{
					return true;
				}
				break;
				//制球
			case 6:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Control))
				{
					return true;
				}
				break;
				//スタミナ
			case 7:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Stamina))
				{
					return true;
				}
				break;
				//スライダー
			case 8:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Slider))
				{
					return true;
				}
				break;
				//カーブ
			case 9:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Curve))
				{
					return true;
				}
				break;
				//フォーク
			case 10:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Fork))
				{
					return true;
				}
				break;
				//シンカー
			case 11:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Sinker))
				{
					return true;
				}
				break;
				//シュート
			case 12:
				if (updateMember.IsCanUseSeasoning (MemberParametersEntity.StatusType.Shoot))
				{
					return true;
				}
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// Handles a row button; index is the 1-based row on the current page. Affordability is checked
	/// first: IsCanLimitBreakWithPoint on the fielder and pitcher pages,
	/// checkCanDefenseAbilityExpExchangeWithPoint on the defense page. A failure shows
	/// NoPointInfomationPanel and returns. On success the fielder and pitcher pages set the stat's
	/// next limitter flag and charge that break's cost, while the defense page raises the stat by
	/// one and charges by its grade band.
	/// </summary>
	public void OnClick_ExpExchangeButton(int index)
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			switch (displayType)
			{
			//野手能力
			case 0:
				MemberParametersEntity.StatusType statusType;
				switch (index)
				{
				case 1:
					statusType = MemberParametersEntity.StatusType.Meet;
					break;
				case 2:
					statusType = MemberParametersEntity.StatusType.Power;
					break;
				case 3:
					statusType = MemberParametersEntity.StatusType.Run;
					break;
				case 4:
					statusType = MemberParametersEntity.StatusType.Throw;
					break;
				// Row 5 and any unexpected index fall to Defense.
				default:
					statusType = MemberParametersEntity.StatusType.Defense;
					break;
				}
				if (!updateMember.IsCanLimitBreakWithPoint(statusType))
				{
					SoundManager.Instance.PlaySE("se_click");
					NoPointInfomationPanel.SetActive(true);
					isButtonPressed = false;
					return;
				}
				break;
				
				//投手能力
			case 1:
				switch (index)
				{
				case 1:
					statusType = MemberParametersEntity.StatusType.Speed;
					break;
				case 2:
					statusType = MemberParametersEntity.StatusType.Control;
					break;
				case 3:
					statusType = MemberParametersEntity.StatusType.Stamina;
					break;
				case 4:
					statusType = MemberParametersEntity.StatusType.Slider;
					break;
				case 5:
					statusType = MemberParametersEntity.StatusType.Curve;
					break;
				case 6:
					statusType = MemberParametersEntity.StatusType.Fork;
					break;
				case 7:
					statusType = MemberParametersEntity.StatusType.Sinker;
					break;
				// Row 8 and any unexpected index fall to Shoot.
				default:
					statusType = MemberParametersEntity.StatusType.Shoot;
					break;
				}
				if (!updateMember.IsCanLimitBreakWithPoint(statusType))
				{
					SoundManager.Instance.PlaySE("se_click");
					NoPointInfomationPanel.SetActive(true);
					isButtonPressed = false;
					return;
				}
				break;
			// Any displayType other than 0 or 1 is treated as the defense page; index - 1 turns
			// the 1-based row into the 0-based defense slot.
			default:
				//守備能力
				if (!checkCanDefenseAbilityExpExchangeWithPoint (index - 1))
				{
					SoundManager.Instance.PlaySE("se_click");
					NoPointInfomationPanel.SetActive(true);
					isButtonPressed = false;
					return;
				}
				break;
			}

			SoundManager.Instance.PlaySE("se_use_item");

			if (displayType != 2)
			{
				// Each limit-breakable stat owns four consecutive LimitterStatusList flags,
				// starting at 4 × its position in the 13-stat order: Meet 0, Power 4, up to
				// Defense 16, then Speed 20, up to Shoot 48. An index outside the page's range
				// leaves limitterIndex at 0, which is Meet's block.
				int limitterIndex = 0;
				switch (displayType)
				{
				case 0:
					switch (index)
					{
					case 1:
						limitterIndex = 0;
						break;
					case 2:
						limitterIndex = 4;
						break;
					case 3:
						limitterIndex = 8;
						break;
					case 4:
						limitterIndex = 12;
						break;
					case 5:
						limitterIndex = 16;
						break;
					}
					break;
				case 1:
					switch (index)
					{
					case 1:
						limitterIndex = 20;
						break;
					case 2:
						limitterIndex = 24;
						break;
					case 3:
						limitterIndex = 28;
						break;
					case 4:
						limitterIndex = 32;
						break;
					case 5:
						limitterIndex = 36;
						break;
					case 6:
						limitterIndex = 40;
						break;
					case 7:
						limitterIndex = 44;
						break;
					case 8:
						limitterIndex = 48;
						break;
					}
					break;
				}

				// trueCount is the number of leading true flags in the block, counted up to the
				// first false. Example: true, true, false, true gives 2, so the third flag in the
				// block is set next and the Third cost is charged.
				int trueCount = 0;
				for (int i = limitterIndex; i < limitterIndex + 4; i++)
				{
					if (updateMember.LimitterStatusList [i])
					{
						trueCount++;
					}
					else
					{
						break;
					}
				}

				// Costs come from LimitBreakPointList, indexed by the stat's StatusType value,
				// with First to Fourth for the four breaks. At trueCount 4 no case matches, so no
				// flag is set and point stays 0.
				int point = 0;
				switch (displayType)
				{
				case 0:
					switch (index)
					{
					case 1:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [0] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Meet].First;
							break;
						case 1:
							updateMember.LimitterStatusList [1] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Meet].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [2] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Meet].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [3] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Meet].Fourth;
							break;
						}
						break;
					case 2:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [4] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Power].First;
							break;
						case 1:
							updateMember.LimitterStatusList [5] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Power].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [6] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Power].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [7] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Power].Fourth;
							break;
						}
						break;
					case 3:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [8] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Run].First;
							break;
						case 1:
							updateMember.LimitterStatusList [9] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Run].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [10] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Run].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [11] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Run].Fourth;
							break;
						}
						break;
					case 4:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [12] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Throw].First;
							break;
						case 1:
							updateMember.LimitterStatusList [13] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Throw].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [14] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Throw].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [15] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Throw].Fourth;
							break;
						}
						break;
					case 5:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [16] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Defense].First;
							break;
						case 1:
							updateMember.LimitterStatusList [17] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Defense].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [18] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Defense].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [19] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Defense].Fourth;
							break;
						}
						break;
					}
					break;
				case 1:
					switch (index)
					{
					case 1:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [20] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Speed].First;
							break;
						case 1:
							updateMember.LimitterStatusList [21] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Speed].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [22] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Speed].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [23] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Speed].Fourth;
							break;
						}
						break;
					case 2:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [24] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Control].First;
							break;
						case 1:
							updateMember.LimitterStatusList [25] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Control].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [26] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Control].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [27] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Control].Fourth;
							break;
						}
						break;
					case 3:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [28] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Stamina].First;
							break;
						case 1:
							updateMember.LimitterStatusList [29] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Stamina].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [30] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Stamina].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [31] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Stamina].Fourth;
							break;
						}
						break;
					case 4:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [32] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Slider].First;
							break;
						case 1:
							updateMember.LimitterStatusList [33] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Slider].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [34] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Slider].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [35] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Slider].Fourth;
							break;
						}
						break;
					case 5:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [36] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Curve].First;
							break;
						case 1:
							updateMember.LimitterStatusList [37] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Curve].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [38] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Curve].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [39] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Curve].Fourth;
							break;
						}
						break;
					case 6:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [40] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Fork].First;
							break;
						case 1:
							updateMember.LimitterStatusList [41] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Fork].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [42] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Fork].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [43] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Fork].Fourth;
							break;
						}
						break;
					case 7:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [44] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Sinker].First;
							break;
						case 1:
							updateMember.LimitterStatusList [45] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Sinker].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [46] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Sinker].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [47] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Sinker].Fourth;
							break;
						}
						break;
					case 8:
						switch (trueCount)
						{
						case 0:
							updateMember.LimitterStatusList [48] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Shoot].First;
							break;
						case 1:
							updateMember.LimitterStatusList [49] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Shoot].Second;
							break;
						case 2:
							updateMember.LimitterStatusList [50] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Shoot].Third;
							break;
						case 3:
							updateMember.LimitterStatusList [51] = true;
							point = DbData.Instance.LimitBreakPointList[(int)MemberParametersEntity.StatusType.Shoot].Fourth;
							break;
						}
						break;
					}
					break;
				}
				// The affordability test for this deduction is the IsCanLimitBreakWithPoint call
				// made before any change. The seasoning button may then be switched off, never on.
				GameData.Instance.Point -= point;
				if (!checkCanUseSeasoning () || updateMember.Rot == MemberData.MemberRotType.Wow)
				{
					UseSeasoningButtonObj.GetComponent<Button> ().interactable = false;
				}
			}
			else
			{
				//守備能力保存
				int _point = 0;
				// The cost is read from the stat's value before the increment, and the stat rises
				// by exactly one. Example: a stat of 45 is in the under-50 band, so D is charged
				// and the stat becomes 46. A cost of 0 skips the balance check.
				switch (index - 1)
				{
				case 0:
					_point = getDefenceExchangePoint (updateMember.StatusList [13], index - 1);
					if (_point != 0)
					{
						// A shortfall returns before the increment, leaving the stat and the
						// points untouched and skipping the save and redraw.
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList [13]++;
					break;
				case 1:
					_point = getDefenceExchangePoint (updateMember.StatusList [14], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList [14]++;
					break;
				case 2:
					_point = getDefenceExchangePoint (updateMember.StatusList [15], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList [15]++;
					break;
				case 3:
					_point = getDefenceExchangePoint (updateMember.StatusList [16], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList [16]++;
					break;
				case 4:
					_point = getDefenceExchangePoint (updateMember.StatusList [17], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList [17]++;
					break;
				case 5:
					_point = getDefenceExchangePoint (updateMember.StatusList [18], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList[18]++;
					break;
				case 6:
					_point = getDefenceExchangePoint (updateMember.StatusList [19], index - 1);
					if (_point != 0)
					{
						if (GameData.Instance.Point - _point < 0)
						{
							isButtonPressed = false;
							return;
						}
					}
					updateMember.StatusList[19]++;
					break;
				}
				// One deduction for whichever defense slot was raised.
				GameData.Instance.Point -= _point;
			}

			// Shared tail of both branches: save, show the new total in the header, and redraw so
			// the bars and button states follow the new stats and balance.
			GameData.Instance.Save();
			_HeaderController.DisplayPoint();
			setData(displayType);
			isButtonPressed = false;
		}
	}

	public void OnClick_NoPointInfomationPanelOk()
	{
		if (!isButtonPressed)
		{
			isButtonPressed = true;
			SoundManager.Instance.PlaySE("se_cancel");
			NoPointInfomationPanel.SetActive(false);
			isButtonPressed = false;
		}
	}

	/// <summary>
	/// Picks the level-up cost for one defense slot from the stat's band: under 20 F, under 40 E,
	/// under 50 D, under 60 C, under 70 B, under 80 A, under 100 S, and 0 from 100 up. statusType
	/// here is the 0-based defense slot, not a StatusType value. Example: 79.5 is under 80, so it
	/// costs A.
	/// </summary>
	private int getDefenceExchangePoint(double status, int statusType)
	{
		if (status < 20)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].F;
		}
		else if (status < 40)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].E;
		}
		else if (status < 50)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].D;
		}
		else if (status < 60)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].C;
		}
		else if (status < 70)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].B;
		}
		else if (status < 80)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].A;
		}
		else if (status < 100)
		{
			return DbData.Instance.DefenseLevelupPointList [statusType].S;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Enables the row button of each fielder (page 0) or pitcher (page 1) stat whose
	/// IsCanLimitBreak is true. It never disables a button, so setData switches them all off before
	/// calling it; other pages are left alone.
	/// </summary>
	private void checkCanLimitBreak()
	{
		bool isLimitBreak = false;
		switch (displayType)
		{
		case 0:
			for (int i = 0; i < 5; i++)
			{
				switch (i)
				{
				case 0:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Meet);
					break;
				case 1:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Power);
					break;
				case 2:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Run);
					break;
				case 3:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Throw);
					break;
				case 4:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Defense);
					break;
				}
				if (isLimitBreak)
				{
					var cb = FieldList[i].transform.Find ("Button").GetComponent<Button> ();
					cb.interactable = true;
				}
				isLimitBreak = false;
			}
			break;
		case 1:
			for (int i = 0; i < 8; i++)
			{
				switch (i)
				{
				case 0:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Speed);
					break;
				case 1:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Control);
					break;
				case 2:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Stamina);
					break;
				case 3:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Slider);
					break;
				case 4:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Curve);
					break;
				case 5:
					isLimitBreak = updateMember.IsCanLimitBreak (MemberParametersEntity.StatusType.Fork);
					break;
				case 6:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Sinker);
					break;
				case 7:
					isLimitBreak = updateMember.IsCanLimitBreak(MemberParametersEntity.StatusType.Shoot);
					break;
				}
				if (isLimitBreak)
				{
					var cb = FieldList[i].transform.Find ("Button").GetComponent<Button> ();
					cb.interactable = true;
				}
				isLimitBreak = false;
			}
			break;
		}
	}

	/// <summary>
	/// True only when the slot's StatusList entry, 13 + index, is under 100 and Point covers its
	/// current cost, equality included. Example: Point 30 against a cost of 30 passes, and a cost
	/// of 31 fails. An index outside 0 to 6 gives false.
	/// </summary>
	private bool checkCanDefenseAbilityExpExchangeWithPoint(int index)
	{
		switch (index)
		{
		case 0:
			if (updateMember.StatusList[13] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [13], index))
				{
					return true;
				}
			}
			break;
		case 1:
			if (updateMember.StatusList[14] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [14], index))
				{
					return true;
				}
			}
			break;
		case 2:
			if (updateMember.StatusList[15] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [15], index))
				{
					return true;
				}
			}
			break;
		case 3:
			if (updateMember.StatusList[16] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [16], index))
				{
					return true;
				}
			}
			break;
		case 4:
			if (updateMember.StatusList[17] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [17], index))
				{
					return true;
				}
			}
			break;
		case 5:
			if (updateMember.StatusList[18] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [18], index))
				{
					return true;
				}
			}
			break;
		case 6:
			if (updateMember.StatusList[19] < 100)
			{
				if (0 <= GameData.Instance.Point - getDefenceExchangePoint (updateMember.StatusList [19], index))
				{
					return true;
				}
			}
			break;
		default:
			return false;
		}

		return false;
	}

	/// <summary>
	/// The same under-100 test without the point check. setData uses it to enable defense buttons,
	/// so a button can be enabled even when its click will be refused for points.
	/// </summary>
	private bool checkCanDefenseAbilityExpExchange(int index)
	{
		switch (index)
		{
		case 0:
			if (updateMember.StatusList[13] < 100)
			{
					return true;
			}
			break;
		case 1:
			if (updateMember.StatusList[14] < 100)
			{
					return true;
			}
			break;
		case 2:
			if (updateMember.StatusList[15] < 100) 
			{
					return true;
			}
			break;
		case 3:
			if (updateMember.StatusList[16] < 100)
			{
					return true;
			}
			break;
		case 4:
			if (updateMember.StatusList[17] < 100)
			{
					return true;
			}
			break;
		case 5:
			if (updateMember.StatusList[18] < 100)
			{
					return true;
			}
			break;
		case 6:
			if (updateMember.StatusList[19] < 100)
			{
					return true;
			}
			break;
		default:
			return false;
		}

		return false;
	}

	/// <summary>
	/// Sets every row button of the fielder (5) or pitcher (8) page to flg. On the defense page
	/// maxCnt stays 0 and nothing changes. checkRotStatus calls it with false at the Wow state.
	/// </summary>
	private void setInteractable(bool flg)
	{
		int maxCnt = 0;
		switch (displayType)
		{
		case 0:
			maxCnt = 5;
			break;
		case 1:
			maxCnt = 8;
			break;
		}
		for (int count = 0; count < maxCnt; count++)
		{
			var cb = FieldList[count].transform.Find ("Button").GetComponent<Button> ();
			cb.interactable = flg;
		}
	}

	/// <summary>
	/// Prices one preservative use from the larger of the fielder and pitcher totals as returned by
	/// FloorToDouble with 0. The cost is 50 below 50, 75 below 60, 100 below 70, 150 below 80, 200
	/// below 90, and 300 from 90 up. Example: totals of 72 and 55 use 72, so the cost is 150.
	/// </summary>
	private int getPreservativePoint()
	{
		var fPower = GameDataCalculate.FloorToDouble (GameDataCalculate.getFielderTotalPower (updateMember), 0);
		var pPower = GameDataCalculate.FloorToDouble (GameDataCalculate.getPitcherTotalPower (updateMember), 0);
		var power = 0d;
		if (pPower < fPower)
		{
			power = fPower;
		}
		else
		{
			power = pPower;
		}
		if (power < 20)
		{
			return 50;
		}
		else if (power < 40)
		{
			return 50;
		}
		else if (power < 50)
		{
			return 50;
		}
		else if (power < 60)
		{
			return 75;
		}
		else if (power < 70)
		{
			return 100;
		}
		else if (power < 80)
		{
			return 150;
		}
		else if (power < 90)
		{
			return 200;
		}
		else
		{
			return 300;
		}
	}
}
