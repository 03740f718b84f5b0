/*
 * Shows one team's roster as up to nine rows with a grid of status cells, and lets the player swap
 * members between the fielder, pitcher and two sub lists or swap fielder positions, all held in
 * the GameData singleton. DisplayStart must run first: it snapshots the current lists and baseline
 * team powers, wires the row buttons and builds the 9×9 cell grid that SetMemberData and
 * displayStatus later fill. Row clicks go through OnClick_Member, which gathers two picks in
 * changeMember, edits the live lists in place, redraws and compares the result with the snapshot.
 * Accept saves and takes a new snapshot, while reset and back restore the lists from deep copies
 * of the old one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The inspector values _SceneType and _TeamType decide which GameData lists are read and which of
/// the per-scene display settings are read and written. Many methods branch on one or both, and the
/// two switches are not always keyed the same way: list contents follow _TeamType, while view
/// settings and click handling follow _SceneType.
/// </summary>
public class MemberFieldController : MonoBehaviour
{
    [Tooltip("表示するシーン")]
    public MemberFieldController.SceneType _SceneType;
    [Tooltip("表示するチーム")]
    public MemberFieldController.TeamType _TeamType;
    [Tooltip("腐りかけオブジェクトを表示するか")]
    public bool IsDisplayRotObject;
    [Tooltip("選手行のボタンを設定するか")]
    public bool IsSetMemberRowButton;
    [Tooltip("学年を表示するか")]
    public bool IsDisplayGrade;
    [Tooltip("選手の複製オブジェクト")]
    public GameObject MemberObjectPrefab;
    [Tooltip("選手の複製オブジェクトの親オブジェクト")]
    public RectTransform MemberObjectParent;
    [Tooltip("選手データの複製オブジェクト")]
    public GameObject DataPrefab;
    [Tooltip("選手のボタン切り替えリスト")]
    public List<Button> MemberDisplayChangeButtonList;
    /// <summary>
    /// Header icons above the status columns. changeAbilityImage indexes entries 0 to 8 in every
    /// display type, so the list must hold at least nine images, each with a LayoutElement for the
    /// width change on column 1.
    /// </summary>
    public List<Image> AbilityImageList;
    /// <summary>
    /// Only its alignment is touched here: displayTeamPowerChangeValue sets it to the left when
    /// change values are shown, and accept or back set it back to centered.
    /// </summary>
    public Text TeamPowerText;
    /// <summary>
    /// These five texts receive the coloured difference between the current powers and the pre*
    /// baselines from displayTeamPowerChangeValue, and resetUpValueText empties all of them.
    /// </summary>
    public Text TeamPowerUpText;
    public Text KnockPowerUpText;
    public Text MobilityPowerUpText;
    public Text DefencePowerUpText;
    public Text PitcherPowerUpText;
    /// <summary>
    /// Row objects in batting-order order. Code indexes entries 0 to 8 and finds children by path,
    /// such as "BattingOrder", "Images/Member", "Detail/Position", "DataField" and "SelectFrame",
    /// and reads a Button from the row itself when row buttons or the grade-3 filter are used.
    /// </summary>
    public List<GameObject> MemberGameObjectList;
    /// <summary>
    /// These two images are tinted by changeTacticsImageColor to flag that the live lists differ
    /// from the snapshot.
    /// </summary>
    public Image ResetButtonImage;
    public Image AcceptMemberImage;
    /// <summary>
    /// Optional; each use is preceded by a null check, and it is asked to redraw the team power
    /// after every completed swap, reset or back.
    /// </summary>
    public TeamPowerController _TeamPowerController;
    /// <summary>
    /// Cells indexed as [row][column], built by instantiateDataGameObjects; null until DisplayStart
    /// runs, so setStatus cannot be reached before then.
    /// </summary>
    private List<List<GameObject>> dataGameObjectList;
    /// <summary>
    /// Starts at None, the first enum value, so row clicks in the main and MyTeam scenes open a
    /// detail scene until one of the change-mode buttons is pressed.
    /// </summary>
    private MemberFieldController.MemberChangeMode memberChangeMode;
    /// <summary>
    /// 0 while waiting for the first pick of a pair and 1 after it; it is also the row of
    /// changeMember that the next click writes into.
    /// </summary>
    private int memberSelectCount;
    /// <summary>
    /// Deep copies made by copyMemberList; reset and back deep-copy them again into GameData, so
    /// the snapshot itself is never handed out and stays unchanged by later edits.
    /// </summary>
    private List<MemberData> copyFielderList;
    private List<MemberData> copyPitcherList;
    private List<MemberData> copySubList;
    private List<MemberData> copySub2List;
    /// <summary>
    /// Serial ids and positions of all four lists flattened in the order fielder, pitcher, sub,
    /// sub2; the change check walks the live lists in the same order and compares entry by entry.
    /// </summary>
    private List<int> copySerialIdList;
    private List<int> copyPositionList;
    /// <summary>
    /// Current selection for the highlight frame. The row is stored 0-based, unlike the 1-based row
    /// passed to click handlers; both fields are null when nothing is selected.
    /// </summary>
    private MemberFieldController.DisplayMemberType? selectMemberDisplayType;
    private int? selectedRowIndex;
    /// <summary>
    /// Last list type shown; in None and Waiting modes it picks which list-switch button is
    /// disabled, so the button for the list on screen cannot be pressed again.
    /// </summary>
    private MemberFieldController.DisplayMemberType currentDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
    /// <summary>
    /// Baseline powers taken at DisplayStart and after accept; they hold -1.0 in scenes without a
    /// power display, and the change texts are computed against them.
    /// </summary>
    private double preTeamPower;
    private double preKnockPower;
    private double preMobilityPower;
    private double preDefencePower;
    private double prePitcherPower;
    /// <summary>
    /// Set at the start of the guarded handlers and cleared at their end, so a nested call into one
    /// of them during that time returns at once.
    /// </summary>
    private bool isButtonPressed;
    /// <summary>
    /// Two picks of a swap: [pick, 0] holds the list code, the DisplayMemberType value cast to int
    /// (0 fielder, 1 pitcher, 2 sub, 3 sub2), and [pick, 1] the 1-based row. Example: clicking the
    /// third pitcher row stores {1, 3}, later read as pitcherList[3 - 1].
    /// </summary>
    private int[,] changeMember = new int[2, 2];
    /// <summary>
    /// Default empty lambdas let the class invoke both actions without null checks. OnClickMember
    /// receives the list type and the 1-based row, and is raised only in the default-member and
    /// draft scenes.
    /// </summary>
    public Action<MemberFieldController.DisplayMemberType, int> OnClickMember = (a, b) => { };
    /// <summary>
    /// Raised after every row click in MemberChange mode, whether the click was a first pick, a
    /// completed swap or a second pick that swapped nothing.
    /// </summary>
    public Action OnMemberChanged = () => { };

    /// <summary>
    /// Setup order matters: the snapshot and baseline powers are read from the lists before any
    /// edit, and the cell grid must exist before SetMemberData, whose displayStatus call writes
    /// into dataGameObjectList. Each call adds another set of row listeners and another 81 cells.
    /// </summary>
    public void DisplayStart()
    {
        this.copyMemberList();
        this.setDefaultTeamPower();
        this.instantiateMemberGameObjects();
        this.instantiateDataGameObjects();
        this.SetMemberData();
    }

    /// <summary>
    /// Takes deep copies of the four lists for the configured team type and records their serial
    /// ids and positions, forming the snapshot that reset, back and the change check all use.
    /// </summary>
    private void copyMemberList()
    {
        // The default branch is only reached for a TeamType value outside the four named ones, and
        // then copies the main team's lists.
        switch (this._TeamType)
        {
            case MemberFieldController.TeamType.MainTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
                this.copySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
                this.copySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember2List);
                break;
            case MemberFieldController.TeamType.EnemyTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList);
                this.copySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.EnemySubList);
                this.copySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.EnemySub2List);
                break;
            case MemberFieldController.TeamType.MyTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList);
                this.copySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List);
                this.copySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List);
                break;
            case MemberFieldController.TeamType.CpuTeam:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuFielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList);
                this.copySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuSubList);
                this.copySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.CpuSub2List);
                break;
            default:
                this.copyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
                this.copyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
                this.copySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
                this.copySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember2List);
                break;
        }
        // New lists are created on each call, so after accept the flattened snapshot is rebuilt
        // from scratch rather than appended to.
        this.copySerialIdList = new List<int>();
        this.copyPositionList = new List<int>();
        // Index 0 to 3 fixes the flattening order fielder, pitcher, sub, sub2. Example: with 9
        // fielders and 5 pitchers, the first sub member lands at flat index 14.
        for (int index = 0; index < 4; ++index)
        {
            List<MemberData> memberDataList;
            switch (index)
            {
                case 0:
                    memberDataList = this.copyFielderList;
                    break;
                case 1:
                    memberDataList = this.copyPitcherList;
                    break;
                case 2:
                    memberDataList = this.copySubList;
                    break;
                default:
                    memberDataList = this.copySub2List;
                    break;
            }
            int num = 0;
            foreach (MemberData member in memberDataList)
            {
                this.copySerialIdList.Add(member.SerialId);
                this.copyPositionList.Add(member.Position);
                ++num;
            }
        }
    }

    /// <summary>
    /// Baselines follow the scene, not the team type: the main scene reads the main lists and the
    /// MyTeam scene the MyTeam lists; the second sub list never enters any of these calculations.
    /// </summary>
    private void setDefaultTeamPower()
    {
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
                this.preTeamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preKnockPower = GameDataCalculate.GetKnockPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preMobilityPower = GameDataCalculate.GetMobilityPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preDefencePower = GameDataCalculate.GetDefencePower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.prePitcherPower = GameDataCalculate.GetPitcherPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, GameDataCalculate.TeamType.MyTeam, true);
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                this.preTeamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preKnockPower = GameDataCalculate.GetKnockPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preMobilityPower = GameDataCalculate.GetMobilityPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.preDefencePower = GameDataCalculate.GetDefencePower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                this.prePitcherPower = GameDataCalculate.GetPitcherPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList, GameDataCalculate.TeamType.MyTeam, true);
                break;
            // -1.0 marks a scene without power display; displayTeamPowerChangeValue returns the
            // same sentinel for these scenes and then writes no change text.
            default:
                this.preTeamPower = -1.0;
                this.preKnockPower = -1.0;
                this.preMobilityPower = -1.0;
                this.preDefencePower = -1.0;
                this.prePitcherPower = -1.0;
                break;
        }
    }

    /// <summary>
    /// Wires the nine row buttons to OnClick_Member with a 1-based row number; when
    /// IsSetMemberRowButton is false no listener is added and rows are display only.
    /// </summary>
    private void instantiateMemberGameObjects()
    {
        for (int index1 = 0; index1 < 9; ++index1)
        {
            if (this.IsSetMemberRowButton)
            {
                // The loop variable of a for statement is a single variable shared by every
                // iteration, so the lambda captures this fresh per-iteration copy; capturing
                // index1 directly would give every row the value left after the loop ends.
                int index2 = index1 + 1;
                this.MemberGameObjectList[index1].GetComponent<Button>().onClick.AddListener(() => this.OnClick_Member(index2));
            }
        }
    }

    /// <summary>
    /// Builds nine cells for each of nine rows from DataPrefab; setStatus later fills them and
    /// clears the unused columns instead of destroying any.
    /// </summary>
    private void instantiateDataGameObjects()
    {
        this.dataGameObjectList = new List<List<GameObject>>();
        for (int index1 = 0; index1 < 9; ++index1)
        {
            List<GameObject> gameObjectList = new List<GameObject>();
            for (int index2 = 0; index2 < 9; ++index2)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.DataPrefab);
                // Each row needs a child named "DataField"; the cells are laid out under it in
                // creation order, which becomes the column order.
                gameObject.transform.SetParent(this.MemberGameObjectList[index1].transform.Find("DataField"));
                // SetParent keeps the world transform by default, which can leave a scale other
                // than 1 under a scaled canvas, so the local scale is reset.
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                // Cells are named 1 to 9 so their column number can be seen in the hierarchy.
                gameObject.name = (index2 + 1).ToString();
                gameObjectList.Add(gameObject);
            }
            this.dataGameObjectList.Add(gameObjectList);
        }
    }

    /// <summary>
    /// Redraws the row headers for the list currently chosen, hides unused rows, refreshes the
    /// list-switch buttons and then the status grid. It reads the live GameData lists, so it shows
    /// edits made in place at once.
    /// </summary>
    public void SetMemberData()
    {
        List<MemberData> fielderList = new List<MemberData>();
        List<MemberData> pitcherList = new List<MemberData>();
        List<MemberData> subList = new List<MemberData>();
        List<MemberData> sub2List = new List<MemberData>();
        MemberFieldController.DisplayMemberType displayMemberType;
        // Picks the four lists and the stored list type by team type; the main team shares one
        // setting with the draft scene, other team types each have their own.
        switch (this._TeamType)
        {
            case MemberFieldController.TeamType.MainTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                switch (this._SceneType)
                {
                    case MemberFieldController.SceneType.MainScene:
                    case MemberFieldController.SceneType.DraftScene:
                        displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType;
                        break;
                    default:
                        displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType;
                        break;
                }
                break;
            case MemberFieldController.TeamType.EnemyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.EnemySubList;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.EnemySub2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.TeamType.MyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.TeamType.CpuTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.CpuFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.CpuSubList;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.CpuSub2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType;
                break;
            // Only reached for a TeamType value outside the four named ones; it shows the main
            // lists but takes the list type from the delete-member scene setting.
            default:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
                break;
        }
        // Keeps the type actually shown, which overrides any value a click handler set just before
        // calling here.
        this.currentDisplayMemberType = displayMemberType;
        List<MemberData> shownList;
        // The default branch covers Sub2 and also Delete, so a stored Delete value shows the
        // second sub list.
        switch (displayMemberType)
        {
            case MemberFieldController.DisplayMemberType.Fielder:
                shownList = fielderList;
                break;
            case MemberFieldController.DisplayMemberType.Pitcher:
                shownList = pitcherList;
                break;
            case MemberFieldController.DisplayMemberType.Sub:
                shownList = subList;
                break;
            default:
                shownList = sub2List;
                break;
        }
        // Rows are filled in list order and the list position becomes the batting order; a list
        // with more entries than MemberGameObjectList holds would index past its end.
        for (int index1 = 0; index1 < shownList.Count; ++index1)
        {
            GameObject memberGameObject = this.MemberGameObjectList[index1];
            // Rows may have been hidden by an earlier call for a shorter list, so they are
            // reactivated before filling.
            if (!memberGameObject.activeInHierarchy)
                memberGameObject.SetActive(true);
            MemberData memberData = shownList[index1];
            // Looked up for every scene, but only the non-enemy branch below reads it.
            MemberParametersEntity memberParameters = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberData.SerialId);
            // A blank entity stands in until enemy and CPU scenes replace it with the looked-up
            // enemy; other scenes never read it.
            EnemyEntity enemyEntity = new EnemyEntity();
            switch (this._SceneType)
            {
                case MemberFieldController.SceneType.EnemyTeamScene:
                case MemberFieldController.SceneType.CpuScene:
                    enemyEntity = SingletonMonoBehaviour<DbData>.Instance.getEnemy(memberData.SerialId);
                    break;
                default:
                    break;
            }
            // Shown 1-based, so the first row reads 1.
            memberGameObject.transform.Find("BattingOrder").GetComponent<Text>().text = (index1 + 1).ToString();
            Image rotImage = memberGameObject.transform.Find("Images/Rot").GetComponent<Image>();
            // When IsDisplayRotObject is false the icon is hidden whatever the member's Rot value
            // is.
            if (this.IsDisplayRotObject)
            {
                if (memberData.Rot == 1)
                {
                    rotImage.enabled = true;
                    rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_1");
                }
                else if (memberData.Rot == MemberData.MemberRotType.Wow)
                {
                    rotImage.enabled = true;
                    rotImage.sprite = Resources.Load<Sprite>("Sprites/Common/Infomation/icon_rot_2");
                }
                else
                    rotImage.enabled = false;
            }
            else
                rotImage.enabled = false;
            // Enemy and CPU scenes take picture, name and arm from the enemy table by serial id;
            // other scenes go through the member parameters to the member table.
            switch (this._SceneType)
            {
                case MemberFieldController.SceneType.EnemyTeamScene:
                case MemberFieldController.SceneType.CpuScene:
                    memberGameObject.transform.Find("Images/Member").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + enemyEntity.PictureId);
                    memberGameObject.transform.Find("Detail/Name").GetComponent<Text>().text = enemyEntity.Name;
                    // DominantArm is 1-based, hence the minus one: a value of 1 reads entry 0 of
                    // DominantArmList.
                    memberGameObject.transform.Find("Detail/DominantArm").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.DominantArmList[enemyEntity.DominantArm - 1].DominantArm;
                    break;
                default:
                    memberGameObject.transform.Find("Images/Member").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).PicturePath);
                    // The rarity icon is only set in this branch; in enemy and CPU scenes the Rare
                    // image keeps whatever sprite it already had.
                    memberGameObject.transform.Find("Images/Rare").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Rare/icon_rare_" + memberParameters.GetRareName());
                    memberGameObject.transform.Find("Detail/Name").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).Name;
                    memberGameObject.transform.Find("Detail/DominantArm").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.DominantArmList[SingletonMonoBehaviour<DbData>.Instance.getMember(memberParameters.MemberId).DominantArm - 1].DominantArm;
                    break;
            }
            // A null sprite from PositionValueToSprite hides the icon rather than showing an empty
            // image.
            if (GameDataDisplay.PositionValueToSprite(memberData.Position) != null)
            {
                if (!memberGameObject.transform.Find("Detail/Position").GetComponent<Image>().isActiveAndEnabled)
                    memberGameObject.transform.Find("Detail/Position").GetComponent<Image>().enabled = true;
                memberGameObject.transform.Find("Detail/Position").GetComponent<Image>().sprite = GameDataDisplay.PositionValueToSprite(memberData.Position);
            }
            else
                memberGameObject.transform.Find("Detail/Position").GetComponent<Image>().enabled = false;
            // When IsDisplayGrade is false the Grade text is left as it was, not cleared.
            if (this.IsDisplayGrade)
                memberGameObject.transform.Find("Detail/Grade").GetComponent<Text>().text = memberData.Grade.ToString() + "年生";
        }
        // Hides rows past the list length. Example: with five pitchers shown, indices 5 to 8 are
        // hidden and rows 1 to 5 stay visible.
        for (int count = shownList.Count; count < 9; ++count)
        {
            this.MemberGameObjectList[count].SetActive(false);
        }
        // memberChangeMode is passed so the list-switch buttons match both the mode and the list
        // just chosen.
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
        this.displayStatus();
    }

    /// <summary>
    /// Fills the status cells of each visible row for the scene's stored display type and pattern,
    /// then updates the header icons to match.
    /// </summary>
    private void displayStatus()
    {
        List<MemberData> fielderList = new List<MemberData>();
        List<MemberData> pitcherList = new List<MemberData>();
        List<MemberData> subList = new List<MemberData>();
        List<MemberData> sub2List = new List<MemberData>();
        MemberFieldController.DisplayMemberType displayMemberType;
        // Repeats the list choice of SetMemberData so that the same list is read here; a change to
        // one switch needs the same change in the other.
        switch (this._TeamType)
        {
            case MemberFieldController.TeamType.MainTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                switch (this._SceneType)
                {
                    case MemberFieldController.SceneType.MainScene:
                    case MemberFieldController.SceneType.DraftScene:
                        displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType;
                        break;
                    default:
                        displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType;
                        break;
                }
                break;
            case MemberFieldController.TeamType.EnemyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.EnemySubList;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.EnemySub2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.TeamType.MyTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.TeamType.CpuTeam:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.CpuFielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.CpuSubList;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.CpuSub2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType;
                break;
            default:
                fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
                break;
        }
        List<MemberData> shownList;
        switch (displayMemberType)
        {
            case MemberFieldController.DisplayMemberType.Fielder:
                shownList = fielderList;
                break;
            case MemberFieldController.DisplayMemberType.Pitcher:
                shownList = pitcherList;
                break;
            case MemberFieldController.DisplayMemberType.Sub:
                shownList = subList;
                break;
            default:
                shownList = sub2List;
                break;
        }

        // Display type and pattern are per scene; main and draft scenes share one pair of
        // settings, and any other scene value uses the default-member settings.
        MemberFieldController.DisplayType displayType;
        MemberFieldController.DisplayPattern displayPattern;
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.CpuScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayPattern;
                break;
            default:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern;
                break;
        }

        // count follows the list order, so member n goes into cell row n, matching the row
        // SetMemberData filled.
        int count = 0;
        foreach (MemberData member in shownList)
        {
            this.setStatus(displayType, displayPattern, member, count);
            ++count;
        }
        // The header icons are updated after every redraw, so a change of type or pattern also
        // updates column icons and widths.
        this.changeAbilityImage(displayType);
    }

    /// <summary>
    /// Shows the header icon per status column and hides icons for columns the chosen type does not
    /// use. Width changes are made on column 1 only.
    /// </summary>
    private void changeAbilityImage(MemberFieldController.DisplayType displayType)
    {
        // The display type and pattern are re-read from the scene's stored settings, and these
        // assignments overwrite the argument before it is used.
        MemberFieldController.DisplayPattern displayPattern;
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DisplayPattern;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern;
                break;
            case MemberFieldController.SceneType.CpuScene:
                displayType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayPattern;
                break;
            default:
                displayType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType;
                displayPattern = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern;
                break;
        }
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                for (int index = 0; index < 9; ++index)
                {
                    // Fielder view enables as many icons as ConstValue.FielderDisplayStatusCount;
                    // the rest are hidden.
                    if (index < ConstValue.FielderDisplayStatusCount)
                    {
                        this.AbilityImageList[index].enabled = true;
                        // In Value pattern column 1 is widened to 40, matching the cell width
                        // setStatus gives the same column.
                        if (index == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
                            this.AbilityImageList[index].GetComponent<LayoutElement>().preferredWidth = 40f;
                        this.AbilityImageList[index].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/fielder_ability_" + (index + 1).ToString());
                    }
                    else
                        this.AbilityImageList[index].enabled = false;
                }
                break;
            case MemberFieldController.DisplayType.Pitcher:
                // Pitcher view enables all nine icons, one per pitcher column.
                for (int index = 0; index < 9; ++index)
                {
                    this.AbilityImageList[index].enabled = true;
                    // Column 1 gets 50 in Value pattern and 40 in Sg pattern, the same widths
                    // setStatus applies to the pitcher cells.
                    if (index == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
                        this.AbilityImageList[index].GetComponent<LayoutElement>().preferredWidth = 50f;
                    else
                    {
                        if (index == 1 && displayPattern == MemberFieldController.DisplayPattern.Sg)
                            this.AbilityImageList[index].GetComponent<LayoutElement>().preferredWidth = 40f;
                    }
                    this.AbilityImageList[index].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/pitcher_ability_" + (index + 1).ToString());
                }
                break;
            // Batting-order view uses three columns, matching the three values getStatusValue
            // returns for it.
            case MemberFieldController.DisplayType.BattingOrder:
                for (int index = 0; index < 9; ++index)
                {
                    if (index < 3)
                    {
                        this.AbilityImageList[index].enabled = true;
                        if (index == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
                            this.AbilityImageList[index].GetComponent<LayoutElement>().preferredWidth = 40f;
                        this.AbilityImageList[index].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/batting_order_ability_" + (index + 1).ToString());
                    }
                    else
                        this.AbilityImageList[index].enabled = false;
                }
                break;
            // Defense view uses seven columns, matching StatusList entries 13 to 19.
            case MemberFieldController.DisplayType.Defense:
                for (int index = 0; index < 9; ++index)
                {
                    if (index < 7)
                    {
                        this.AbilityImageList[index].enabled = true;
                        if (index == 1 && displayPattern == MemberFieldController.DisplayPattern.Value)
                            this.AbilityImageList[index].GetComponent<LayoutElement>().preferredWidth = 40f;
                        this.AbilityImageList[index].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/defense_ability_" + (index + 1).ToString());
                    }
                    else
                        this.AbilityImageList[index].enabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// Writes one member's values into row index of the grid. The column count depends on the
    /// display type; pattern Value writes numbers and pattern Sg writes grade strings.
    /// </summary>
    private void setStatus(MemberFieldController.DisplayType displayType, MemberFieldController.DisplayPattern displayPattern, MemberData member, int index)
    {
        int num;
        // BattingOrder falls to the default and gets three columns.
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                num = ConstValue.FielderDisplayStatusCount;
                break;
            case MemberFieldController.DisplayType.Pitcher:
                num = ConstValue.PitcherDisplayStatusCount;
                break;
            case MemberFieldController.DisplayType.Defense:
                num = 7;
                break;
            default:
                num = 3;
                break;
        }
        for (int index1 = 0; index1 < num; ++index1)
        {
            if (displayPattern == MemberFieldController.DisplayPattern.Value)
            {
                if (index1 == 1)
                {
                    // Pitcher column 1 needs 50 units in Value pattern, other types 40, the same
                    // widths changeAbilityImage gives the header.
                    if (displayType != MemberFieldController.DisplayType.Pitcher)
                        this.dataGameObjectList[index][index1].GetComponent<LayoutElement>().preferredWidth = 40f;
                    else
                        this.dataGameObjectList[index][index1].GetComponent<LayoutElement>().preferredWidth = 50f;
                }
                // Values come from the static helper, so the same text can be built outside this
                // controller.
                this.dataGameObjectList[index][index1].GetComponent<Text>().text = MemberFieldController.getStatusValue(displayType, index1, member, this._TeamType).ToString();
            }
            else
            {
                // In Sg pattern column 1 is 40 wide for every type.
                if (index1 == 1)
                    this.dataGameObjectList[index][index1].GetComponent<LayoutElement>().preferredWidth = 40f;
                this.dataGameObjectList[index][index1].GetComponent<Text>().text = MemberFieldController.getStatusString(displayType, index1, member, this._TeamType).ToString();
            }
        }
        // Clears leftover text from a type with more columns. Example: after switching from
        // Defense (7 columns) to BattingOrder (3 columns), cells 3 to 8 are emptied.
        for (int index1 = num; index1 < 9; ++index1)
            this.dataGameObjectList[index][index1].GetComponent<Text>().text = string.Empty;
    }

    /// <summary>
    /// Maps a display type and column to one floored, colour-formatted number. Columns map to
    /// StatusList slots: fielder columns 1 to 5 read slots 0 to 4, pitcher columns 1 to 8 read
    /// slots 5 to 12, defense columns 0 to 6 read slots 13 to 19, and batting-order columns 0 to 2
    /// read slots 20 to 22.
    /// </summary>
    public static string getStatusValue(MemberFieldController.DisplayType displayType, int index, MemberData member, MemberFieldController.TeamType teamType)
    {
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                switch (index)
                {
                    case 0:
                        // Column 0 of the fielder and pitcher views shows a total computed from
                        // the member, with its own colour scale type, rather than a stored status.
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.TotalPower, Math.Floor(GameDataCalculate.getFielderTotalPower(member)));
                    case 1:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[0]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[1]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[2]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[3]));
                    // Any fielder column past 4 falls here and reads slot 4 again.
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[4]));
                }
            case MemberFieldController.DisplayType.Pitcher:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.TotalPower, Math.Floor(GameDataCalculate.getPitcherTotalPower(member)));
                    case 1:
                        // Pitcher column 1 uses the Speed colour type; the other pitcher columns
                        // use the Usually type.
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Speed, Math.Floor(member.StatusList[5]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[6]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[7]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[8]));
                    case 5:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[9]));
                    case 6:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[10]));
                    case 7:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[11]));
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[12]));
                }
            case MemberFieldController.DisplayType.Defense:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[13]));
                    case 1:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[14]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[15]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[16]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[17]));
                    case 5:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[18]));
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[19]));
                }
            // Batting-order values come from the enemy table for enemy and CPU teams and from the
            // member's own slots 20 to 22 for others. Example: column 1 of a CPU member reads the
            // entity's MiddleGroup.
            default:
                switch (index)
                {
                    case 0:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).TopGroup));
                            default:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[20]));
                        }
                    case 1:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).MiddleGroup));
                            default:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[21]));
                        }
                    default:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).LastGroup));
                            default:
                                return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[22]));
                        }
                }
        }
    }

    /// <summary>
    /// Same column-to-slot mapping as getStatusValue, but returns grade strings via ValueToSg; the
    /// totals in column 0 use TotalValueToSg instead.
    /// </summary>
    public static string getStatusString(MemberFieldController.DisplayType statusType, int index, MemberData member, MemberFieldController.TeamType teamType)
    {
        switch (statusType)
        {
            case MemberFieldController.DisplayType.Fielder:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.TotalValueToSg(GameDataCalculate.getFielderTotalPower(member));
                    case 1:
                        return GameDataDisplay.ValueToSg(member.StatusList[0]);
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[1]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[2]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[3]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[4]);
                }
            case MemberFieldController.DisplayType.Pitcher:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.TotalValueToSg(GameDataCalculate.getPitcherTotalPower(member));
                    case 1:
                        // Speed is first converted to the scale ValueToSg expects, unlike the
                        // other pitcher columns, which are passed as stored.
                        return GameDataDisplay.ValueToSg(GameDataDisplay.SpeedToSgValue(member.StatusList[5]));
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[6]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[7]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[8]);
                    case 5:
                        return GameDataDisplay.ValueToSg(member.StatusList[9]);
                    case 6:
                        return GameDataDisplay.ValueToSg(member.StatusList[10]);
                    case 7:
                        return GameDataDisplay.ValueToSg(member.StatusList[11]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[12]);
                }
            case MemberFieldController.DisplayType.Defense:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToSg(member.StatusList[13]);
                    case 1:
                        return GameDataDisplay.ValueToSg(member.StatusList[14]);
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[15]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[16]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[17]);
                    case 5:
                        return GameDataDisplay.ValueToSg(member.StatusList[18]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[19]);
                }
            // As in getStatusValue, enemy and CPU teams read their batting-order groups from the
            // enemy entity.
            default:
                switch (index)
                {
                    case 0:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToSg(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).TopGroup);
                            default:
                                return GameDataDisplay.ValueToSg(member.StatusList[20]);
                        }
                    case 1:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToSg(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).MiddleGroup);
                            default:
                                return GameDataDisplay.ValueToSg(member.StatusList[21]);
                        }
                    default:
                        switch (teamType)
                        {
                            case MemberFieldController.TeamType.EnemyTeam:
                            case MemberFieldController.TeamType.CpuTeam:
                                return GameDataDisplay.ValueToSg(SingletonMonoBehaviour<DbData>.Instance.getEnemy(member.SerialId).LastGroup);
                            default:
                                return GameDataDisplay.ValueToSg(member.StatusList[22]);
                        }
                }
        }
    }

    /// <summary>
    /// Takes a 1-based row, as passed by the click handlers, and stores it 0-based; then updates
    /// the frame of that row at once.
    /// </summary>
    private void setSelectMember(MemberFieldController.DisplayMemberType displayMemberType, int index)
    {
        this.selectMemberDisplayType = displayMemberType;
        this.selectedRowIndex = index - 1;
        this.selectMember(displayMemberType);
    }

    /// <summary>
    /// Shows the frame of the stored selection only while the list on screen is the list it was
    /// picked from. Example: pick fielder row 2, switch to pitchers, and row 2's frame goes
    /// transparent; switch back and it shows again.
    /// </summary>
    private void selectMember(MemberFieldController.DisplayMemberType displayMemberType)
    {
        MemberFieldController.DisplayMemberType? memberDisplayType = this.selectMemberDisplayType;
        if (!memberDisplayType.HasValue)
            return;
        int? selectedRowIndex = this.selectedRowIndex;
        if (!selectedRowIndex.HasValue)
            return;
        // The frame belongs to the row position, not the member, so a swap that moves the member
        // leaves the frame on the same row.
        Image component = this.MemberGameObjectList[this.selectedRowIndex.Value].transform.Find("SelectFrame").GetComponent<Image>();
        // Only the alpha changes; the frame keeps its colour from the prefab.
        if (displayMemberType == memberDisplayType.GetValueOrDefault() && memberDisplayType.HasValue)
            component.color = new Color(component.color.r, component.color.g, component.color.b, 1f);
        else
            component.color = new Color(component.color.r, component.color.g, component.color.b, 0.0f);
    }

    /// <summary>
    /// Hides the frame of any stored selection and clears it; when nothing is selected no frame is
    /// touched, and the fields are still cleared.
    /// </summary>
    public void DeselectMember()
    {
        MemberFieldController.DisplayMemberType? memberDisplayType = this.selectMemberDisplayType;
        if (memberDisplayType.HasValue)
        {
            int? selectedRowIndex = this.selectedRowIndex;
            if (selectedRowIndex.HasValue)
            {
                Image component = this.MemberGameObjectList[this.selectedRowIndex.Value].transform.Find("SelectFrame").GetComponent<Image>();
                component.color = new Color(component.color.r, component.color.g, component.color.b, 0.0f);
            }
        }
        this.selectMemberDisplayType = new MemberFieldController.DisplayMemberType?();
        this.selectedRowIndex = new int?();
    }

    /// <summary>
    /// Sets which list-switch buttons can be pressed. Button i stands for DisplayMemberType i, so
    /// the inspector order must be fielder, pitcher, sub, sub2.
    /// </summary>
    private void setMemberDisplayChangeButtonInteractable(MemberFieldController.MemberChangeMode mode)
    {
        if (this.MemberDisplayChangeButtonList.Count <= 0)
            return;
        switch (mode)
        {
            // Batting-order and defense changes work on the fielder list, so only the first button
            // stays usable during them.
            case MemberFieldController.MemberChangeMode.BattingOrderChange:
            case MemberFieldController.MemberChangeMode.DefenseChange:
                for (int index = 0; index < this.MemberDisplayChangeButtonList.Count; ++index)
                {
                    if (index == 0)
                        this.MemberDisplayChangeButtonList[index].interactable = true;
                    else
                        this.MemberDisplayChangeButtonList[index].interactable = false;
                }
                break;
            // Member change swaps across lists, so every list must stay reachable.
            case MemberFieldController.MemberChangeMode.MemberChange:
                using (List<Button>.Enumerator enumerator = this.MemberDisplayChangeButtonList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                        enumerator.Current.interactable = true;
                    break;
                }
            // None and Waiting disable only the button for the list on screen. Example: with the
            // pitcher list shown, button 1 is off and buttons 0, 2 and 3 are on.
            default:
                int num = 0;
                using (List<Button>.Enumerator enumerator = this.MemberDisplayChangeButtonList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Button current = enumerator.Current;
                        if (num == (int) this.currentDisplayMemberType)
                            current.interactable = false;
                        else
                            current.interactable = true;
                        ++num;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Recomputes the team powers from the live lists and writes each difference to the pre*
    /// baselines as a signed, coloured text. Scenes other than main and MyTeam get the -1.0
    /// sentinel and their texts are left unchanged.
    /// </summary>
    private void displayTeamPowerChangeValue()
    {
        double teamPower;
        double knockPower;
        double mobilityPower;
        double defencePower;
        double pitcherPower;
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
                teamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                knockPower = GameDataCalculate.GetKnockPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                mobilityPower = GameDataCalculate.GetMobilityPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                defencePower = GameDataCalculate.GetDefencePower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.SubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                pitcherPower = GameDataCalculate.GetPitcherPower(SingletonMonoBehaviour<GameData>.Instance.FielderList, SingletonMonoBehaviour<GameData>.Instance.PitcherList, GameDataCalculate.TeamType.MyTeam, true);
                // Left alignment makes room for the change text next to the team power; accept and
                // back restore center alignment.
                this.TeamPowerText.alignment = TextAnchor.MiddleLeft;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                teamPower = GameDataCalculate.CalculateTeamPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                knockPower = GameDataCalculate.GetKnockPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                mobilityPower = GameDataCalculate.GetMobilityPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                defencePower = GameDataCalculate.GetDefencePower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List, GameDataCalculate.TeamType.MyTeam, true);
                pitcherPower = GameDataCalculate.GetPitcherPower(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList, SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList, GameDataCalculate.TeamType.MyTeam, true);
                this.TeamPowerText.alignment = TextAnchor.MiddleLeft;
                break;
            default:
                teamPower = -1.0;
                knockPower = -1.0;
                mobilityPower = -1.0;
                defencePower = -1.0;
                pitcherPower = -1.0;
                break;
        }
        // Equals(-1.0) is the sentinel check. Example: if FloorToDouble turns the difference into
        // -12, the text shows "-12" in red rich text in parentheses; a result of 0 shows "+0" in
        // blue.
        if (!teamPower.Equals(-1.0))
        {
            double num = GameDataCalculate.FloorToDouble(teamPower - this.preTeamPower, 0);
            if (num < 0.0)
                this.TeamPowerUpText.text = "(<color=#ff0000>-" + Math.Abs(num).ToString() + "</color>)";
            else
                this.TeamPowerUpText.text = "(<color=#0000ff>+" + num.ToString() + "</color>)";
        }
        if (!knockPower.Equals(-1.0))
        {
            double num = GameDataCalculate.FloorToDouble(knockPower - this.preKnockPower, 0);
            if (num < 0.0)
                this.KnockPowerUpText.text = "(<color=#ff0000>-" + Math.Abs(num).ToString() + "</color>)";
            else
                this.KnockPowerUpText.text = "(<color=#0000ff>+" + num.ToString() + "</color>)";
        }
        if (!mobilityPower.Equals(-1.0))
        {
            double num = GameDataCalculate.FloorToDouble(mobilityPower - this.preMobilityPower, 0);
            if (num < 0.0)
                this.MobilityPowerUpText.text = "(<color=#ff0000>-" + Math.Abs(num).ToString() + "</color>)";
            else
                this.MobilityPowerUpText.text = "(<color=#0000ff>+" + num.ToString() + "</color>)";
        }
        if (!defencePower.Equals(-1.0))
        {
            double num = GameDataCalculate.FloorToDouble(defencePower - this.preDefencePower, 0);
            if (num < 0.0)
                this.DefencePowerUpText.text = "(<color=#ff0000>-" + Math.Abs(num).ToString() + "</color>)";
            else
                this.DefencePowerUpText.text = "(<color=#0000ff>+" + num.ToString() + "</color>)";
        }
        // Pitcher power is written last, so the early return ends the method without skipping any
        // other text.
        if (pitcherPower.Equals(-1.0))
            return;
        double num1 = GameDataCalculate.FloorToDouble(pitcherPower - this.prePitcherPower, 0);
        if (num1 < 0.0)
            this.PitcherPowerUpText.text = "(<color=#ff0000>-" + Math.Abs(num1).ToString() + "</color>)";
        else
            this.PitcherPowerUpText.text = "(<color=#0000ff>+" + num1.ToString() + "</color>)";
    }

    /// <summary>
    /// Empties the five change texts, used once the baseline is current again after accept or back.
    /// </summary>
    private void resetUpValueText()
    {
        this.TeamPowerUpText.text = string.Empty;
        this.KnockPowerUpText.text = string.Empty;
        this.MobilityPowerUpText.text = string.Empty;
        this.DefencePowerUpText.text = string.Empty;
        this.PitcherPowerUpText.text = string.Empty;
    }

    /// <summary>
    /// Lets only third-grade members be clicked. It reads the main lists and the main
    /// DisplayMemberType regardless of _TeamType, and rows that are not active in the hierarchy are
    /// left untouched.
    /// </summary>
    public void SetMemberRowButtonOnlyGrad3Member()
    {
        List<MemberData> memberDataList;
        switch (SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType)
        {
            case MemberFieldController.DisplayMemberType.Fielder:
                memberDataList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                break;
            case MemberFieldController.DisplayMemberType.Pitcher:
                memberDataList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                break;
            case MemberFieldController.DisplayMemberType.Sub:
                memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                break;
            default:
                memberDataList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                break;
        }
        // Walks the list length, so it assumes the list has no more entries than there are rows.
        for (int index = 0; index < memberDataList.Count; ++index)
        {
            if (this.MemberGameObjectList[index].activeInHierarchy)
            {
                if (memberDataList[index].Grade != 3)
                    this.MemberGameObjectList[index].GetComponent<Button>().interactable = false;
                else
                    this.MemberGameObjectList[index].GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Toggles the scene's stored pattern between Sg and Value and redraws the grid; main and draft
    /// scenes share one stored setting.
    /// </summary>
    public void OnClick_DisplayChangeButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                if (SingletonMonoBehaviour<GameData>.Instance.DisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                if (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                if (SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                if (SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                if (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            case MemberFieldController.SceneType.CpuScene:
                if (SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            default:
                if (SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                {
                    SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                    break;
                }
                SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
        }
        // Only the grid is redrawn, and the header icons with it; row headers and lists are
        // unchanged.
        this.displayStatus();
    }

    /// <summary>
    /// Cycles the scene's stored display type Fielder, Pitcher, Defense, BattingOrder and back to
    /// Fielder, then redraws. Any value other than the first three goes to Fielder.
    /// </summary>
    public void OnClick_DisplayStatusChangeButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        MemberFieldController.DisplayType displayType;
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.DisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.DisplayType;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType)
                {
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
                displayType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayType;
                break;
            case MemberFieldController.SceneType.CpuScene:
                switch (SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayType;
                break;
            default:
                switch (SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType)
                {
                    case MemberFieldController.DisplayType.Fielder:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                        break;
                    case MemberFieldController.DisplayType.Pitcher:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType = MemberFieldController.DisplayType.Defense;
                        break;
                    case MemberFieldController.DisplayType.Defense:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                        break;
                }
                displayType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayType;
                break;
        }
        // displayStatus already updates the header icons, so changeAbilityImage runs twice here;
        // both calls read the same stored type.
        this.displayStatus();
        this.changeAbilityImage(displayType);
    }

    /// <summary>
    /// Switches the shown list: 0 fielder, 1 pitcher, 2 sub, any other index sub2, so Delete can
    /// never be chosen through it. The scene's stored list type is written before the redraw that
    /// reads it.
    /// </summary>
    public void OnClick_ChangeMemberButton(int index)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        MemberFieldController.DisplayMemberType displayMemberType;
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.CpuScene:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType;
                break;
            default:
                switch (index)
                {
                    case 0:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Fielder;
                        break;
                    case 1:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Pitcher;
                        break;
                    case 2:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub;
                        break;
                    default:
                        SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType = MemberFieldController.DisplayMemberType.Sub2;
                        break;
                }
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType;
                break;
        }
        // Set before the button update so the right button is disabled; SetMemberData then sets it
        // again from the team-type lookup.
        this.currentDisplayMemberType = displayMemberType;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
        // A redraw is needed here because the rows show the newly chosen list.
        this.SetMemberData();
        // Shows or hides the selection frame depending on whether the new list is the one the
        // selection came from.
        this.selectMember(displayMemberType);
        // Only the draft scene limits row buttons to third-grade members, and it has to be
        // reapplied after each list change.
        if (this._SceneType != MemberFieldController.SceneType.DraftScene)
            return;
        this.SetMemberRowButtonOnlyGrad3Member();
    }

    /// <summary>
    /// Handles a click on row index (1-based). In main and MyTeam scenes it either opens a detail
    /// scene or collects two picks and swaps; in default-member and draft scenes it selects the row
    /// and raises OnClickMember; other scenes only play the click sound.
    /// </summary>
    public void OnClick_Member(int index)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        MemberFieldController.DisplayMemberType displayMemberType;
        // The list type comes from the scene's stored setting, which the list-switch handler
        // writes for the same scene.
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.DraftScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType;
                break;
            case MemberFieldController.SceneType.EnemyTeamScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.MyTeamScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.ScoutScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.DeletememberScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DeleteMemberSceneDisplayMemberType;
                break;
            case MemberFieldController.SceneType.CpuScene:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.CpuTeamSceneDisplayMemberType;
                break;
            default:
                displayMemberType = SingletonMonoBehaviour<GameData>.Instance.DefaultMemberSceneDisplayMemberType;
                break;
        }
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.MyTeamScene:
                List<MemberData> fielderList;
                List<MemberData> pitcherList;
                List<MemberData> subList;
                List<MemberData> sub2List;
                // The MyTeam scene edits the MyTeam lists and the main scene the main lists; these
                // are the live GameData lists, edited in place.
                if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                {
                    fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                    pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                    subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                    sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                }
                else
                {
                    fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                }
                switch (this.memberChangeMode)
                {
                    // With no change mode active, a click opens a detail scene. The list code and
                    // row are passed through a static list, [type, 1-based row], for the next
                    // scene to read.
                    case MemberFieldController.MemberChangeMode.None:
                        if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                        {
                            MyTeamDetails.TargetMemberPosition = new List<int>();
                            MyTeamDetails.TargetMemberPosition.Add((int)displayMemberType);
                            MyTeamDetails.TargetMemberPosition.Add(index);
                            SceneUtil.SceneChange("S22_MyTeamDetails");
                            break;
                        }
                        ExpExchangeController.UpdateMemberPosition = new List<int>();
                        ExpExchangeController.UpdateMemberPosition.Add((int)displayMemberType);
                        ExpExchangeController.UpdateMemberPosition.Add(index);
                        SceneUtil.SceneChange("S7_ExpExchange");
                        break;
                    // Swaps two rows. The first click only records and highlights; the second
                    // performs the swap and redraws.
                    case MemberFieldController.MemberChangeMode.BattingOrderChange:
                        // The pick is written into row memberSelectCount (0 for the first click, 1
                        // for the second) before the branch, so both picks are in changeMember
                        // when the swap runs.
                        this.changeMember[this.memberSelectCount, 0] = (int)displayMemberType;
                        this.changeMember[this.memberSelectCount, 1] = index;
                        if (this.memberSelectCount == 0)
                        {
                            this.setSelectMember(displayMemberType, index);
                            ++this.memberSelectCount;
                            break;
                        }
                        // Second pick: the frame of the first pick is cleared before the lists
                        // change.
                        this.DeselectMember();
                        List<MemberData> memberDataList5 = new List<MemberData>();
                        // Collects both members before any list is changed, so the writes below
                        // cannot lose either of them.
                        for (int index1 = 0; index1 < 2; ++index1)
                        {
                            switch (this.changeMember[index1, 0])
                            {
                                case 0:
                                    memberDataList5.Add(fielderList[this.changeMember[index1, 1] - 1]);
                                    break;
                                case 1:
                                    memberDataList5.Add(pitcherList[this.changeMember[index1, 1] - 1]);
                                    break;
                                case 2:
                                    memberDataList5.Add(subList[this.changeMember[index1, 1] - 1]);
                                    break;
                                case 3:
                                    memberDataList5.Add(sub2List[this.changeMember[index1, 1] - 1]);
                                    break;
                            }
                        }
                        // Positions are read before the swap because the second assignment below
                        // would otherwise read a position already changed by the first.
                        int position1 = memberDataList5[0].Position;
                        int position2 = memberDataList5[1].Position;
                        // The second member goes into the first pick's slot and the first member
                        // into the second's. The position rule below keeps positions with the
                        // members when both picks are fielders; otherwise each slot keeps its old
                        // position.
                        switch (this.changeMember[0, 0])
                        {
                            case 0:
                                fielderList[this.changeMember[0, 1] - 1] = memberDataList5[1];
                                // Example: fielder A with Position 6 swapped with sub B with
                                // Position 0 gives the fielder slot B with Position 6 and the sub
                                // slot A with Position 0; between two fielders, each keeps its
                                // own.
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    fielderList[this.changeMember[0, 1] - 1].Position = position1;
                                    break;
                                }
                                break;
                            case 1:
                                pitcherList[this.changeMember[0, 1] - 1] = memberDataList5[1];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    pitcherList[this.changeMember[0, 1] - 1].Position = position1;
                                    break;
                                }
                                break;
                            case 2:
                                subList[this.changeMember[0, 1] - 1] = memberDataList5[1];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    subList[this.changeMember[0, 1] - 1].Position = position1;
                                    break;
                                }
                                break;
                            case 3:
                                sub2List[this.changeMember[0, 1] - 1] = memberDataList5[1];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    sub2List[this.changeMember[0, 1] - 1].Position = position1;
                                    break;
                                }
                                break;
                        }
                        switch (this.changeMember[1, 0])
                        {
                            case 0:
                                fielderList[this.changeMember[1, 1] - 1] = memberDataList5[0];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    fielderList[this.changeMember[1, 1] - 1].Position = position2;
                                    break;
                                }
                                break;
                            case 1:
                                pitcherList[this.changeMember[1, 1] - 1] = memberDataList5[0];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    pitcherList[this.changeMember[1, 1] - 1].Position = position2;
                                    break;
                                }
                                break;
                            case 2:
                                subList[this.changeMember[1, 1] - 1] = memberDataList5[0];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    subList[this.changeMember[1, 1] - 1].Position = position2;
                                    break;
                                }
                                break;
                            case 3:
                                sub2List[this.changeMember[1, 1] - 1] = memberDataList5[0];
                                if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                {
                                    sub2List[this.changeMember[1, 1] - 1].Position = position2;
                                    break;
                                }
                                break;
                        }
                        // Count is reset before the redraw so the next click starts a new pair and
                        // the snapshot check below runs.
                        this.memberSelectCount = 0;
                        this.SetMemberData();
                        // The MyTeam scene passes TeamId.Home cast to int and other scenes pass 0.
                        if (this._TeamPowerController != null)
                        {
                            if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                                this._TeamPowerController.DisplayTeamPower((int)TeamId.Home);
                            else
                                this._TeamPowerController.DisplayTeamPower(0);
                        }
                        // The change texts are refreshed after each swap, against the baselines
                        // from the last accept.
                        this.displayTeamPowerChangeValue();
                        break;
                    // Swaps only the positions of two fielders; the members stay in their
                    // batting-order rows, and list codes are ignored because both rows are read
                    // from fielderList.
                    case MemberFieldController.MemberChangeMode.DefenseChange:
                        this.changeMember[this.memberSelectCount, 0] = (int)displayMemberType;
                        this.changeMember[this.memberSelectCount, 1] = index;
                        if (this.memberSelectCount == 0)
                        {
                            this.setSelectMember(displayMemberType, index);
                            ++this.memberSelectCount;
                            break;
                        }
                        this.DeselectMember();
                        List<MemberData> source = new List<MemberData>();
                        List<MemberData> memberDataList6 = new List<MemberData>();
                        for (int index1 = 0; index1 < 2; ++index1)
                        {
                            // The deep copy holds the positions as they were, so the second
                            // assignment below reads the original position and not the one just
                            // written. The copy is made inside the loop, and both copies are taken
                            // before any change.
                            source = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderList);
                            memberDataList6.Add(source[this.changeMember[index1, 1] - 1]);
                        }
                        // Example: row 1 with Position 3 and row 5 with Position 7 end as row 1
                        // Position 7 and row 5 Position 3.
                        fielderList[this.changeMember[0, 1] - 1].Position = memberDataList6[1].Position;
                        fielderList[this.changeMember[1, 1] - 1].Position = memberDataList6[0].Position;
                        this.memberSelectCount = 0;
                        this.SetMemberData();
                        if (this._TeamPowerController != null)
                        {
                            if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                                this._TeamPowerController.DisplayTeamPower((int)TeamId.Home);
                            else
                                this._TeamPowerController.DisplayTeamPower(0);
                        }
                        this.displayTeamPowerChangeValue();
                        break;
                    // Swaps members across lists. When both picks are fielders nothing is swapped,
                    // memberSelectCount stays at 1, and the next click overwrites the second pick.
                    case MemberFieldController.MemberChangeMode.MemberChange:
                        this.changeMember[this.memberSelectCount, 0] = (int)displayMemberType;
                        this.changeMember[this.memberSelectCount, 1] = index;
                        if (this.memberSelectCount == 0)
                        {
                            // Clears the highlight of an earlier pair, which a completed swap
                            // leaves in place.
                            this.DeselectMember();
                            this.setSelectMember(displayMemberType, index);
                            ++this.memberSelectCount;
                        }
                        else if (this.memberSelectCount != 0)
                        {
                            // A swap needs at least one pick outside the fielder list, so within
                            // this branch the repeated test below is always true and both moved
                            // members take the slot's old position.
                            if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                            {
                                this.DeselectMember();
                                List<MemberData> memberDataList7 = new List<MemberData>();
                                for (int index1 = 0; index1 < 2; ++index1)
                                {
                                    switch (this.changeMember[index1, 0])
                                    {
                                        case 0:
                                            memberDataList7.Add(fielderList[this.changeMember[index1, 1] - 1]);
                                            break;
                                        case 1:
                                            memberDataList7.Add(pitcherList[this.changeMember[index1, 1] - 1]);
                                            break;
                                        case 2:
                                            memberDataList7.Add(subList[this.changeMember[index1, 1] - 1]);
                                            break;
                                        case 3:
                                            memberDataList7.Add(sub2List[this.changeMember[index1, 1] - 1]);
                                            break;
                                    }
                                }
                                int position3 = memberDataList7[0].Position;
                                int position4 = memberDataList7[1].Position;
                                switch (this.changeMember[0, 0])
                                {
                                    case 0:
                                        fielderList[this.changeMember[0, 1] - 1] = memberDataList7[1];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            fielderList[this.changeMember[0, 1] - 1].Position = position3;
                                            break;
                                        }
                                        break;
                                    case 1:
                                        pitcherList[this.changeMember[0, 1] - 1] = memberDataList7[1];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            pitcherList[this.changeMember[0, 1] - 1].Position = position3;
                                            break;
                                        }
                                        break;
                                    case 2:
                                        subList[this.changeMember[0, 1] - 1] = memberDataList7[1];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            subList[this.changeMember[0, 1] - 1].Position = position3;
                                            break;
                                        }
                                        break;
                                    case 3:
                                        sub2List[this.changeMember[0, 1] - 1] = memberDataList7[1];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            sub2List[this.changeMember[0, 1] - 1].Position = position3;
                                            break;
                                        }
                                        break;
                                }
                                switch (this.changeMember[1, 0])
                                {
                                    case 0:
                                        fielderList[this.changeMember[1, 1] - 1] = memberDataList7[0];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            fielderList[this.changeMember[1, 1] - 1].Position = position4;
                                            break;
                                        }
                                        break;
                                    case 1:
                                        pitcherList[this.changeMember[1, 1] - 1] = memberDataList7[0];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            pitcherList[this.changeMember[1, 1] - 1].Position = position4;
                                            break;
                                        }
                                        break;
                                    case 2:
                                        subList[this.changeMember[1, 1] - 1] = memberDataList7[0];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            subList[this.changeMember[1, 1] - 1].Position = position4;
                                            break;
                                        }
                                        break;
                                    case 3:
                                        sub2List[this.changeMember[1, 1] - 1] = memberDataList7[0];
                                        if (this.changeMember[0, 0] != 0 || this.changeMember[1, 0] != 0)
                                        {
                                            sub2List[this.changeMember[1, 1] - 1].Position = position4;
                                            break;
                                        }
                                        break;
                                }
                                // After the swap the view returns to the first pick's list, and
                                // that slot, now holding the second member, is highlighted.
                                // Example: pitcher row 2 then sub row 4 leaves the pitcher list
                                // shown with row 2 framed.
                                MemberFieldController.DisplayMemberType displayMemberType1;
                                switch (this.changeMember[0, 0])
                                {
                                    case 0:
                                        displayMemberType1 = MemberFieldController.DisplayMemberType.Fielder;
                                        break;
                                    case 1:
                                        displayMemberType1 = MemberFieldController.DisplayMemberType.Pitcher;
                                        break;
                                    case 2:
                                        displayMemberType1 = MemberFieldController.DisplayMemberType.Sub;
                                        break;
                                    default:
                                        displayMemberType1 = MemberFieldController.DisplayMemberType.Sub2;
                                        break;
                                }
                                // The list type is written to the setting SetMemberData reads for
                                // this scene, so the redraw shows the list just chosen.
                                if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                                {
                                    SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType = displayMemberType1;
                                    this.setSelectMember(SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayMemberType, this.changeMember[0, 1]);
                                }
                                else
                                {
                                    SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType = displayMemberType1;
                                    this.setSelectMember(SingletonMonoBehaviour<GameData>.Instance.DisplayMemberType, this.changeMember[0, 1]);
                                }
                                this.memberSelectCount = 0;
                                this.SetMemberData();
                                if (this._TeamPowerController != null)
                                {
                                    if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                                        this._TeamPowerController.DisplayTeamPower((int)TeamId.Home);
                                    else
                                        this._TeamPowerController.DisplayTeamPower(0);
                                }
                                this.displayTeamPowerChangeValue();
                            }
                        }
                        this.OnMemberChanged();
                        break;
                }
                // After a completed swap, the live lists are compared with the snapshot entry by
                // entry in the flattened order; any differing serial id or position tints the
                // reset and accept buttons.
                if (this.memberSelectCount == 0)
                {
                    switch (this.memberChangeMode)
                    {
                        case MemberFieldController.MemberChangeMode.BattingOrderChange:
                        case MemberFieldController.MemberChangeMode.DefenseChange:
                        case MemberFieldController.MemberChangeMode.MemberChange:
                            int num = 0;
                            bool flag = false;
                            for (int index1 = 0; index1 < 4; ++index1)
                            {
                                List<MemberData> memberDataList7;
                                switch (index1)
                                {
                                    case 0:
                                        memberDataList7 = fielderList;
                                        break;
                                    case 1:
                                        memberDataList7 = pitcherList;
                                        break;
                                    case 2:
                                        memberDataList7 = subList;
                                        break;
                                    default:
                                        memberDataList7 = sub2List;
                                        break;
                                }
                                foreach (MemberData member in memberDataList7)
                                {
                                    // The comparison walks the live lists and indexes the snapshot
                                    // with the same counter, so it assumes the four lists hold no
                                    // more members in total than when the snapshot was taken.
                                    if (this.copySerialIdList[num] != member.SerialId || this.copyPositionList[num] != member.Position)
                                    {
                                        flag = true;
                                        this.changeTacticsImageColor(true);
                                        break;
                                    }
                                    ++num;
                                }
                                if (flag)
                                    break;
                            }
                            // No difference means the edits returned to the snapshot, so the tint
                            // is cleared.
                            if (!flag)
                            {
                                this.changeTacticsImageColor(false);
                                break;
                            }
                            break;
                    }
                }
                break;
            // In these scenes a click only selects: any earlier frame is cleared, the new row is
            // framed and the listener gets the list type and 1-based row.
            case MemberFieldController.SceneType.DefaultMemberScene:
            case MemberFieldController.SceneType.DraftScene:
                this.DeselectMember();
                this.setSelectMember(displayMemberType, index);
                this.OnClickMember(displayMemberType, index);
                break;
        }
    }

    /// <summary>
    /// Tints the reset and accept buttons to flag unsaved changes when true, and restores white
    /// when false.
    /// </summary>
    private void changeTacticsImageColor(bool flg)
    {
        if (flg)
        {
            this.ResetButtonImage.color = Color.yellow;
            this.AcceptMemberImage.color = Color.red;
        }
        else
        {
            this.ResetButtonImage.color = Color.white;
            this.AcceptMemberImage.color = Color.white;
        }
    }

    /// <summary>
    /// Enters batting-order mode; a second press while already in it returns at once so a pending
    /// first pick is kept. The click sound comes from OnClick_ChangeMemberButton.
    /// </summary>
    public void OnClick_BattingOrderChangeButton()
    {
        if (this.memberChangeMode == MemberFieldController.MemberChangeMode.BattingOrderChange)
            return;
        this.DeselectMember();
        this.memberSelectCount = 0;
        this.memberChangeMode = MemberFieldController.MemberChangeMode.BattingOrderChange;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
        // Switches the view to the fielder list, the only list this mode allows.
        this.OnClick_ChangeMemberButton(0);
    }

    /// <summary>
    /// Enters defense mode; like batting-order mode it starts a new pair and switches the view to
    /// the fielder list.
    /// </summary>
    public void OnClick_DefenseChangeButton()
    {
        if (this.memberChangeMode == MemberFieldController.MemberChangeMode.DefenseChange)
            return;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        this.DeselectMember();
        this.memberSelectCount = 0;
        this.memberChangeMode = MemberFieldController.MemberChangeMode.DefenseChange;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
        this.OnClick_ChangeMemberButton(0);
    }

    /// <summary>
    /// Enters member change mode without switching the list on screen, and with all list buttons
    /// usable.
    /// </summary>
    public void OnClick_MemberChangeButton()
    {
        if (this.memberChangeMode == MemberFieldController.MemberChangeMode.MemberChange)
            return;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        this.DeselectMember();
        this.memberSelectCount = 0;
        this.memberChangeMode = MemberFieldController.MemberChangeMode.MemberChange;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
    }

    /// <summary>
    /// Also enters member change mode, but without the early return and without clearing the
    /// selection, so a frame from an earlier pick can stay visible while the pick count starts
    /// over.
    /// </summary>
    public void OnClick_OrderChangeButton()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        this.memberSelectCount = 0;
        this.memberChangeMode = MemberFieldController.MemberChangeMode.MemberChange;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
    }

    /// <summary>
    /// Puts the controller into Waiting mode, refreshes the change texts and re-runs the snapshot
    /// comparison on the current lists, so the buttons reflect any reordering already made to them.
    /// </summary>
    public void OnClick_AutoSortInfomationYes()
    {
        if (this.isButtonPressed)
            return;
        this.isButtonPressed = true;
        this.memberSelectCount = 0;
        this.DeselectMember();
        this.displayTeamPowerChangeValue();
        // Waiting has no case in OnClick_Member's mode switch, so row clicks change nothing until
        // another mode is chosen.
        this.memberChangeMode = MemberFieldController.MemberChangeMode.Waiting;
        this.setMemberDisplayChangeButtonInteractable(MemberFieldController.MemberChangeMode.Waiting);
        List<MemberData> fielderList;
        List<MemberData> pitcherList;
        List<MemberData> subList;
        List<MemberData> sub2List;
        if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
        {
            fielderList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
            pitcherList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
            subList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
            sub2List = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
        }
        else
        {
            fielderList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
            pitcherList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
            subList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
            sub2List = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
        }
        // Same flattened comparison as after a swap, with the same assumption about list lengths.
        int num = 0;
        bool flag = false;
        for (int index1 = 0; index1 < 4; ++index1)
        {
            List<MemberData> shownList;
            switch (index1)
            {
                case 0:
                    shownList = fielderList;
                    break;
                case 1:
                    shownList = pitcherList;
                    break;
                case 2:
                    shownList = subList;
                    break;
                default:
                    shownList = sub2List;
                    break;
            }
            foreach (MemberData member in shownList)
            {
                if (this.copySerialIdList[num] != member.SerialId || this.copyPositionList[num] != member.Position)
                {
                    flag = true;
                    this.changeTacticsImageColor(true);
                    break;
                }
                ++num;
            }
            if (flag)
                break;
        }
        if (!flag)
            this.changeTacticsImageColor(false);
        this.isButtonPressed = false;
    }

    /// <summary>
    /// Reverts the live lists from deep copies of the snapshot, so further edits still cannot reach
    /// the snapshot itself, and saves them, since an auto sort has already saved its order.
    /// </summary>
    public void OnClick_ResetMemberChangeButton()
    {
        // The switch restores the lists for every team type, unlike the back button, which
        // restores only the main and MyTeam teams.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        switch (this._TeamType)
        {
            case MemberFieldController.TeamType.MainTeam:
                SingletonMonoBehaviour<GameData>.Instance.FielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.PitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
            case MemberFieldController.TeamType.EnemyTeam:
                SingletonMonoBehaviour<GameData>.Instance.EnemyFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.EnemyPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.EnemySubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.EnemySub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
            case MemberFieldController.TeamType.MyTeam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
            case MemberFieldController.TeamType.CpuTeam:
                SingletonMonoBehaviour<GameData>.Instance.CpuFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.CpuPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.CpuSubList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.CpuSub2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.FielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.PitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
        }
        // The restored lists are saved at once, before the redraw.
        SingletonMonoBehaviour<GameData>.Instance.Save();
        this.SetMemberData();
        if (this._TeamPowerController != null)
        {
            if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                this._TeamPowerController.DisplayTeamPower((int)TeamId.Home);
            else
                this._TeamPowerController.DisplayTeamPower(0);
        }
        // Differences are measured against the baselines, which were taken together with the
        // snapshot, so after a restore the change texts compare the snapshot with itself.
        this.displayTeamPowerChangeValue();
        this.DeselectMember();
        this.changeTacticsImageColor(false);
        this.memberSelectCount = 0;
        // Ends in Waiting mode, so row clicks are ignored until a change mode is chosen again.
        this.memberChangeMode = MemberFieldController.MemberChangeMode.Waiting;
        this.setMemberDisplayChangeButtonInteractable(MemberFieldController.MemberChangeMode.Waiting);
    }

    /// <summary>
    /// Saves the live lists and makes them the new snapshot and baseline, then returns to None
    /// mode.
    /// </summary>
    public void OnClick_MemberChangeAcceptButton()
    {
        if (this.isButtonPressed)
            return;
        this.isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
        // Saving comes before copyMemberList so the snapshot taken next matches what was just
        // saved.
        SingletonMonoBehaviour<GameData>.Instance.Save();
        this.copyMemberList();
        // New baselines come from the saved lists, so later change texts measure only changes made
        // after this accept.
        this.setDefaultTeamPower();
        this.resetUpValueText();
        this.SetMemberData();
        this.memberChangeMode = MemberFieldController.MemberChangeMode.None;
        this.setMemberDisplayChangeButtonInteractable(this.memberChangeMode);
        this.DeselectMember();
        this.changeTacticsImageColor(false);
        // Only the main and MyTeam scenes show change values, so only they need the alignment
        // restored.
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.MyTeamScene:
                this.TeamPowerText.alignment = TextAnchor.MiddleCenter;
                break;
        }
        this.isButtonPressed = false;
    }

    /// <summary>
    /// Restores from the snapshot and saves it, since an auto sort has already saved its order.
    /// Only main and MyTeam teams are restored; other team types keep their edits.
    /// </summary>
    public void OnClick_OrderChangeBackButton()
    {
        // Returns to None mode with the snapshot restored and the change texts emptied, using the
        // cancel sound instead of the click sound.
        if (this.isButtonPressed)
            return;
        this.isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
        switch (this._TeamType)
        {
            case MemberFieldController.TeamType.MainTeam:
                SingletonMonoBehaviour<GameData>.Instance.FielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.PitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.SubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
            case MemberFieldController.TeamType.MyTeam:
                SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyFielderList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copyPitcherList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySubList);
                SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.copySub2List);
                break;
        }
        // Saved for every team type, including those whose lists were not restored above.
        SingletonMonoBehaviour<GameData>.Instance.Save();
        this.SetMemberData();
        if (this._TeamPowerController != null)
        {
            if (this._SceneType == MemberFieldController.SceneType.MyTeamScene)
                this._TeamPowerController.DisplayTeamPower((int)TeamId.Home);
            else
                this._TeamPowerController.DisplayTeamPower(0);
        }
        // Texts are emptied rather than recomputed, since after a restore the baselines are
        // current again.
        this.resetUpValueText();
        this.DeselectMember();
        this.changeTacticsImageColor(false);
        this.memberSelectCount = 0;
        // None mode makes row clicks open detail scenes again.
        this.memberChangeMode = MemberFieldController.MemberChangeMode.None;
        this.setMemberDisplayChangeButtonInteractable(MemberFieldController.MemberChangeMode.None);
        switch (this._SceneType)
        {
            case MemberFieldController.SceneType.MainScene:
            case MemberFieldController.SceneType.MyTeamScene:
                this.TeamPowerText.alignment = TextAnchor.MiddleCenter;
                break;
        }
        this.isButtonPressed = false;
    }

    /// <summary>
    /// Values 0 to 3 double as list codes in changeMember and as list-switch button indexes, so
    /// their order must not change; Delete (4) is shown as the second sub list.
    /// </summary>
    public enum DisplayMemberType
    {
        Fielder,
        Pitcher,
        Sub,
        Sub2,
        Delete,
    }

    /// <summary>
    /// Sg shows grade strings and Value shows floored numbers; the click handler toggles between
    /// the two.
    /// </summary>
    public enum DisplayPattern
    {
        Sg,
        Value,
    }

    /// <summary>
    /// Order of the status views; OnClick_DisplayStatusChangeButton cycles through them in this
    /// order.
    /// </summary>
    public enum DisplayType
    {
        Fielder,
        Pitcher,
        Defense,
        BattingOrder,
    }

    /// <summary>
    /// Waiting is set by auto sort and reset, and OnClick_Member has no handling for it, so row
    /// clicks do nothing in that mode.
    /// </summary>
    private enum MemberChangeMode
    {
        None,
        BattingOrderChange,
        DefenseChange,
        MemberChange,
        Waiting,
    }

    /// <summary>
    /// Scene kinds set in the inspector; main and draft scenes share the main display settings, and
    /// each other scene has its own stored settings.
    /// </summary>
    public enum SceneType
    {
        MainScene,
        ScoutScene,
        MyTeamScene,
        EnemyTeamScene,
        DeletememberScene,
        DefaultMemberScene,
        DraftScene,
        CpuScene,
    }

    /// <summary>
    /// Team whose GameData lists are shown and edited; each value selects its own set of four
    /// lists.
    /// </summary>
    public enum TeamType
    {
        MainTeam,
        EnemyTeam,
        MyTeam,
        CpuTeam,
    }
}
