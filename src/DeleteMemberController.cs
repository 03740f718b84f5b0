/*
 * Runs the member-deletion screen. The player can swap members between the fielder, pitcher, two
 * sub lists and the delete list held in the GameData singleton, then confirm removal of whoever
 * ends up in the delete list. Start picks either the main-team or the my-team set of lists from
 * the scene ids in GameData, snapshots them, wires nine member rows, builds a nine-by-nine grid of
 * stat cells and draws the delete list. Two taps on rows swap those members, and a comparison with
 * the snapshot colours the reset and accept buttons. Reset restores the snapshot; the confirm flow
 * lists the names, clears the delete list, saves and changes scene. All public handlers share the
 * isButtonPressed flag and redraw through setMemberData or displayStatus, which read the display
 * type, pattern and list choice from GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inspector references must hold at least nine member rows and nine ability images. Each row
/// needs the children DataField, BattingOrder, Images/Rot, Images/Member, Images/Rare, Detail/Name,
/// Detail/Position, Detail/Grade, Detail/DominantArm and SelectFrame, because the code finds them
/// by these paths.
/// </summary>
public class DeleteMemberController : MonoBehaviour {
    // メンバー表示オブジェクト
    public GameObject MemberObjectPrefab;
    // メンバー表示オブジェクトの親
    public RectTransform MemberObjectParent;
    // データオブジェクト
	public GameObject DataPrefab;
    // 削除するメンバー変更確定ボタン
    public Button ConfirmYesButton;
    // ヘッダー
    public GameObject Header;
	// 消費合宿力表示パネル
	public GameObject StaminaPanel;
    // 能力値オブジェクト
	public List<Image> AbilityImageList;
    // メンバー表示変更ボタンのリスト
    public List<Button> MemberDisplayChangeButtonList;
    // メンバー表示オブジェクトのリスト
    public List<GameObject> MemberGameObjectList;
    // 作戦リストに戻すボタンの画像
    public Image ResetButtonImage;
    // メンバー変更確定ボタンの画像
    public Image AcceptMemberImage;
    // メンバー変更確認パネル
    public GameObject MemberChangeConfirmPanel;
    // メンバー変更完了パネル
    public GameObject MemberChangeFinishPanel;
    // メンバー変更確認パネルで表示するメンバーの名前テキスト
    public Text MemberChangeConfirmMemberText;
    // 削除するメンバーのチームのタイプ
    private DeleteTeamType deleteTeamType;
    // メンバー変更の際に戻すためのデータのコピーリスト
    private List<MemberData> copyFielderList;
    /// <summary>
    /// The copy lists are deep copies taken in copyMemberList. Reset deep-copies them again into
    /// GameData, so these copies stay unchanged for any later reset.
    /// </summary>
    private List<MemberData> copyPitcherList;
    private List<MemberData> copySubList;
    private List<MemberData> copySub2List;
    private List<MemberData> copyDeleteMemberList;
    /// <summary>
    /// Holds the SerialId and Position of every snapshot member, flattened in the order fielder,
    /// pitcher, sub, sub2, delete. OnClick_Member walks the live lists in the same order and
    /// compares them by a running index.
    /// </summary>
    private List<int> copySerialIdList;
    private List<int> copyPositionList;
    // データのオブジェクトリスト
	private List<List<GameObject>> dataGameObjectList;
    // メンバー変更モード
    private MemberChangeMode memberChangeMode;
    // メンバーのセレクト回数
    private int memberSelectCount;
    // メンバーのセレクト回数の整数配列
    private int[,] changeMember = new int[2, 2];
    // 現在のセレクトメンバータイプ
    private MemberFieldController.DisplayMemberType? curentSelectMember;
    // 現在のセレクトメンバータイプのインデックス
    private int? selectedRowIndex;
    // カレントの表示メンバータイプ
    private MemberFieldController.DisplayMemberType currentDisplayMemberType;
    // 削除する人の仮のリスト
    private List<MemberData> tempDeleteRewardMyTeamMemberList;
    // ボタンが二重推しされないようにするフラグ
    private bool isButtonPressed;

    //################################################## 編成削除画面 ##################################################

    enum DeleteTeamType {
        /// <summary>
        /// With MyTeam, every read and write uses the MyTeam* lists, and the delete list becomes
        /// RewardMyTeamMemberList when the screen was entered from the title or my-team scene.
        /// MainTeam uses the plain lists.
        /// </summary>
        MainTeam,
        MyTeam,
    }
    
    enum MemberChangeMode {
        /// <summary>
        /// None is the field's default value, so row taps do no swapping until Start sets
        /// MemberChange as its last step.
        /// </summary>
        None,
        MemberChange,
    }

    //------------------------------ この画面へ遷移した時にまず実行する ------------------------------
    void Start () {
        // The bottom banner ad is hidden for as long as this screen is open.
        AdManager.HideBanner(AdManager.BannerPosition.Bottom);
        // The stat view is reset to the fielder columns on every entry.
        // DeleteMemberSceneDisplayPattern is not reset and keeps whatever GameData already holds.
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.Fielder;
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
        // MyTeam is chosen when the current scene is the draft or the screen was entered from the
        // title or my-team scene. Every other entry uses the main team's lists.
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId == (int)ScenesId.S14_Draft || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
            deleteTeamType = DeleteTeamType.MyTeam;
        } else {
            deleteTeamType = DeleteTeamType.MainTeam;
        }
        // The header and stamina panel are turned on only when the screen was not entered from the
        // title or my-team scene, so the main-team and draft paths show them.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene != (int)ScenesId.S1_Title && SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene != (int)ScenesId.S20_MyTeam) {
            Header.SetActive(true);
            StaminaPanel.SetActive(true);
        }
        // The order matters here. copyMemberList may trim RewardMyTeamMemberList to nine members
        // before anything is drawn. The data grid must also exist before setMemberData fills it
        // through displayStatus and setStatus.
        copyMemberList();
        instantiateMemberGameObjects();
        instantiateDataGameObjects();
        // This overwrites the Fielder value set above, so the screen always opens on the delete
        // list.
        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Delete;
        setMemberData();
        memberSelectCount = 0;
        // Row taps start swapping only from this point on.
        memberChangeMode = MemberChangeMode.MemberChange;
    }

    //------------------------------ メンバー変更の際に戻すためのデータのコピー ------------------------------
    private void copyMemberList () {
        // Snapshots the live lists of the chosen team so that reset can restore them and
        // OnClick_Member can detect changes.
        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
                this.copySubList     = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
                this.copySub2List    = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember2List);
                this.copyDeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList);
                break;
            case DeleteTeamType.MyTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList);
                this.copySubList     = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List);
                this.copySub2List    = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List);
                // When entered from the title or my-team scene, members of RewardMyTeamMemberList
                // past the ninth are moved out before the snapshot is taken.
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
                    tempDeleteRewardMyTeamMemberList = new List<MemberData>();
                    // i is fixed to the starting Count, so the loop runs Count minus 9 times and
                    // always takes index 9, moving the overflow in its original order. Example:
                    // with 12 members, three passes move the old 10th, 11th and 12th entries into
                    // tempDeleteRewardMyTeamMemberList and leave nine. With nine or fewer members
                    // nothing moves and the temporary list stays empty.
                    for (int i = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Count, j = 9; j < i; j++) {
                        tempDeleteRewardMyTeamMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList[9]);
                        SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.RemoveAt(9);
                    }
                    // This snapshot holds only the remaining first nine reward members, which
                    // matches what the rows can show.
                    this.copyDeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList);                
                } else {
                    this.copyDeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList);
                }
                break;
        }
        // Flattens the ids and positions of all five snapshot lists. This order must match the
        // comparison loop in OnClick_Member, or the running indexes would compare different
        // members.
        copySerialIdList = new List<int>();
        copyPositionList = new List<int>();
        for (int i = 0; i < 5; i++) {
            List<MemberData> resultList;
            switch (i) {
                case 0:
                    resultList = copyFielderList;
                    break;
                case 1:
                    resultList = copyPitcherList;
                    break;
                case 2:
                    resultList = copySubList;
                    break;
                case 3:
                    resultList = copySub2List;
                    break;
                default:
                    resultList = copyDeleteMemberList;
                    break;
            }

            int z = 0;
            foreach (MemberData member in resultList) {
                copySerialIdList.Add(member.SerialId);
                copyPositionList.Add(member.Position);
                z++;
            }
        }
    }

    //------------------------------ メンバー表示オブジェクトの要素生成 ------------------------------
    private void instantiateMemberGameObjects () {
        // Each row's click handler passes a 1-based row number. num is declared inside the loop so
        // each lambda captures its own value; a lambda capturing idx would see the single shared
        // loop variable, which ends at 9.
        for (int idx = 0; idx < 9; idx++) {
            int num = idx + 1;
            this.MemberGameObjectList[idx].GetComponent<Button>().onClick.AddListener(() => OnClick_Member(num));
        }
    }

    //------------------------------ データオブジェクトの要素生成 ------------------------------
	private void instantiateDataGameObjects() {
		// The grid is indexed [row][column]: nine rows, each with nine text cells placed under the
		// row's DataField child and named 1 to 9.
		dataGameObjectList = new List<List<GameObject>>();
		
		for (int y = 0; y < 9; y++) {
			var list = new List<GameObject>();
			
			for(int x = 0; x < 9; x++) {
				var dataObject = GameObject.Instantiate(DataPrefab);
			    dataObject.transform.SetParent(MemberGameObjectList[y].transform.Find("DataField"));
				// SetParent keeps the world transform by default, which can change the local scale
				// under a scaled canvas, so the scale is forced back to one.
				dataObject.transform.localScale = new UnityEngine.Vector3(1.0f, 1.0f, 1.0f);
				dataObject.name = (x + 1).ToString();
				list.Add(dataObject);
            }

			dataGameObjectList.Add(list);
        }
    }

    //------------------------------ メンバーデータの表示 ------------------------------
    private void setMemberData () {
        // Picks the five lists for the current team type as GameData returns them. Swaps in
        // OnClick_Member write into the same lists that are drawn here.
        List<MemberData> fielderList = new List<MemberData>();
        List<MemberData> pitcherList = new List<MemberData>();
        List<MemberData> subList = new List<MemberData>();
        List<MemberData> sub2List = new List<MemberData>();
        List<MemberData> deleteMemberList = new List<MemberData>();

        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList;
                break;
            case DeleteTeamType.MyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
                    deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
                } else {
                    deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList;
                }
                break;
        }

        List<MemberData> resultList = new List<MemberData>();
        // The Fielder, Pitcher, Sub and Sub2 display types pick their own lists. Any other type,
        // Delete included, shows the delete list.
        switch (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType) {
            case MemberFieldController.DisplayMemberType.Fielder:
                resultList = fielderList;
                break;
            case MemberFieldController.DisplayMemberType.Pitcher:
                resultList = pitcherList;
                break;
            case MemberFieldController.DisplayMemberType.Sub:
                resultList = subList;
                break;
            case MemberFieldController.DisplayMemberType.Sub2:
                resultList = sub2List;
                break;
            default:
                resultList = deleteMemberList;
                break;
        }

        // Rows map one-to-one to list entries, so the shown list must hold at most nine members.
        // Rows past the end of the list are hidden by the loop below.
        for (int index = 0; index < resultList.Count; index++) {
            GameObject obj = MemberGameObjectList[index];

            if (!obj.activeInHierarchy) {
                obj.SetActive(true);
            }

            // メンバー情報の表示
            MemberData member = resultList[index];
            // The serial id is looked up in DbData to get the parameter record. That record's
            // MemberId then gives the face picture, name and dominant arm.
            MemberParametersEntity param = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId);

            // 打順の表示
            obj.transform.Find("BattingOrder").GetComponent<Text>().text = (index + 1).ToString();
            
            // Rotの表示
            var rotImage = obj.transform.Find("Images/Rot").GetComponent<Image>();
            // Rot values 1 and 2 each have their own icon. Any other value disables the image.
            if (member.Rot == 1) {
                rotImage.enabled = true;
                rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
            } else if (member.Rot == 2) {
                rotImage.enabled = true;
                rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
            } else {
                rotImage.enabled = false;
            }
            
            // 顔画像の表紙
            var memberImage = obj.transform.Find("Images/Member").GetComponent<Image>();
            memberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(param.MemberId).PicturePath);

            // Rareの表示
            var rareImage = obj.transform.Find("Images/Rare").GetComponent<Image>();
            // The rarity icon's file name ends with the name returned by GetRareName.
            rareImage.sprite = Resources.Load<Sprite>("Sprites/Common/Rare/icon_rare_" + param.GetRareName());

            // 名前の表示
            var nameText = obj.transform.Find("Detail/Name").GetComponent<Text>();
            nameText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(param.MemberId).Name;
            
            // ポジションの表示
            if (GameDataDisplay.PositionValueToSprite(member.Position) != null) {
                if (obj.transform.Find("Detail/Position").GetComponent<Image>().isActiveAndEnabled == false) {
                    obj.transform.Find("Detail/Position").GetComponent<Image>().enabled = true;
                }
                var positionImage = obj.transform.Find("Detail/Position").GetComponent<Image>();
                positionImage.sprite = GameDataDisplay.PositionValueToSprite(member.Position);
            } else {
                obj.transform.Find("Detail/Position").GetComponent<Image>().enabled = false;
            }
            
            // 学年の表示
            if (deleteTeamType == DeleteTeamType.MainTeam) {
                // Grade is written only for the main team. My-team rows keep whatever text their
                // Grade field already has.
                obj.transform.Find("Detail/Grade").GetComponent<Text>().text = member.Grade.ToString() + "年生";
            }

            // 投打の表示
            obj.transform.Find("Detail/DominantArm").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.DominantArmList[SingletonMonoBehaviour<DbData>.Instance.getMember(param.MemberId).DominantArm - 1].DominantArm;
        }

        // Hides the unused rows. Example: a four-member delete list shows rows 1 to 4 and hides
        // rows 5 to 9.
        for (int index = resultList.Count; index < 9; index++) {
            GameObject obj = MemberGameObjectList[index];
            obj.SetActive(false);
        }

        // 成長能力値の表示
        displayStatus();

        // メンバー表示変更ボタンのインタラクタブルを設定
        setMemberDisplayChangeButtonInteractable();
    }

    //------------------------------能力値の表示（パターンも指定）------------------------------
    // 各種ボタンのリスナーから参照
	private void displayStatus () {
        // Picks the shown list the same way setMemberData does, then fills the stat cells of row n
        // with the data of the n-th member.
        List<MemberData> fielderList = new List<MemberData>();
        List<MemberData> pitcherList = new List<MemberData>();
        List<MemberData> subList = new List<MemberData>();
        List<MemberData> sub2List = new List<MemberData>();
        List<MemberData> deleteMemberList = new List<MemberData>();

        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList;
                break;
            case DeleteTeamType.MyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
                    deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
                } else {
                    deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList;
                }
                break;
        }

        List<MemberData> resultList = new List<MemberData>();
        switch (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType) {
            case MemberFieldController.DisplayMemberType.Fielder:
                resultList = fielderList;
                break;
            case MemberFieldController.DisplayMemberType.Pitcher:
                resultList = pitcherList;
                break;
            case MemberFieldController.DisplayMemberType.Sub:
                resultList = subList;
                break;
            case MemberFieldController.DisplayMemberType.Sub2:
                resultList = sub2List;
                break;
            default:
                resultList = deleteMemberList;
                break;
        }

        int index = 0;
        foreach (MemberData member in resultList) {
            // The row index follows list order, so the cells line up with the rows drawn by
            // setMemberData.
            this.setStatus(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType, SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern, member, index);
            index++;
        }

        // 能力値オブジェクトの画像を変更
        this.changeAbilityImage(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType);
    }

    /// <summary>
    /// Sets the column-header icons for the stat view: six for Fielder, all nine for Pitcher, three
    /// for BattingOrder and seven for Defense, with the rest hidden. Column 1's preferredWidth is
    /// written only in the pattern cases below and is never reset, so in any other case it keeps
    /// the last width written. Any other display type leaves the headers unchanged.
    /// </summary>
    private void changeAbilityImage (MemberFieldController.DisplayType displayType) {
        switch (displayType) {
            case MemberFieldController.DisplayType.Fielder:
				for (int i = 0; i < 9; i++) {
					if (i < 6) {
						AbilityImageList[i].enabled = true;
						// 幅の変更を打撃of余白で対応
						if (i == 1 && (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)) {
							// Width 40 matches the width setStatus gives the data cell in column 1
							// in this pattern, which keeps the header aligned with the numbers
							// below it.
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
						AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/fielder_ability_" + (i + 1).ToString());
					} else {
						AbilityImageList[i].enabled = false;
					}
				}
                break;
            case MemberFieldController.DisplayType.Pitcher:
                for (int i = 0; i < 9; i++) {
                    AbilityImageList[i].enabled = true;
                    // 幅の変更を打撃of余白で対応
                    if ((i == 1) && (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)) {
                        // Pitcher headers use 50 in the Value pattern and 40 in Sg. setStatus
                        // gives pitcher cells 50 for Value and 40 for other patterns.
                        AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 50;
                    } else if ((i == 1) && ((SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Sg))) {
                        AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
                    }
                    AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/pitcher_ability_" + (i + 1).ToString());
                }
                break;
            case MemberFieldController.DisplayType.BattingOrder:
				for (int i = 0; i < 9; i++) {
					if (i < 3) {
						AbilityImageList[i].enabled = true;
                        // 幅の変更を打撃の余白で対応
						if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value) {
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
						AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/batting_order_ability_" + (i + 1).ToString());
					} else {
						AbilityImageList[i].enabled = false;
					}
				}
                break;
            case MemberFieldController.DisplayType.Defense:
                for (int i = 0; i < 9; i++) {
                    if (i < 7) {
                        AbilityImageList[i].enabled = true;
						// 幅の変更を打撃of余白で対応
						if (i == 1 && (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)) {
							AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
						}
                        AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/defense_ability_" + (i + 1).ToString());
                    } else {
                        AbilityImageList[i].enabled = false;
                    }
                }
                break;
        }
    }

    // 能力値を設定する
	private void setStatus(MemberFieldController.DisplayType displayType, MemberFieldController.DisplayPattern displayPattern, MemberData member, int index) {
		// 表示する能力数と表示種別は1:1のため、表示種別を条件に最大能力数を取る
		int maxParameterCount;
		// Sets how many cells are filled for each view: the ConstValue counts for Fielder and
		// Pitcher, 7 for Defense and 3 for every other type. The count must not exceed the nine
		// cells in each row.
		switch (displayType) {
			case MemberFieldController.DisplayType.Fielder:
				maxParameterCount = ConstValue.FielderDisplayStatusCount;
				break;
            case MemberFieldController.DisplayType.Pitcher:
				maxParameterCount = ConstValue.PitcherDisplayStatusCount;
				break;
			case MemberFieldController.DisplayType.Defense:
				maxParameterCount = 7;
				break;
			default:
				maxParameterCount = 3;
				break;
		}

		// 該当パラメータをTextにSetする
		for (int paramCount = 0; paramCount < maxParameterCount; paramCount++) {
			// The Value pattern shows numbers through getStatusValue. Every other pattern shows
			// the string form through getStatusString. Both calls receive the team type that
			// matches deleteTeamType.
			if (displayPattern == MemberFieldController.DisplayPattern.Value) {
				// Only column 1 is resized: 50 for pitcher numbers and 40 for all other cases.
				if (paramCount == 1) {
					if (displayType == MemberFieldController.DisplayType.Pitcher) {
						dataGameObjectList[index][paramCount].GetComponent<LayoutElement>().preferredWidth = 50;
					} else {
						dataGameObjectList[index][paramCount].GetComponent<LayoutElement>().preferredWidth = 40;
					}
                }

                switch (deleteTeamType) {
                    case DeleteTeamType.MainTeam:
                        dataGameObjectList[index][paramCount].GetComponent<Text>().text = MemberFieldController.getStatusValue(displayType, paramCount, member, MemberFieldController.TeamType.MainTeam);
                        break;
                    case DeleteTeamType.MyTeam:
                        dataGameObjectList[index][paramCount].GetComponent<Text>().text = MemberFieldController.getStatusValue(displayType, paramCount, member, MemberFieldController.TeamType.MyTeam);
                        break;
                }
			} else {
				if (paramCount == 1) {
					dataGameObjectList[index][paramCount].GetComponent<LayoutElement>().preferredWidth = 40;
                }
                switch (deleteTeamType) {
                    case DeleteTeamType.MainTeam:
                        dataGameObjectList[index][paramCount].GetComponent<Text>().text = MemberFieldController.getStatusString(displayType, paramCount, member, MemberFieldController.TeamType.MainTeam);
                        break;
                    case DeleteTeamType.MyTeam:
                        dataGameObjectList[index][paramCount].GetComponent<Text>().text = MemberFieldController.getStatusString(displayType, paramCount, member, MemberFieldController.TeamType.MyTeam);
                        break;
                }
            }
		}

		// 空パラメータは削除する
		for (int paramCount = maxParameterCount; paramCount < 9; paramCount++) {
            // Cells past the count are blanked, so switching from a wider view leaves no stale
            // values. Example: going from Pitcher to BattingOrder blanks columns 4 to 9.
            dataGameObjectList[index][paramCount].GetComponent<Text>().text = string.Empty;
		}
	}

    // メンバー表示変更ボタンのインタラクタブルを変更する
    private void setMemberDisplayChangeButtonInteractable () {
        // Disables the button whose index equals the current display member type as an int. This
        // depends on the button order in the list matching the same 0 to 3 order that
        // OnClick_ChangeMemberButton maps.
        for (int index = 0; index < this.MemberDisplayChangeButtonList.Count; index++) {
            if (index == (int)SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType) {
                this.MemberDisplayChangeButtonList[index].interactable = false;
            } else {
                this.MemberDisplayChangeButtonList[index].interactable = true;
            }
        }
    }

    //------------------------------ 各種ボタンのリスナー ------------------------------

    // 表示パターン変更ボタンのリスナー
	public void OnClick_DisplayChangeButton () {

        // While a handler is running, isButtonPressed makes any second call return at once. Each
        // handler clears the flag at its end, except the finish-panel handler.
        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Toggles between Value and Sg, and any other pattern becomes Value. Only the stat cells
        // and headers are redrawn, not the member rows.
        switch (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern) {
            case MemberFieldController.DisplayPattern.Value:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
        }

        this.displayStatus();

        this.isButtonPressed = false;
    }

    // 表示ステータス変更ボタンのリスナー
	public void OnClick_DisplayStatusChangeButton () {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Cycles Fielder, Pitcher, Defense, BattingOrder and back to Fielder. An unknown type
        // restarts at Fielder.
        switch (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType) {
            case MemberFieldController.DisplayType.Fielder:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                break;
            case MemberFieldController.DisplayType.Pitcher:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.Defense;
                break;
            case MemberFieldController.DisplayType.Defense:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                break;
        }
        this.displayStatus();
        this.changeAbilityImage(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType);

        this.isButtonPressed = false;
    }

    //------------------

    // 能力値表示を切り替えるボタンのリスナー
    public void OnClick_Member (int index) {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Gathers the live lists for the team type. The delete list is chosen from the entry scene
        // alone. This agrees with deleteTeamType, because Start sets MyTeam whenever the entry
        // scene is the title or my-team scene.
        List<MemberData> fielderList = new List<MemberData>();
        List<MemberData> pitcherList = new List<MemberData>();
        List<MemberData> subList = new List<MemberData>();
        List<MemberData> sub2List = new List<MemberData>();
        List<MemberData> deleteMemberList = new List<MemberData>();
        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                break;
            case DeleteTeamType.MyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                break;
        }
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
            deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
        } else {
            deleteMemberList = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList;
        }

        // Only MemberChange mode swaps members. In None mode only the change check further down
        // runs.
        switch (memberChangeMode) {
            case MemberChangeMode.MemberChange:
				// Each pick records its list type as an int and its 1-based row; changeMember row
				// 0 is the first pick and row 1 the second. The list tab can be switched between
				// picks, so the two members may come from different lists.
				changeMember[memberSelectCount, 0] = (int)SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
				changeMember[memberSelectCount, 1] = index;
                // On the first pick, any old highlight is cleared, this row is highlighted and the
                // next tap counts as the second pick.
                if (memberSelectCount == 0) {
                    this.deselectMember();
                    setSelectMember(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType, index);
                    memberSelectCount = 1;
                } else if (memberSelectCount == 1) {
                    this.deselectMember();
                    // On the second pick, both members are fetched by their 1-based rows, so row 3
                    // reads element 2. Types 0 to 3 select fielder, pitcher, sub and sub2, and any
                    // other value selects the delete list.
                    var changeList = new List<MemberData>();
                    for (int i = 0; i < 2; i++) {
                        switch (changeMember[i, 0]) {
                            case 0:
                                changeList.Add(fielderList[changeMember[i, 1] - 1]);
                                break;
                            case 1:
                                changeList.Add(pitcherList[changeMember[i, 1] - 1]);
                                break;
                            case 2:
                                changeList.Add(subList[changeMember[i, 1] - 1]);
                                break;
                            case 3:
                                changeList.Add(sub2List[changeMember[i, 1] - 1]);
                                break;
                            default:
                                changeList.Add(deleteMemberList[changeMember[i, 1] - 1]);
                                break;
                        }
                    }

                    // Both positions are read before any assignment, because the member objects
                    // get their Position changed below.
                    int change0Position = changeList[0].Position;
                    int change1Position = changeList[1].Position;
                    
                    // The first pick's slot receives the second member, and it gets the slot's old
                    // position unless both picks are fielders (type 0). Two fielders swap order
                    // but keep their own Position. Example: fielder row 2 (Position 4) swapped
                    // with delete row 1 (Position 9) puts the newcomer at fielder row 2 with 4 and
                    // the former fielder in the delete list with 9.
                    switch (changeMember[0, 0]) {
                        case 0:
                            fielderList[changeMember[0, 1] - 1] = changeList[1];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) fielderList[changeMember[0, 1] - 1].Position = change0Position;
                            break;
                        case 1:
                            pitcherList[changeMember[0, 1] - 1] = changeList[1];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) pitcherList[changeMember[0, 1] - 1].Position = change0Position;
                            break;
                        case 2:
                            subList[changeMember[0, 1] - 1] = changeList[1];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) subList[changeMember[0, 1] - 1].Position = change0Position;
                            break;
                        case 3:
                            sub2List[changeMember[0, 1] - 1] = changeList[1];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) sub2List[changeMember[0, 1] - 1].Position = change0Position;
                            break;
                        default:
                            deleteMemberList[changeMember[0, 1] - 1] = changeList[1];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) deleteMemberList[changeMember[0, 1] - 1].Position = change0Position;
                            break;
                    }

                    // The second pick's slot works the same way: it receives the first member and,
                    // under the same rule, change1Position. Picking the same row twice writes each
                    // member back to where it was, so nothing changes.
                    switch (changeMember[1, 0]) {
                        case 0:
                            fielderList[changeMember[1, 1] - 1] = changeList[0];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) fielderList[changeMember[1, 1] - 1].Position = change1Position;
                            break;
                        case 1:
                            pitcherList[changeMember[1, 1] - 1] = changeList[0];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) pitcherList[changeMember[1, 1] - 1].Position = change1Position;
                            break;
                        case 2:
                            subList[changeMember[1, 1] - 1] = changeList[0];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) subList[changeMember[1, 1] - 1].Position = change1Position;
                            break;
                        case 3:
                            sub2List[changeMember[1, 1] - 1] = changeList[0];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) sub2List[changeMember[1, 1] - 1].Position = change1Position;
                            break;
                        default:
                            deleteMemberList[changeMember[1, 1] - 1] = changeList[0];
                            if ((changeMember[0, 0] != 0) || (changeMember[1, 0] != 0)) deleteMemberList[changeMember[1, 1] - 1].Position = change1Position;
                            break;
                    }
                    // After a swap the view switches to the list of the first pick, and that row
                    // is highlighted again. setMemberData does not touch SelectFrame, so the
                    // highlight survives the redraw that follows.
                    var changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                    switch (changeMember[0, 0]) {
                        case 0:
                            changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                            break;
                        case 1:
                            changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                            break;
                        case 2:
                            changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                            break;
                        case 3:
                            changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                            break;
                        default:
                            changeResultDisplayMemberType = MemberFieldController.DisplayMemberType.Delete;
                            break;
                    }
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = changeResultDisplayMemberType;
                    setSelectMember(SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType, changeMember[0, 1]);
                    this.memberSelectCount = 0;
                    this.setMemberData();
                }
                break;
            default:
                break;
        }

        // 作戦を戻すボタンと編成変更を有効状態にするかどうかチェック
        int copyMemberListIndex = 0;
        // The change check walks all five live lists in snapshot order and compares SerialId and
        // Position by a running index, stopping at the first difference. Swaps never change list
        // sizes, so the indexes stay aligned with the snapshot.
        bool isChange = false;
        for (int i = 0; i < 5; i++) {
            List<MemberData> resultList;
            switch (i) {
                case 0:
                    resultList = fielderList;
                    break;
                case 1:
                    resultList = pitcherList;
                    break;
                case 2:
                    resultList = subList;
                    break;
                case 3:
                    resultList = sub2List;
                    break;
                default:
                    resultList = deleteMemberList;
                    break;
            }

            foreach (MemberData member in resultList) {
                if ((copySerialIdList[copyMemberListIndex] != member.SerialId) || (copyPositionList[copyMemberListIndex] != member.Position)) {
                    isChange = true;
                    // Any difference marks the lineup as changed, even a fielder swap that only
                    // reorders members.
                    changeTacticsImageColor(true);
                    break;
                }
                copyMemberListIndex++;
            }
            if (isChange) {
                break;
            }
        }
        // When everything matches, both buttons return to white, for example after swapping two
        // members and then swapping them back.
        if (!isChange) {
            changeTacticsImageColor(false);
        }

        this.isButtonPressed = false;
    }

    /// <summary>
    /// Colours the reset button yellow and the accept button red when the lists differ from the
    /// snapshot, and sets both to white otherwise.
    /// </summary>
    private void changeTacticsImageColor (bool flg) {
        if (flg) {
            this.ResetButtonImage.color = Color.yellow;
            this.AcceptMemberImage.color = Color.red;
        } else {
            this.ResetButtonImage.color = Color.white;
            this.AcceptMemberImage.color = Color.white;
        }
    }

    /// <summary>
    /// Hides the highlighted row's frame by setting its alpha to 0 while keeping its colour, then
    /// forgets the selection. With nothing selected it only clears the two fields.
    /// </summary>
    private void deselectMember () {
        if (this.curentSelectMember != null && this.selectedRowIndex != null) {
            UnityEngine.UI.Image image = MemberGameObjectList[this.selectedRowIndex.Value].transform.Find("SelectFrame").GetComponent<UnityEngine.UI.Image>();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        }
        this.curentSelectMember = null;
        this.selectedRowIndex = null;
    }

    /// <summary>
    /// Stores the 1-based row as a 0-based index into MemberGameObjectList (row 1 becomes 0), then
    /// updates the frame.
    /// </summary>
    private void setSelectMember (MemberFieldController.DisplayMemberType displayMemberType, int index) {
        curentSelectMember = displayMemberType;
        selectedRowIndex = index - 1;
        selectMember(displayMemberType);
    }

    /// <summary>
    /// The frame is shown only while the displayed list is the one the selection came from.
    /// Switching tabs hides it, and switching back shows it again on the same row index.
    /// </summary>
    private void selectMember (MemberFieldController.DisplayMemberType displayMemberType) {
        if ((curentSelectMember != null) && (selectedRowIndex != null)) {
            UnityEngine.UI.Image image = MemberGameObjectList[selectedRowIndex.Value].transform.Find("SelectFrame").GetComponent<UnityEngine.UI.Image>();
            if (displayMemberType == curentSelectMember) {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
            } else {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            }
        }
    }

    //------------------

    // メンバー表示変更ボタンのリスナー
    public void OnClick_ChangeMemberButton (int index) {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Tab indexes 0 to 3 pick Fielder, Pitcher, Sub and Sub2. Any other index shows the delete
        // list.
        switch (index) {
            case 0:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                break;
            case 1:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                break;
            case 2:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                break;
            case 3:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Delete;
                break;
        }
        currentDisplayMemberType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
        // The rows are redrawn first, then the highlight is reapplied or hidden for the new tab.
        this.setMemberData();
        selectMember(currentDisplayMemberType);

        this.isButtonPressed = false;
    }

    //------------------

    // リセットボタンのリスナー
    public void OnClick_ResetMemberChangeButton () {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Writes fresh deep copies back into GameData, so later swaps edit the new lists and the
        // snapshot stays intact for another reset. In the reward case only the first nine members
        // are restored; the overflow moved out at entry stays in tempDeleteRewardMyTeamMemberList.
        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                SingletonMonoBehaviour<GameData>.Instance.FielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.PitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copySubList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copySub2List);
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyDeleteMemberList);
                break;
            case DeleteTeamType.MyTeam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copySubList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copySub2List);
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
                    SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyDeleteMemberList);
                } else {
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(copyDeleteMemberList);
                }
                break;
        }

        // The rows are redrawn, the highlight cleared and the buttons set to white. The next tap
        // then starts a new swap as a first pick.
        this.setMemberData();
        this.deselectMember();
        changeTacticsImageColor(false);
        this.memberSelectCount = 0;

        this.isButtonPressed = false;
    }

    //------------------

    // 編成変更実行ボタンのリスナー
    public void OnClick_MemberChangeConfirmButton () {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        List<MemberData> deleteMemberList = new List<MemberData>();
        // The names are taken from whichever delete list is current, so they reflect every swap
        // made on this screen.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
            foreach (MemberData member in SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList) {
                deleteMemberList.Add(member);
            }
        } else {
            foreach (MemberData member in SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList) {
                deleteMemberList.Add(member);
            }
        }

        this.MemberChangeConfirmMemberText.text = string.Empty;
        // Each member adds a line of the form Name(rarity), and the question is appended after the
        // last line only. An empty list leaves the text empty, but the panel still opens.
        for (int i = 0; i < deleteMemberList.Count; i++) {
            MemberParametersEntity param = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(deleteMemberList[i].SerialId);
            this.MemberChangeConfirmMemberText.text += SingletonMonoBehaviour<DbData>.Instance.getMember(param.MemberId).Name + "(" + param.GetRareName2() + ")\n";
            if (i == deleteMemberList.Count - 1) {
                this.MemberChangeConfirmMemberText.text += "を削除しますが、よろしいですか？";
            }
        }

        this.MemberChangeConfirmPanel.SetActive(true);

        this.isButtonPressed = false;
    }

    //------------------

    // 編成変更実行YESボタンのリスナー
    public void OnClick_MemberChangeConfirmYesButton () {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // In the reward case the list is replaced by the overflow moved out in copyMemberList, or
        // by an empty list if there was none, so the nine entries shown are the ones removed.
        // Otherwise the delete list is emptied. The other lists are saved in whatever state the
        // swaps left them.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title || SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
            SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList = new List<MemberData>();
            if (0 < tempDeleteRewardMyTeamMemberList.Count) {
                SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList = tempDeleteRewardMyTeamMemberList;
            }
        }else{
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList = new List<MemberData>();
        }
        SingletonMonoBehaviour<GameData>.Instance.Save();


        // The confirm panel closes and the finish panel opens. The finish panel's button is what
        // leaves this screen.
        this.MemberChangeConfirmPanel.SetActive(false);
        this.MemberChangeFinishPanel.SetActive(true);

        this.isButtonPressed = false;
    }

    //------------------

    // 編成変更パネルのリスナー
    public void OnClick_MemberChangeFinishPanelButton () {

        if (this.isButtonPressed) {
            return;
        }
        // isButtonPressed is never cleared in this handler, so any further taps on this screen are
        // ignored while the scene changes.
        this.isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // For the main team, the ending turn goes to the event scene, entry from the scout scene
        // returns there, and every other case goes to the main scene.
        switch (deleteTeamType) {
            case DeleteTeamType.MainTeam:
                if (SingletonMonoBehaviour<GameData>.Instance.Turn == ConstValue.EndingTurn) {
                    SceneUtil.SceneChange("S6_Event", string.Empty, 0.2f, Color.black);
                } else if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == (int)ScenesId.S10_Scout) {
                    SceneUtil.SceneChange("S10_Scout", 0.2f, Color.black);
                } else {
                    SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
                }
                break;
            case DeleteTeamType.MyTeam:
                // For my team, the entry marker is reset to 0 before returning to the title or
                // my-team scene it came from. Any other my-team entry, such as from the draft,
                // goes on to school entry.
                if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S20_MyTeam) {
                    SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene = 0;
                    SceneUtil.SceneChange("S20_MyTeam", 0.2f, Color.black);
                } else if (SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene == (int)ScenesId.S1_Title) {
                    SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene = 0;
                    SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
                } else {
                    SceneUtil.SceneChange("S29_SchoolEntry", string.Empty, 0.2f, Color.black);
                }
                break;
        }
    }

    //------------------

    // 編成変更実行NOボタンのリスナー
    public void OnClick_MemberChangeConfirmNoButton () {

        if (this.isButtonPressed) {
            return;
        }
        this.isButtonPressed = true;

        // No only closes the confirm panel. The lists, highlight and button colours stay as they
        // were.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        this.MemberChangeConfirmPanel.SetActive(false);

        this.isButtonPressed = false;
    }

}
