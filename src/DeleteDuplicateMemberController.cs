/*
 * Lets the player choose which of two entries with the same member id to keep: row 1 shows the one
 * already in a team list and row 2 the incoming one. Start wires the two row buttons, builds nine
 * stat cells per row and fills both rows. setMemberData takes the pair from the my-team lists when
 * GameData.PreviousDuplicateMemberScene is the my-team scene, and from the draft list otherwise.
 * Two buttons cycle the stat category and the value or string format, redrawing cells and headers.
 * Choosing a row opens a confirmation; confirming row 2 writes the incoming player into the held
 * player's slot. The result panel then returns to the my-team scene or the school entry scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeleteDuplicateMemberController : MonoBehaviour 
{
	public GameObject MemberObjectPrefab;
	public RectTransform MemberObjectParent;
	public GameObject DataPrefab;
	/// <summary>
	/// Needs at least two rows, with row 0 for the held player and row 1 for the incoming one; each
	/// row is searched by path for a Button, a DataField container, a SelectFrame image and the
	/// image and text children used in setMemberData.
	/// </summary>
	public List<GameObject> MemberGameObjectList;
	/// <summary>
	/// Header images for the stat columns; changeAbilityImage indexes up to 9 of them.
	/// </summary>
	public List<Image> AbilityImageList;
	public GameObject ConfirmPanel;
	public GameObject ResultPanel;

	//格納
	private List<List<GameObject>> dataGameObjectList;
	/// <summary>
	/// dataGameObjectList is indexed by row and then by cell 0 to 8; displayMemberList holds the
	/// held player at 0 and the incoming one at 1, in the same row order as MemberGameObjectList.
	/// </summary>
	private List<MemberData> displayMemberList;
	//選択選手
	private int? selectedRowIndex;

	//表示パターン
	private MemberFieldController.DisplayPattern displayPattern;

	//表示タイプ
	private MemberFieldController.DisplayType displayType;

	//入替え用
	private List<MemberData> changeList;
	private int changeIndex;
	//選択インデックス
	private int selectIndex;
	//インスタンス内に存在する選手データ
	private int myTeamMemberListIndex;
	/// <summary>
	/// Written by setMyTeamMemberData: the list number (0 fielders, 1 pitchers, 2 and 3 sub lists,
	/// 4 reward list) and the position in that list of the held duplicate; registMyTeamMember
	/// reuses both.
	/// </summary>
	private int myteamMemberIndex;

	/// <summary>
	/// Re-entry guard for the click handlers; OnClick_ResultPanelOk leaves it set because it
	/// changes scene.
	/// </summary>
	private bool isButtonPressed;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		//初期化
		displayPattern = MemberFieldController.DisplayPattern.Sg;
		displayType = MemberFieldController.DisplayType.Fielder;

		//表示物インスタンス
		instantiateMemberGameObjects();
		instantiateDataGameObjects();

		// Must run after instantiateDataGameObjects, because setStatus writes into the cells that
		// method creates.
		setMemberData();
	}

	/// <summary>
	/// Scans fielders, pitchers, both sub lists and the reward list in that order, comparing each
	/// entry's member id, looked up by serial id, with rewardMember's. It stops at the first match.
	/// If nothing matches, both index fields keep their previous values, which are 0 on a fresh
	/// instance.
	/// </summary>
	private void setMyTeamMemberData(MemberEntity rewardMember)
	{
		// Set on a match so the outer loop also stops; the inner break alone would move on to the
		// next list.
		var flg = false;

		//野手/投手/控え1/控え2/報酬の順番で重複メンバーを探す
		for (var i = 0; i < 5; i++)
		{
			//リスト取得
			List<MemberData> workList = new List<MemberData>();
			switch (i)
			{
				case 0:
					workList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;

				case 1:
					workList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;

				case 2:
					workList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;

				case 3:
					workList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;

				case 4:
					workList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
					break;

				default:
					break;
			}

			//BOXに所属がなければ離脱
			if (0 >= workList.Count) continue;

			// Counts positions within the current list so the match's index can be stored.
			var index = 0;
			foreach (var myTeamMember in workList)
			{
				var myTeamMemberEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(myTeamMember.SerialId);
				//選手idが一致すれば、重複選手idが取れたとする
				if (myTeamMemberEntity.MemberId == rewardMember.MemberId)
				{
					// E.g. a match at the third entry of the pitcher list stores 1 and 2.
					myTeamMemberListIndex = i;
					myteamMemberIndex = index;
					flg = true;
					break;
				}

				index++;
			}

			if (flg) break;
		}
	}

	/// <summary>
	/// 選手GO 作成
	/// </summary>
	private void instantiateMemberGameObjects()
	{
		for (var i = 0; i < 2; i++)
		{
			var index = i + 1;
			// The copy into a per-iteration local is needed because the lambda would otherwise
			// capture the shared loop variable; this way row 0 calls OnClick_Member(1) and row 1
			// calls OnClick_Member(2).
			MemberGameObjectList[i].GetComponent<Button>().onClick.AddListener(() =>{OnClick_Member(index);});
		}
	}

	/// <summary>
	/// データGO作成
	/// </summary>
	private void instantiateDataGameObjects()
	{
		// Nine cells per row is the most any category shows, since pitchers use 9.
		dataGameObjectList = new List<List<GameObject>>();

		for (var i = 0; i < 2; i++)
		{
			List<GameObject> workList = new List<GameObject>();

			for (var j = 0; j < 9; j++)
			{
				var objectGO = Instantiate(DataPrefab);
				// SetParent keeps world transform by default, so the local scale is reset to 1
				// right after to undo any scaling picked up from the parent.
				objectGO.transform.SetParent(MemberGameObjectList[i].transform.Find("DataField"));
				objectGO.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

				// Cells are named "1" to "9" after their 1-based column.
				objectGO.name = (j + 1).ToString();

				workList.Add(objectGO);
			}

			dataGameObjectList.Add(workList);
		}
	}

	/// <summary>
	/// Ses the member data.
	/// </summary>
	private void setMemberData()
	{
		displayMemberList = new List<MemberData>();

		//表示選手をリストに格納
		if (SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene == (int)ScenesId.S20_MyTeam)
		{
			//マイチーム選手編集から遷移
			//マイチーム内に存在する重複選手をセット
			setMyTeamMemberData(SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList[0].SerialId));
			//重複選手が存在するリストを探索
			List<MemberData> myTeamMemberList;
			// Same numbering as setMyTeamMemberData, with every value other than 0 to 3 falling
			// through to the reward list.
			switch (myTeamMemberListIndex)
			{
				case 0:
					myTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;

				case 1:
					myTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;

				case 2:
					myTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;

				case 3:
					myTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;

				default:
					myTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
					break;
			}

			//重複選手が存在するリストの選手をリストに格納
			displayMemberList.Add(myTeamMemberList[myteamMemberIndex]);
			// The order matters: OnClick_ConfirmPanelYes treats selectIndex 1 as the first entry
			// here and any other value as the second.
			displayMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList[0]);
		}
		else
		{
			//ドラフト指名から遷移
			//ドラフト指名リストの選手をリストに格納
			displayMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex]);
			// Draft flow: the team entry at DraftMyTeamMemberIndex is paired with the newly
			// drafted DraftMember.
			displayMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.DraftMember);
		}

		//表示
		for (var i = 0; i < displayMemberList.Count; i++)
		{
			// Only rows with a member are activated, which is both rows here.
			var memberGO = MemberGameObjectList[i];

			//GOが非アクティブになっていればアクティブにする
			if (!memberGO.activeInHierarchy)
			{
				memberGO.SetActive(true);
			}

			//メンバーデータ取得
			var myTeamData = displayMemberList[i];

			//メンバーパラメータテーブルデータ取得
			var memberParameters = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(myTeamData.SerialId);
			
			// Shows the row number (1 or 2) in the batting order slot, and the rotation and
			// position images are hidden.
			memberGO.transform.Find("BattingOrder").GetComponent<Text>().text = (i + 1).ToString();
			memberGO.transform.Find("Images/Rot").GetComponent<Image>().enabled = false;
			memberGO.transform.Find("Images/Member").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).PicturePath);
			memberGO.transform.Find("Images/Rare").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Rare/icon_rare_" + memberParameters.GetRareName());
			memberGO.transform.Find("Detail/Name").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).Name;
			
			memberGO.transform.Find("Detail/Position").GetComponent<Image>().enabled = false;
			// DominantArm is 1-based while the list is 0-based, so a value of 1 reads element 0.
			memberGO.transform.Find("Detail/DominantArm").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.DominantArmList[SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).DominantArm - 1].DominantArm;
		}

		//能力表示
		displayStatus();
	}

	/// <summary>
	/// Ses the status.
	/// </summary>
	private void displayStatus()
	{
		// Fills each row's cells for the current category and format, then updates the header
		// images to match.
		var index = 0;

		foreach(var member in displayMemberList)
		{
			//表示
			setStatus(displayType, displayPattern, member, index);

			index++;
		}

		changeAbilityImage(displayType);
	}

	/// <summary>
	/// Changes the image of the ability.
	/// </summary>
	/// <param name="displayType">Display type.</param>
	private void changeAbilityImage(MemberFieldController.DisplayType displayType)
	{
		// Header counts match setStatus: Fielder 6, Pitcher 9, BattingOrder 3, Defense 7, and the
		// rest are disabled. Sprites are named by category and 1-based column, so Defense column
		// index 2 loads "defense_ability_3".
		switch(displayType)
		{
			case MemberFieldController.DisplayType.Fielder:
				for (var i = 0; i < 9; i++)
				{
					//野手
					if (i < 6)
					{
						AbilityImageList[i].enabled = true;
						if (i == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
						{
							// Column 1 is widened to match the width setStatus gives the data cell
							// beneath it, keeping headers aligned.
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
						AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/fielder_ability_" + (i + 1).ToString());
					}
					else
					{
						AbilityImageList[i].enabled = false;
					}
				}
			break;

			case MemberFieldController.DisplayType.Pitcher:
				for (var i = 0; i < 9; i++)
				{
					//投手
					AbilityImageList[i].enabled = true;
					if (i == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
					{
						// Pitchers get 50 in value format and 40 in string format, the same widths
						// setStatus uses for their cells.
						AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 50;
					}
					else if (i == 1 && displayPattern == MemberFieldController.DisplayPattern.Sg)
					{
						AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
					}
					AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/pitcher_ability_" + (i + 1).ToString());
				}
			break;

			case MemberFieldController.DisplayType.BattingOrder:
				for (var i = 0; i < 9; i++)
				{
					//打順
					if (i < 3)
					{
						AbilityImageList[i].enabled = true;
						if (i == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
						{
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
						AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/batting_order_ability_" + (i + 1).ToString());
					}
					else
					{
						AbilityImageList[i].enabled = false;
					}
				}
			break;

			case MemberFieldController.DisplayType.Defense:
				for (var i = 0; i < 9; i++)
				{
					//守備
					if (i < 7)
					{
						AbilityImageList[i].enabled = true;
						if (i == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
						{
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
						AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/defense_ability_" + (i + 1).ToString());
					}
					else
					{
						AbilityImageList[i].enabled = false;
					}
				}
			break;
		}
	}

	/// <summary>
	/// Sets the status.
	/// </summary>
	/// <param name="displayType">Display type.</param>
	/// <param name="displayPattern">Display pattern.</param>
	/// <param name="member">Member.</param>
	/// <param name="index">Index.</param>
	private void setStatus(MemberFieldController.DisplayType displayType, MemberFieldController.DisplayPattern displayPattern, MemberData member, int index)
	{
		// Cells shown per row for the category; BattingOrder falls to the default of 3.
		var displayNumber = 0;

		//表示個数を判別
		switch (displayType)
		{
			//野手
			case MemberFieldController.DisplayType.Fielder:
				displayNumber = 6;
			break;

			//投手
			case MemberFieldController.DisplayType.Pitcher:
				displayNumber = 9;
			break;

			//守備
			case MemberFieldController.DisplayType.Defense:
				displayNumber = 7;
			break;

			//打順
			default:
				displayNumber = 3;
			break;
		}

		//表示
		//値表示の場合
		for(var j = 0; j < displayNumber; j++)
		{
			// Only column 1 has its width set: 50 for pitcher values and 40 for everything else,
			// in line with the header widths in changeAbilityImage.
			if (displayPattern == MemberFieldController.DisplayPattern.Value)
			{
				if (j == 1)
				{
					if (displayType == MemberFieldController.DisplayType.Pitcher)
					{
						dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 50;
					}
					else
					{
						dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 40;
					}
				}

				// Value format reads the number with getStatusValue, while the other branch uses
				// getStatusString; both look the member up as MainTeam.
				dataGameObjectList[index][j].GetComponent<Text>().text = MemberFieldController.getStatusValue(displayType, j, member, MemberFieldController.TeamType.MainTeam);
			}
			//呼び値表示の場合
			else
			{
				if (j == 1)
				{
					dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 40;
				}

				dataGameObjectList[index][j].GetComponent<Text>().text = MemberFieldController.getStatusString(displayType, j, member, MemberFieldController.TeamType.MainTeam);
			}
		}

		// Clears cells past the count, so that switching from Pitcher (9) to Fielder (6) blanks
		// cells 6 to 8 instead of leaving old text.
		for (var j = displayNumber; j < 9; j++)
		{
			dataGameObjectList[index][j].GetComponent<Text>().text = string.Empty;
		}
	}

	/// <summary>
	/// 表示変更ボタン押下処理
	/// </summary>
	public void OnClick_DisplayChangeButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;
		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//列変更
		switch(displayPattern)
		{
			case MemberFieldController.DisplayPattern.Value:
				displayPattern = MemberFieldController.DisplayPattern.Sg;
			break;

			default:
				displayPattern = MemberFieldController.DisplayPattern.Value;
			break;
		}

		displayStatus();
		isButtonPressed = false;
	}

	/// <summary>
	/// 表示変更ボタン押下処理
	/// </summary>
	public void OnClick_DisplayStatusChangeButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//能力表示変更
		switch(displayType)
		{
			//野手
			case MemberFieldController.DisplayType.Fielder:
				displayType = MemberFieldController.DisplayType.Pitcher;
			break;

			//投手
			case MemberFieldController.DisplayType.Pitcher:
				displayType = MemberFieldController.DisplayType.Defense;
			break;

			//守備
			case MemberFieldController.DisplayType.Defense:
				displayType = MemberFieldController.DisplayType.BattingOrder;
			break;

			//打順
			default:
				displayType = MemberFieldController.DisplayType.Fielder;
			break;
		}

		displayStatus();
		changeAbilityImage(displayType);
		isButtonPressed = false;
	}

	/// <summary>
	/// Ons the click_ member.
	/// </summary>
	/// <param name="index">Index.</param>
	public void OnClick_Member(int index)
	{
		// index is 1-based (1 = held player, 2 = incoming), as wired in
		// instantiateMemberGameObjects.
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//全選手の選択解除
		deselectMember();

		//選手選択
		setSelectMember(index);

		//選択インデックス
		selectIndex = index;

		//確認パネル表示
		ConfirmPanel.SetActive(true);
		isButtonPressed = false;
	}

	//確認パネルOKボタン押下処理
	public void OnClick_ConfirmPanelYes()
	{
		// selectIndex other than 1 means the incoming player was picked and is written into the
		// team. Picking 1 keeps the held player: in the my-team flow the pending duplicate is
		// dropped and saved, and in the draft flow nothing is stored.
		if (isButtonPressed) return;
		isButtonPressed = true;
		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//登録処理
		if (selectIndex != 1)
		{
			//新たに獲得した選手を選択した場合
			registMyTeamMember(selectIndex);
		}
		else if (SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene == (int)ScenesId.S20_MyTeam)
		{
			//既存の選手を選択し、前シーンがマイチーム選手編集の場合
			//重複選手リストから刈り取る選手（0番目）を削除
			SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.RemoveAt(0);
			//セーブ
			SingletonMonoBehaviour<GameData>.Instance.Save();
		}

		// The result panel opens whichever choice was made; its OK button leaves the scene.
		ConfirmPanel.SetActive(false);
		ResultPanel.SetActive(true);

		isButtonPressed = false;
	}

	//確認パネルNOボタン押下処理
	public void OnClick_ConfirmPanelNo()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

		ConfirmPanel.SetActive(false);

		isButtonPressed = false;
	}

	//リザルトパネルOKボタン押下処理
	public void OnClick_ResultPanelOk()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		//SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

		//シーン遷移
		if (SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene == (int)ScenesId.S20_MyTeam)
		{
			// The guard is not cleared in either branch, because both change scene.
			SceneUtil.SceneChange("S20_MyTeam");
		}
		else
		{
			SceneUtil.SceneChange("S29_SchoolEntry", string.Empty);
		}
	}

	//選択選手をマイチームに登録
	private void registMyTeamMember(int index)
	{
		//登録リスト選択
		if (SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene == (int)ScenesId.S20_MyTeam)
		{
			//リスト取得
			//重複選手が存在するリストを探索
			List<MemberData> registMyTeamMemberList;
			// Relies on the indexes that setMyTeamMemberData wrote during Start.
			switch (myTeamMemberListIndex)
			{
				case 0:
					registMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;

				case 1:
					registMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;

				case 2:
					registMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;

				case 3:
					registMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;

				default:
					registMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
					break;
			}

			//重複選手が存在する位置にあるリストの選手をリストに格納
			var position = registMyTeamMemberList[myteamMemberIndex].Position;
			// The duplicate is removed from DuplicateMemberList only after it has been placed and
			// registered with InsertMyTeamMember.
			registMyTeamMemberList[myteamMemberIndex] = SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList[0];
			registMyTeamMemberList[myteamMemberIndex].Position = position;

			//対象選手マイチーム内所属フラグ更新
			SingletonMonoBehaviour<DbData>.Instance.InsertMyTeamMember(SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList[0]);

			//重複選手リストから刈り取る選手（0番目）を削除
			SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.RemoveAt(0);
		}
		else
		{
			//ドラフト指名から遷移
			//ドラフト指名リスト選手のポジションを取る
			var position = SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex].Position;
			//ドラフト指名リストの選手をリストに格納
			SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex] = SingletonMonoBehaviour<GameData>.Instance.DraftMember;
			// Same position carry-over as the my-team flow, applied to the draft slot at
			// DraftMyTeamMemberIndex.
			SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex].Position = position;

			//対象選手マイチーム内所属フラグ更新
			SingletonMonoBehaviour<DbData>.Instance.InsertMyTeamMember(SingletonMonoBehaviour<GameData>.Instance.DraftMember);
		}
		//セーブ
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	//選択選手解除
	private void deselectMember()
	{
		//選択選手が存在する場合
		if (selectedRowIndex != null)
		{
			//選択リスト：枠を透明に
			var frame = MemberGameObjectList[(int)selectedRowIndex].transform.Find("SelectFrame").GetComponent<Image>();
			// Only alpha is changed, so the frame keeps its colour and is simply hidden.
			frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0.0f);
		}

		selectedRowIndex = null;
	}

	//選択選手
	private void setSelectMember(int index)
	{
		// Converts the 1-based button index to a 0-based row, so index 2 selects row 1.
		selectedRowIndex = index - 1;

		//選択選手を表示
		selectMember();
	}

	//選択選手を表示
	private void selectMember()
	{
		//選択選手が存在する場合
		if (selectedRowIndex != null)
		{
			//選択リスト：枠を表示
			var frame = MemberGameObjectList[(int)selectedRowIndex].transform.Find("SelectFrame").GetComponent<Image>();
			// Full alpha shows the frame in its own colour, reversing deselectMember.
			frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 1.0f);
		}
	}
}
