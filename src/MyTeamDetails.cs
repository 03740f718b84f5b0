/*
 * Shows one member of the player's team: portrait, rarity, name, throwing arm, up to three skill
 * icons, description, fielder and pitcher total power, and a switchable list of ability bars. The
 * static TargetMemberPosition picks the member as a list kind (0 fielders, 1 pitchers, 2 and 3 the
 * two sub lists) plus a 1-based position, and it must hold two entries before Start runs. The
 * previous and next buttons move that position across the four GameData lists. They then call
 * setUpdateMember for the member's fixed data and setData for the power values and the bar view
 * chosen by displayType.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class MyTeamDetails : MonoBehaviour {

	/// <summary>
	/// Element 0 is the list kind (0 to 3) and element 1 the 1-based position in that list; it is
	/// static, so the selection comes in from outside, and the navigation buttons update it in
	/// place.
	/// </summary>
	public static List<int> TargetMemberPosition;
	public Image MemberImage;
	public Image MemberRareImage;
	public Text MemberName;
	public Text DominantArm;
	public GameObject Abilitys;
	public List<GameObject> FieldList;
	public Image FielderPowerImage;
	public Image PitcherPowerImage;
	public Text FielderPowerAbilityValueText;
	public Text PitcherPowerAbilityValueText;
	public Text MemberDetail;
	public Image Skill1Image;
	public Image Skill2Image;
	public Image Skill3Image;

	public List<MemberData> AllMemberList;

	/// <summary>
	/// Member currently shown; its StatusList feeds the bars and its power totals feed the power
	/// images.
	/// </summary>
	private MemberData targetMember;
	private MemberParametersEntity originalMember;

	/// <summary>
	/// Bar view, 0, 1 or 2; OnClick_DisplayStatusChangeButton cycles it, and it is kept when moving
	/// between members.
	/// </summary>
	private int displayType;

	/// <summary>
	/// Local position of the first bar cover, captured once and used as the origin for every bar.
	/// </summary>
	private Vector3 currentBarPosition;
	private float currentBarSize;
	/// <summary>
	/// Set once currentBarPosition is captured; without it each call would read an already moved
	/// bar and the origin would drift further each time.
	/// </summary>
	private bool setDefaltBarPositionFlg;
	private bool isButtonPressed;

	public TeamPowerController _TeamPowerController;

	/// <summary>
	/// Member data must load before setData, since setData reads targetMember; the first view is
	/// type 0.
	/// </summary>
	void Start() {

		setUpdateMember();
		setData(0);
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
	}
	
	void setUpdateMember() {

		List<MemberData> target = new List<MemberData>();
		
		switch (TargetMemberPosition[0]) {
			case 0:
				target = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
				break;
			case 1:
				target = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
				break;
			case 2:
				target = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
				break;
			case 3:
				target = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
				break;
			default:
				break;
		}
		// TargetMemberPosition[1] is 1-based, so position 3 reads target[2]; a kind outside 0 to 3
		// leaves target as the new empty list.
		targetMember = target[TargetMemberPosition[1] - 1];
		originalMember = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(targetMember.SerialId);
		MemberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(originalMember.MemberId).PicturePath);
		MemberRareImage.sprite = Resources.Load<Sprite>(originalMember.GetRareImagePath());
		MemberName.text = SingletonMonoBehaviour<DbData>.Instance.getMember(originalMember.MemberId).Name;
		// The member's DominantArm value is 1-based, hence the - 1 when indexing DominantArmList.
		DominantArm.text = SingletonMonoBehaviour<DbData>.Instance.DominantArmList[SingletonMonoBehaviour<DbData>.Instance.getMember(originalMember.MemberId).DominantArm - 1].DominantArm;

		List<MemberSkillEntity> setList = SingletonMonoBehaviour<DbData>.Instance.getMemberSkills(originalMember.MemberId);
		int setCount = 0;
		// Fills the three skill slots in list order; skills past the third are ignored.
		foreach (var skill in setList) {
			switch (setCount) {
				case 0:
					if (!Skill1Image.gameObject.activeInHierarchy) {
						Skill1Image.gameObject.SetActive(true);
					}
					Skill1Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + skill.SkillId);
					break;
				case 1:
					if (!Skill2Image.gameObject.activeInHierarchy) {
						Skill2Image.gameObject.SetActive(true);
					}
					Skill2Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + skill.SkillId);
					break;
				case 2:
					if (!Skill3Image.gameObject.activeInHierarchy) {
						Skill3Image.gameObject.SetActive(true);
					}
					Skill3Image.sprite = Resources.Load<Sprite>("Sprites/Common/Skill/icon_skill_" + skill.SkillId);
					break;
				default:
					break;
			}
			setCount++;
		}

		// Hides the unused slots starting at setCount: with one skill, slots 2 and 3 are hidden,
		// so icons from the previously shown member do not stay on screen.
		for (int i = setCount; i < 3; i++) {
			switch (i) {
				case 0:
					if (Skill1Image.gameObject.activeInHierarchy) {
						Skill1Image.gameObject.SetActive(false);
					}
					break;
				case 1:
					if (Skill2Image.gameObject.activeInHierarchy) {
						Skill2Image.gameObject.SetActive(false);
					}
					break;
				case 2:
					if (Skill3Image.gameObject.activeInHierarchy) {
						Skill3Image.gameObject.SetActive(false);
					}
					break;
			}
		}

		MemberDetail.text = SingletonMonoBehaviour<DbData>.Instance.getMember(originalMember.MemberId).Personality;
	}

	public void OnClick_DisplayStatusChangeButton() {

		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
		
		// Cycles the view 0 to 1 to 2 and back to 0; any other value also restarts at 0.
		switch (displayType) {
			case 0:
				displayType = 1;
				break;
			case 1:
				displayType = 2;
				break;
			default:
				displayType = 0;
				break;
		}
		
		setData(displayType);
		isButtonPressed = false;
	}
	
	public void OnClick_PreviousMemberButton() {

		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

		// Steps back one position. From position 1 it jumps to the last member of the nearest
		// non-empty list going backwards through the cycle fielders, pitchers, sub 1, sub 2, so
		// with 9 fielders, pitcher 1 goes to fielder 9.
		switch (TargetMemberPosition[0]) {
			//フィールダー
			case 0:
				// TargetMemberPosition[1] - 1 < 1 holds exactly when the current position is 1 or
				// lower.
				if (TargetMemberPosition[1] - 1 < 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
					} else {
						TargetMemberPosition[1] -= 1;
					}
				} else {
					TargetMemberPosition[1] -= 1;
				}
				break;
			//ピッチャー
			case 1:
				if (TargetMemberPosition[1] - 1 < 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
					} else {
						TargetMemberPosition[1] -= 1;
					}
				} else {
					TargetMemberPosition[1] -= 1;
				}
				break;
			//サブメンバー１
			case 2:
				if (TargetMemberPosition[1] - 1 < 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count;
					} else {
						TargetMemberPosition[1] -= 1;
					}
				} else {
					TargetMemberPosition[1] -= 1;
				}
				break;
			//サブメンバー２
			case 3:
				if (TargetMemberPosition[1] - 1 < 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count;
					} else {
						TargetMemberPosition[1] -= 1;
					}
				} else {
					TargetMemberPosition[1] -= 1;
				}
				break;
		}
		
		// Reloads the fixed member data first, then redraws the bars in the current view.
		setUpdateMember();
		setData(displayType);
		isButtonPressed = false;
	}
	
	public void OnClick_NextMemberButton() {

		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);


		// Steps forward one position. Past the end of a list it moves to position 1 of the nearest
		// non-empty list going forwards through fielders, pitchers, sub 1, sub 2, so with 9
		// fielders, fielder 9 goes to pitcher 1 if pitchers exist, otherwise to sub 1, then sub 2.
		switch (TargetMemberPosition[0]) {
			//フィールダー
			case 0:
				if (SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count < TargetMemberPosition[1] + 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = 1;
					} else {
						TargetMemberPosition[1] += 1;
					}
				} else {
					TargetMemberPosition[1] += 1;
				}
				break;
			//ピッチャー
			case 1:
				if (SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count < TargetMemberPosition[1] + 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = 1;
					} else {
						TargetMemberPosition[1] += 1;
					}
				} else {
					TargetMemberPosition[1] += 1;
				}
				break;
			//サブメンバー１
			case 2:
				if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count < TargetMemberPosition[1] + 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
						TargetMemberPosition[0] = 3;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = 1;
					} else {
						TargetMemberPosition[1] += 1;
					}
				} else {
					TargetMemberPosition[1] += 1;
				}
				break;
			//サブメンバー２
			case 3:
				if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count < TargetMemberPosition[1] + 1) {
					if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList.Count) {
						TargetMemberPosition[0] = 0;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count) {
						TargetMemberPosition[0] = 1;
						TargetMemberPosition[1] = 1;
					} else if (0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count) {
						TargetMemberPosition[0] = 2;
						TargetMemberPosition[1] = 1;
					} else {
						TargetMemberPosition[1] += 1;
					}
				} else {
					TargetMemberPosition[1] += 1;
				}
				break;
		}
		
		setUpdateMember();
		setData(displayType);
		isButtonPressed = false;
	}

	/// <summary>
	/// Reactivates every row, so a view showing more rows than the last one (8 pitcher rows after 5
	/// overall rows) starts with all rows visible.
	/// </summary>
	void resetButtons() {

		foreach(var bar in FieldList) {
			if (!bar.activeInHierarchy) {
				bar.SetActive(true);
			}
		}
	}

	void setData(int type) {

		//打守パワーのセット
		{
			double abilityValue;
			// Both totals are floored before display, so 123.9 shows as 123 and also drives the
			// image as 123.
			for (int i = 0; i < 2; i++) {
				switch (i) {
					//守備パワー
					case 0:
						abilityValue = Math.Floor(GameDataCalculate.getFielderTotalPower(targetMember));
						FielderPowerAbilityValueText.text = GameDataDisplay.ValueToColorValue(
							GameDataDisplay.DisplayValueType.TotalPower,
							abilityValue
						);
						_TeamPowerController.SetTotalPowerImage(
							FielderPowerImage,
							abilityValue,
							1
						);
						break;
					//投手パワー
					case 1:
						abilityValue = Math.Floor(GameDataCalculate.getPitcherTotalPower(targetMember));
						PitcherPowerAbilityValueText.text = GameDataDisplay.ValueToColorValue(
							GameDataDisplay.DisplayValueType.TotalPower,
							abilityValue
						);
						_TeamPowerController.SetTotalPowerImage(
							PitcherPowerImage,
							abilityValue,
							1
						);
						break;
					default:
						break;
				}
			}
		}

		//狀態区分で処理を分ける
		int roopMax = 0;
		// Every row is made active first; views 0 and 2 then hide the rows past their own count.
		resetButtons();
		switch (type) {
			//打守全体
			case 0:
				// Overall view: 5 rows from StatusList 0 to 4, buttons disabled with the S7_btn_4
				// sprite, and rows from index 5 on hidden.
				roopMax = 5;
				//ボタンを押せないようにする。
				for (int i = 0; i < roopMax; i++) {
					var button = FieldList[i].transform.Find("Button").gameObject;
					button.GetComponent<Button>().interactable = false;
					button.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_4");
				}
				for (int i = roopMax; i < FieldList.Count; i++) {
					if (FieldList[i].activeInHierarchy) {
						FieldList[i].SetActive(false);
					}
				}
				break;
			//投手
			case 1:
				// Pitcher view: 8 rows from StatusList 5 to 12; nothing is hidden after
				// resetButtons, so every FieldList row stays visible.
				roopMax = 8;
				//ボタンを押せないようにする。
				for (int i = 0; i < roopMax; i++) {
					var button = FieldList[i].transform.Find("Button").gameObject;
					button.GetComponent<Button>().interactable = false;
					button.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_4");
				}
				break;
			//守備
			case 2:
				// Defence view: 7 rows from StatusList 13 to 19; only the button sprite is changed
				// here, to S7_btn_3.
				roopMax = 7;
				for (int i = 0; i < roopMax; i++) {
					var button = FieldList[i].transform.Find("Button").gameObject;
					button.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/S7/S7_btn_3");
				}
				for (int i = roopMax; i < FieldList.Count; i++) {
					if (FieldList[i].activeInHierarchy) {
						FieldList[i].SetActive(false);
					}
				}
				break;
			default:
				break;
		}

		for (int i = 0; i < roopMax; i++) {
			var bar = FieldList[i].transform.Find("Bar/Cover").GetComponent<Image>();
			var abilityText = FieldList[i].transform.Find("AbilityName").GetComponent<Text>();
			var gradeText = FieldList[i].transform.Find("Sg").GetComponent<Text>();
			var gradeValueText = FieldList[i].transform.Find("Value").GetComponent<Text>();
			
			//ステータスバーの初期位置設定
			if (!setDefaltBarPositionFlg) {
				currentBarPosition = bar.rectTransform.localPosition;
				setDefaltBarPositionFlg = true;
			}
			//ステータスバーのサイズ設定
			currentBarSize = bar.GetComponent<RectTransform>().rect.width;

			//数値セット
			double abilityValue = 0;
			switch (type) {
				//打守全体
				case 0:
					abilityValue = targetMember.StatusList[i];
					abilityText.text = ConstValue.FielderAbilityNames[i];
					gradeText.text = GameDataDisplay.ValueToSg(Math.Floor(targetMember.StatusList[i]));
					gradeValueText.text = GameDataDisplay.ValueToColorValue(
						GameDataDisplay.DisplayValueType.Usually,
						Math.Floor(abilityValue)
					);
					break;
				//投手
				case 1:
					// Pitcher rows start at StatusList index 5; row 0 is speed, which is graded
					// through SpeedToSgValue and shown in the speed format.
					abilityValue = targetMember.StatusList[5 + i];
					abilityText.text = ConstValue.PitcherAbilityNames[i];
					//球速の場合
					if (i == 0) {
						gradeText.text = GameDataDisplay.ValueToSg(
							Math.Floor(GameDataDisplay.SpeedToSgValue(abilityValue))
						);
						gradeValueText.text = GameDataDisplay.ValueToColorValue(
							GameDataDisplay.DisplayValueType.Speed,
							Math.Floor(abilityValue)
						);
					} else {
						gradeText.text = GameDataDisplay.ValueToSg(Math.Floor(abilityValue));
						gradeValueText.text = GameDataDisplay.ValueToColorValue(
							GameDataDisplay.DisplayValueType.Usually,
							Math.Floor(abilityValue)
						);
					}
					//苦肉の策　球速フォーマットだとバーの数値が高くなりすぎてしまうのでここで引いてやる
					if (i == 0) {
						// With a speed of 150 the bar uses 80, placing it at 80 percent of the
						// cover width.
						abilityValue -= 70;
					}
					break;
				//守備
				case 2:
					// Defence rows start at StatusList index 13.
					abilityValue = targetMember.StatusList[13 + i];
					abilityText.text = ConstValue.DefenceAbilityNames[i];
					gradeText.text = GameDataDisplay.ValueToSg(Math.Floor(abilityValue));
					gradeValueText.text = GameDataDisplay.ValueToColorValue(
						GameDataDisplay.DisplayValueType.Usually, 
						Math.Floor(abilityValue)
					);
					break;
				default:
					break;
			}

			// The offset from the captured origin is width times value / 100: with width 200 and
			// value 45 the cover sits 90 to the right, and y and z are set to 0.
			bar.transform.localPosition = new Vector3(currentBarPosition.x + (currentBarSize * ((float)abilityValue / 100)), 0, 0);
		}
	}

	public void OnClick_BackButton() {
		
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		
		// The flag stays set, so further taps during the scene change are ignored.
		SceneUtil.SceneChange("S20_MyTeam");
	}
}
