/*
 * Runs the draft screen, where one candidate from the shown lists is picked and added to the
 * player's team. Start saves the current scene, sets the field display and checks whether any
 * candidate is in grade 3. If a pick was already saved, Start replays the Yes step at once;
 * otherwise only grade-3 rows accept clicks. A row click stores the list and index in GameData and
 * opens Confirm, and Yes rates the pick, loads story text and sets the flags that Update waits on.
 * Update then either sends a duplicate to its own scene or inserts the member, advances the turn
 * and saves before leaving.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

public class DraftController : MonoBehaviour
{
    public GameObject Selected;
    public GameObject Confirm;
    public GameObject MainField;
    public GameObject ConfirmUpdateMemberObj;
    public GameObject ResultInfomationObj;
    public GameObject InfomationPanel;
    public GameObject ComparisonPanel;
    public GameObject MyTeamStatusList;
    public GameObject TitleField;

    public Text ConfirmUpdateMemberText;
    public Text ResultInfomationText;

    public MemberFieldController _MemberFieldController;

    /// <summary>
    /// Set by OnClick_YesButton and cleared by Update on the click that acquires the member, so
    /// each pick is processed once.
    /// </summary>
    private bool selectFlg = false;
    /// <summary>
    /// Candidate being drafted; set from the clicked row in OnClickMember or restored from the
    /// saved list id and index in getDraftRaning.
    /// </summary>
    private MemberData draftMember;
    private string draftMemberName;
    /// <summary>
    /// Team list and position of the existing member whose MemberId matches the candidate, filled
    /// by checkMyTeamTeamId and read by OnClick_UpdateMemberButtonYes to overwrite that slot.
    /// </summary>
    private List<MemberData> changeList;
    private int changeIndex;
    private TextController textController;
    /// <summary>
    /// Becomes true once OnClick_YesButton has prepared the result; Update ignores the acquisition
    /// click until then.
    /// </summary>
    private bool setFlg = false;
    /// <summary>
    /// Keeps the delight sound to one play, since CurrentLine can stay at the same value for many
    /// frames.
    /// </summary>
    private bool delightFlg = false;
    private bool findGrade3Member = false;
    /// <summary>
    /// With no grade-3 candidates, the first click shows InfomationPanel and sets this; the next
    /// click leaves the scene.
    /// </summary>
    private bool notDraftConfirm = false;
    /// <summary>
    /// Stops the no-candidate exit from advancing the turn and changing scene again on later
    /// clicks.
    /// </summary>
    private bool lockFlg = false;
    /// <summary>
    /// Blocks a handler from running while another is inside its body; OnClick_ResultInfomationYes
    /// leaves it set, so every guarded handler ignores input until the scene changes.
    /// </summary>
    private bool isButtonPressed = false;

    /// <summary>
    /// Subscribing here and removing in OnDisable keeps one handler attached however often the
    /// component is enabled.
    /// </summary>
    void OnEnable()
    {
        _MemberFieldController.OnClickMember += OnClickMember;
    }

    void OnDisable()
    {
        _MemberFieldController.OnClickMember -= OnClickMember;
    }

    void Start () {

        SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(AdGenerationBannerManager.RegistId.BottomId);

        // The scene id is written and saved first, so the stored state names the draft scene
        // before any pick is made.
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)Common.ScenesId.DraftScene;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        SingletonMonoBehaviour<GameData>.Instance.DisplayPattern = MemberFieldController.DisplayPattern.Sg;
        SingletonMonoBehaviour<GameData>.Instance.DisplayType = MemberFieldController.DisplayType.Fielder;

        _MemberFieldController.DisplayStart();

        // Computed once; Update reads it every frame to choose between the draft flow and the
        // no-candidate flow.
        findGrade3Member = isFindGrade3member();

        // A saved IsSelectDraftMember means a pick was confirmed earlier; calling
        // OnClick_YesButton directly skips its click sound and, through getDraftRaning, restores
        // the candidate from the stored list id and index.
        if (SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember)
        {
            OnClick_YesButton();
        }
        else
        {
            _MemberFieldController.SetMemberRowButtonOnlyGrad3Member();
        }
    }

    void Update () {

        if (setFlg && !delightFlg && textController != null)
        {
            if (textController.CurrentLine == 9)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
                delightFlg = true;
            }
        }

        // Checked before the block below sets notDraftConfirm, so the first click only opens the
        // panel and a second click advances the turn, saves and moves to school entry.
        if (!lockFlg && notDraftConfirm && !findGrade3Member && Input.GetMouseButtonDown(0))
        {
            lockFlg = true;
            GameDataUpdate.NextTurn();
            SingletonMonoBehaviour<GameData>.Instance.Save();
            AdManager.HideBanner(AdManager.BannerPosition.Bottom);
            SceneUtil.SceneChange("S29_SchoolEntry");
        }

        // Runs on every click while no grade-3 candidate exists, including the click that leaves
        // the scene.
        if (!findGrade3Member && Input.GetMouseButtonDown(0))
        {
            InfomationPanel.SetActive(true);
            notDraftConfirm = true;
        }

        // This needs the whole story, if the turn has one, to be shown and selectFlg to be set.
        // selectFlg is cleared at once, so the acquisition runs only once per pick.
        if (Input.GetMouseButtonDown(0) && setFlg && (textController == null || textController.IsCompleteDisplayAllTexts) && selectFlg)
        {
            if (Input.GetMouseButtonDown(0)) //誤タッチで飛ばされないための対策
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
                selectFlg = false;
                // On a match, checkMyTeamTeamId has already written DraftMember and the matching
                // team list and index into GameData, so they are in place when the duplicate scene
                // is loaded.
                if (checkMyTeamTeamId()) //同じteamidのドラフト選手が存在した場合
                {
                    // draftメンバー情報を保持
                    SingletonMonoBehaviour<GameData>.Instance.DraftMember = draftMember;
                    SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene = (int)Common.ScenesId.DraftScene;
                    SceneUtil.SceneChange("S27_DeleteDuplicateMember");
                }
                else
                {
                    //選手を獲得する
                    SingletonMonoBehaviour<DbData>.Instance.InsertMyTeamMember(draftMember);
                    // Set before the branch so the new-member notice is flagged whichever scene
                    // follows.
                    SingletonMonoBehaviour<GameData>.Instance.IsDisplayNewMyTeamMemberInfomation = true;

                    //控えメンバ2人以上スキップする
                    if(ConstValue.Sub2MemberCount <= SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count)
                    {
                        draftMember.Position = (int)MemberPosition.Waiting;
                        SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(draftMember);

                        GameDataUpdate.NextTurn();
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        SceneUtil.SceneChange("S15_DeleteMember");
                    }
                    else
                    {
                        draftMember.Position = (int)MemberPosition.Waiting;
                        SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Add(draftMember);

                        GameDataUpdate.NextTurn();
                        SingletonMonoBehaviour<GameData>.Instance.Save();

                        AdManager.HideBanner(AdManager.BannerPosition.Bottom);
                        SceneUtil.SceneChange("S29_SchoolEntry");
                    }
                }
            }
        }
    }


    /// <summary>
    /// Scans the four candidate lists in order and returns true at the first member with Grade 3;
    /// empty lists, or no grade-3 member at all, give false.
    /// </summary>
    private bool isFindGrade3member()
    {
        for (int i = 0; i < 4; i++)
        {
            List<MemberData> memberList = new List<MemberData>(); 
            switch (i)
            {
                case 0:
                    memberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    break;

                case 1:
                    memberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    break;

                case 2:
                    memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    break;

                case 3:
                    memberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                    break;

                default:
                    break;
            }

            //3年生が1人でもいた場合true
            foreach (MemberData member in memberList)
            {
                if (member.Grade == 3)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks for a team member with the same MemberId as the candidate across five team lists,
    /// including the reward list. For each non-empty list it rereads the candidate from the stored
    /// DraftMemberListId and DraftMemberIndex. It then compares the team member's MemberId, found
    /// by serial id, with the MemberId of the candidate's parameters. Example: with an empty
    /// fielder list and a three-member pitcher list matching at its third entry, it stores index 2
    /// and returns true without reading the later lists.
    /// </summary>
    private bool checkMyTeamTeamId()
    {
        //DigitごとにMyTeamListを一致比較する
        for (int i = 0; i < 5; i++)
        {
            List<MemberData> myTeamList = new List<MemberData>();
            switch (i)
            {
                case 0:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
                    break;

                case 1:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
                    break;

                case 2:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
                    break;

                case 3:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
                    break;

                case 4:
                    myTeamList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
                    break;

                default:
                    break;
            }

            if(0 < myTeamList.Count)
            {
                int myTeamListIndex = 0;
                //DraftmemberListを取得
                List<MemberData> draftMemberList = new List<MemberData>();
                switch (SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId)
                {
                    case (int)Common.UiPositionId.FielderFigure:
                        draftMemberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                        break;

                    case (int)Common.UiPositionId.PitcherFigure:
                        draftMemberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                        break;

                    case (int)Common.UiPositionId.SubFigure1:
                        draftMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                        break;

                    case (int)Common.UiPositionId.SubFigure2:
                        draftMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                        break;

                    default:
                        break;
                }

                // This local shadows the draftMember field; the candidate is reread here and also
                // stored as GameData.DraftMember.
                MemberData draftMember = draftMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex];
                SingletonMonoBehaviour<GameData>.Instance.DraftMember = draftMember;

                foreach (MemberData myTeamMember in myTeamList)
                {

                    //myTeammemberのidを取得する
                    MemberEntity myTeamMemberEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(myTeamMember.SerialId);
                    if (myTeamMemberEntity.MemberId == SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(draftMember.SerialId).MemberId)
                    {
                        //一致したElementを保持
                        changeList = myTeamList;
                        // myTeamListIndex counts elements in foreach order, so it equals the
                        // matched element's position in the list.
                        changeIndex = myTeamListIndex;

                        SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberList = myTeamList;
                        SingletonMonoBehaviour<GameData>.Instance.DraftMyTeamMemberIndex = myTeamListIndex;

                        //一致した瞬間returnする
                        return true;
                    }
                    myTeamListIndex++;
                }
            }
        }

        return false;
    }

    //チームidが一致したときに上書きする場合→ドラフト選手を保存
    public void OnClick_UpdateMemberButtonYes()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        // The replaced slot's Position is read first and written onto draftMember afterwards, so
        // the new member takes over the place the old one held; the member is then inserted into
        // the database and the state saved.
        int changePosition = changeList[changeIndex].Position;
        changeList[changeIndex] = draftMember;
        changeList[changeIndex].Position = changePosition;
        SingletonMonoBehaviour<DbData>.Instance.InsertMyTeamMember(draftMember);
        SingletonMonoBehaviour<GameData>.Instance.Save();

        ConfirmUpdateMemberObj.SetActive(false);
        ResultInfomationObj.SetActive(true);
        ResultInfomationText.text = "上書きしました";

        // 選手獲得を行ったことを主人公メニューに通知する
        SingletonMonoBehaviour<GameData>.Instance.IsDisplayNewMyTeamMemberInfomation = true;

        isButtonPressed = false;
    }

    public void OnClick_UpdateMemberButtonNo()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        // Only switches dialogs; the team lists stay unchanged, and the turn advances when the
        // result dialog is confirmed.
        ConfirmUpdateMemberObj.SetActive(false);
        ResultInfomationObj.SetActive(true);
        ResultInfomationText.text = "上書きせずゲームを終了します";

        isButtonPressed = false;
    }

    //ドラフト結果情報
    public void OnClick_ResultInfomationYes()
    {
        // isButtonPressed is not cleared here, so no guarded handler runs again before the scene
        // change.
        if (isButtonPressed) return;
        isButtonPressed = true;

        AdManager.HideBanner(AdManager.BannerPosition.Bottom);

        GameDataUpdate.NextTurn();
        SingletonMonoBehaviour<GameData>.Instance.Save();

        SceneUtil.SceneChange("S29_SchoolEntry");
    }

    /// <summary>
    /// index is one-based from the field controller, so index 3 selects element 2; any type other
    /// than Fielder, Pitcher and Sub reads SubMember2List. The type and zero-based index are saved
    /// for checkMyTeamTeamId and getDraftRaning to read back.
    /// </summary>
    public void OnClickMember(MemberFieldController.DisplayMemberType displayMemberType, int index)
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        switch (displayMemberType)
        {
            case MemberFieldController.DisplayMemberType.Fielder:
                draftMember = SingletonMonoBehaviour<GameData>.Instance.FielderList[index - 1];
                break;

            case MemberFieldController.DisplayMemberType.Pitcher:
                draftMember = SingletonMonoBehaviour<GameData>.Instance.PitcherList[index - 1];
                break;

            case MemberFieldController.DisplayMemberType.Sub:
                draftMember = SingletonMonoBehaviour<GameData>.Instance.SubMember1List[index - 1];
                break;

            default:
                draftMember = SingletonMonoBehaviour<GameData>.Instance.SubMember2List[index - 1];
                break;
        }
        MemberEntity member = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(draftMember.SerialId);
        draftMemberName = member.Name;

        //保持はした状態で確認ダイアログを表示
        SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId = (int)displayMemberType;
        SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex = index - 1;
        Confirm.SetActive(true);

        isButtonPressed = false;
    }

    /// <summary>
    /// Shows the Selected view, rates the candidate, records rank rewards, builds the story and
    /// saves IsSelectDraftMember as true, so reopening the scene repeats this step instead of
    /// asking again.
    /// </summary>
    public void OnClick_YesButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        if (!SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }

        Confirm.SetActive(false);
        MainField.SetActive(false);
        TitleField.SetActive(false);
        Selected.SetActive(true);
        selectFlg = true;

        // ドラフトランキングの判定
        int tmpDraftRating = getDraftRaning();
        // Rank S sets its achievement entry and its title; A and B share one achievement entry; C,
        // D and F record nothing.
        switch (tmpDraftRating)
        {
            case (int)Common.DraftRank.S: // S
                SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[(int)Common.ScoreAchievement.DraftRankingS] = 1;
                if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[(int)Common.TitleCollection.DraftRankingS])
                {
                    SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[(int)Common.TitleCollection.DraftRankingS] = true;
                }
                break;
            case (int)Common.DraftRank.A:
            case (int)Common.DraftRank.B: // A, B
                SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[(int)Common.ScoreAchievement.DraftRankingAorB] = 1;
                break;
        }

        List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);

        // With no events, textController stays null, and Update then accepts the next click
        // without waiting for text.
        if (0 < eventList.Count)
        {
            List<string> scenarios = new List<string>();
            List<string> picturePathList = new List<string>();

            foreach (EventEntity eventData in eventList)
            {
                // Only events with no enemy team, or enemy team 0, are used; {0} becomes the
                // member's name and {1} the rank's integer value, not a letter.
                if (eventData.EnemyTeamId == 0 || !eventData.EnemyTeamId.HasValue)
                {

                    string tmpEventStr = eventData.Message;
                    tmpEventStr = tmpEventStr.Replace("{0}", draftMemberName);
                    tmpEventStr = tmpEventStr.Replace("{1}", tmpDraftRating.ToString());

                    scenarios.Add(tmpEventStr);
                    picturePathList.Add(eventData.PictureId);
                }
            }

            textController = gameObject.GetComponent<TextController>();
            textController.SetPicturePathList(picturePathList);
            textController.SetScenarios(scenarios);
        }

        setFlg = true;

        SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember = true;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        isButtonPressed = false;
    }

    /// <summary>
    /// Closes Confirm only; the stored list id and index stay until the next row click overwrites
    /// them.
    /// </summary>
    public void OnClick_NoButton()
    {
        if (isButtonPressed) return;
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");

        Confirm.SetActive(false);

        isButtonPressed = false;
    }

    //総合点のランクを取得する
    private int getDraftRaning()
    {
        // On resume, the candidate and name are reloaded from the saved list id and index; on a
        // fresh pick, the field set by OnClickMember is used. The higher of the two total powers
        // is rated, and a tie takes the fielder value. Example: fielder 72.5 and pitcher 88 give
        // 88, which is under 90 and rates B; 95 or more is S, and under 60 is F.
        int result = 0;

        //前回のドラフト情報が存在する場合はそれを使用する
        if (SingletonMonoBehaviour<GameData>.Instance.IsSelectDraftMember)
        {
            List<MemberData> draftMemberList = new List<MemberData>();
            switch (SingletonMonoBehaviour<GameData>.Instance.DraftMemberListId)
            {
                case (int)Common.UiPositionId.FielderFigure:
                    draftMemberList = SingletonMonoBehaviour<GameData>.Instance.FielderList;
                    break;

                case (int)Common.UiPositionId.PitcherFigure:
                    draftMemberList = SingletonMonoBehaviour<GameData>.Instance.PitcherList;
                    break;

                case (int)Common.UiPositionId.SubFigure1:
                    draftMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember1List;
                    break;

                case (int)Common.UiPositionId.SubFigure2:
                    draftMemberList = SingletonMonoBehaviour<GameData>.Instance.SubMember2List;
                    break;

                default:
                    break;
                           
            }

            MemberData member = draftMemberList[SingletonMonoBehaviour<GameData>.Instance.DraftMemberIndex];

            draftMember = member;

            MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(member.SerialId);
            draftMemberName = memberEntity.Name;

        }

        double fielderPower = GameDataCalculate.getFielderTotalPower(draftMember);

        double pitcherPower = GameDataCalculate.getPitcherTotalPower(draftMember);

        double bestPower = 0.0;

        if (fielderPower < pitcherPower)
        {
            bestPower = pitcherPower;
        }
        else
        {
            bestPower = fielderPower;
        }

        if (bestPower < 60.0)
        {
            result = (int)Common.DraftRank.F;
        }
        else if (bestPower < 70.0)
        {
            result = (int)Common.DraftRank.D;
        }
        else if (bestPower < 80.0)
        {
            result = (int)Common.DraftRank.C;
        }
        else if (bestPower < 90.0)
        {
            result = (int)Common.DraftRank.B;
        }
        else if (bestPower < 95.0)
        {
            result = (int)Common.DraftRank.A;
        }
        else
        {
            result = (int)Common.DraftRank.S;
        }

        return result;
    }
}
