/*
 * Runs the starting-lineup screen in two steps. First the player reviews a randomly drawn team,
 * which can be redrawn. Then the player taps one member to boost before play begins.
 * DefaultMemberElection does the draw: it writes the fielder, pitcher and first sub lists into
 * GameData and keeps the members it did not place as the cycle list. The handlers share
 * selectMode, the picked list type and index, and one isButtonPressed flag. Confirming applies the
 * grade and pick bonuses, records collection and used ids, advances the turn and saves, then
 * either goes straight to the main scene or asks about the tutorial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// デフォルトメンバークラス
/// </summary>
public class DefaultMemberController : MonoBehaviour
{	
	public GameObject Buttons;
	public Text TitleText;
	public Text TitleText2;
	public GameObject AcceptPanel;
	public GameObject TutorialPanel;
	public Button MemberResetButton;
	public Button AcceptYesButton;
	public Button AcceptNoButton;
	public Button TutorialYesButton;
	public MemberFieldController _MemberFieldController;
	public TeamPowerController _TeamPowerController;
	
	/// <summary>
	/// List type and index of the member picked in AceSelect mode; updateMemberStatus compares the
	/// index as one higher than a list position when it gives the extra bonus.
	/// </summary>
	MemberFieldController.DisplayMemberType selectMemberType;
	int selectMemberIndex;
	DefaultMemberElection memberElection;
	
	// 二重起動防止
	private bool isButtonPressed;
	/// <summary>
	/// TeamSelect ignores member taps; AceSelect, entered through the start button, lets a tap open
	/// the accept panel.
	/// </summary>
	private enum SelectMode{TeamSelect = 0, AceSelect = 1} ;
	private SelectMode selectMode ;
	
	void OnEnable()
	{
		// Subscribed on enable and removed on disable, so a disabled screen does not receive taps
		// from the field view.
		_MemberFieldController.OnClickMember += OnClickMember;
	}
	
	void OnDisable()
	{
		_MemberFieldController.OnClickMember -= OnClickMember;
	}
	
	void Start()
	{
		GameData.Instance.CurrentScenesId = (int)ScenesId.S3_DefaultMember;

		// 戻るボタンで戻ってきた場合を考慮して上書きする
		GameData.Instance.PreviousScenesId = (int)ScenesId.S3_DefaultMember;
		GameData.Instance.Save();
		
		memberElection = new DefaultMemberElection();
		// The draw runs only the first time this screen opens for the saved game, and the flag is
		// saved at once; returning here later reuses the saved lineup instead of redrawing.
		if(!GameData.Instance.IsSetDefaultMemberData){
			memberElection.StartMemberDecision();
			GameData.Instance.IsSetDefaultMemberData = true;
			GameData.Instance.Save ();
		}

		GameData.Instance.DisplayType = MemberFieldController.DisplayType.Fielder;
		
		AdManager.ShowBanner (AdManager.BannerPosition.Bottom);

		TitleText.text = "チームメンバー";
		TitleText2.text = "このメンバーで開始してよろしいですか？\nよければ<color=#ff0000>「このメンバーで開始」ボタンをタップ</color>してください。";
		selectMode = SelectMode.TeamSelect ;
		
		// 以下、指定した選手を表示する処理
		_MemberFieldController.DisplayStart();
		_TeamPowerController.DisplayTeamPower(0);
	}
	
	/// <summary>
	/// メンバーがクリックされたときに行う処理
	/// </summary>
	public void OnClickMember(MemberFieldController.DisplayMemberType displayMemberType, int index)
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		
		// Taps are ignored while the team is still under review; the flag is cleared before
		// returning so later taps are not blocked.
		if(selectMode == SelectMode.TeamSelect){
			isButtonPressed = false;
			return;
		}
		
		selectMemberType = displayMemberType;
		selectMemberIndex = index;
		AcceptPanel.SetActive(true);
		
		isButtonPressed = false;
	}
	
	/// <summary>
	/// 選手情報入れ替えボタンタップ時の処理
	/// </summary>
	public void OnClick_MemberResetButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		// Redraws the whole lineup and replaces the GameData lists, so the field view is reloaded
		// from them and any highlighted member is cleared.
		memberElection.StartMemberDecision();
		
		// 以下、指定した選手を表示する処理
		_MemberFieldController.SetMemberData();
		_MemberFieldController.DeselectMember();
		_TeamPowerController.DisplayTeamPower(0);
		
		isButtonPressed = false;
	}
	/// <summary>
	/// このメンバーで開始ボタンをタップされたときの処理
	/// </summary>
	public void OnClick_StartWithThisMemberButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		
		// Hides the reset and start buttons, so the lineup can no longer change once the boost
		// choice begins.
		Buttons.SetActive(false);
		TitleText.text = "スター候補選択";
		TitleText2.text = "<color=#ff0000>選手をタップ</color>してください。スター候補の選手は少し能力が高い状態で始まります。";
		
		selectMode = SelectMode.AceSelect ;
		
		// 以下、指定した選手を表示する処理
		_MemberFieldController.DeselectMember();
		
		isButtonPressed = false;
	}
	
	public void OnClick_YesButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		// Never re-enabled here, so the bonuses, collection marks and used ids cannot be applied
		// by a second tap.
		AcceptYesButton.interactable = false ;
		
		// Bonuses and records are written into GameData before NextTurn and the save, so the saved
		// state already holds the boosted team.
		updateMemberStatus();
		setMemeberCollectionData();
		setUsedMember();
		GameDataUpdate.NextTurn();
		
		GameData.Instance.CurrentScenesId = (int)ScenesId.S4_Main;
		GameData.Instance.Save ();
		
		// Cleared before the tutorial call, because OnClick_TutorialYes returns at once while this
		// flag is set.
		isButtonPressed = false;
		
		// On the first round the tutorial is switched on without asking; later rounds show a panel
		// that lets the player choose.
		if(GameData.Instance.RoundCount == 0){
			GameData.Instance.ShowTutorial = true;
			OnClick_TutorialYes();
		} else {
			AcceptPanel.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
			TutorialPanel.SetActive(true);
		}
	}
	
	/// <summary>
	/// Adds to every status of the members in all four lists: +2 for grade 2, +5 for grade 3, and
	/// +5 more for the picked member. For example, a picked grade 3 member gets 10 added, while an
	/// unpicked grade 1 member gets 0 and is skipped.
	/// </summary>
	private void updateMemberStatus(){
		for (int listType = 0; listType < 4; listType++)
		{
			List<MemberData> targetList;
			switch (listType) {
			case 0:
				targetList = GameData.Instance.FielderList;
				break;
			case 1:
				targetList = GameData.Instance.PitcherList;
				break;
			case 2:
				targetList = GameData.Instance.SubMember1List;
				break;
			default:
				targetList = GameData.Instance.SubMember2List;
				break;
			}
			
			int index = 0;
			foreach (MemberData md in targetList)
			{
				double addStatus = 0;
				switch (md.Grade)
				{
				case 2:
					addStatus += 2;
					break;
				case 3:
					addStatus += 5;
					break;
				default:
					break;
				}
				// listType is matched against the enum's integer value, and index 0 in the list
				// matches a stored selectMemberIndex of 1.
				if (listType == (int)selectMemberType && index == selectMemberIndex - 1)
				{
					addStatus += 5;
				}
				
				if (addStatus != 0)
				{
					// ステータス更新
					md.UpdateAllStatus(addStatus);
				}
				index++;
			}
		}
	}
	
	/// <summary>
	/// Marks each member of the fielder, pitcher and first sub lists as collected;
	/// MemberCollectionList is indexed by member id minus one, so id 1 sets entry 0.
	/// </summary>
	private void setMemeberCollectionData(){
		for (int listType = 0; listType < 3; listType++)
		{
			List<MemberData> targetList = new List<MemberData>() ;
			switch (listType) {
			case 0:
				targetList = GameData.Instance.FielderList;
				break;
			case 1:
				targetList = GameData.Instance.PitcherList;
				break;
			case 2:
				targetList = GameData.Instance.SubMember1List;
				break;
			}
			for (int i = 0 ; i < targetList.Count ; i++){
				int memberId = DbData.Instance.getMemberBySerialId((targetList[i].SerialId)).MemberId ;
				if(! GameData.Instance.MemberCollectionList[memberId - 1]){
					GameData.Instance.MemberCollectionList[memberId - 1] = true ;
				}
			}
		}
	}
	
	/// <summary>
	/// Appends the member id of each drawn member to UsedMemberIdList without checking for ids
	/// already present.
	/// </summary>
	private void setUsedMember(){
		for (int listType = 0; listType < 3; listType++)
		{
			List<MemberData> targetList = new List<MemberData>() ;
			switch (listType) {
			case 0:
				targetList = GameData.Instance.FielderList;
				break;
			case 1:
				targetList = GameData.Instance.PitcherList;
				break;
			default:
				targetList = GameData.Instance.SubMember1List;
				break;
			}
			foreach(MemberData member in targetList) {
				GameData.Instance.UsedMemberIdList.Add(DbData.Instance.getMemberBySerialId((member.SerialId)).MemberId);
			}
		}
	}
	
	public void OnClick_NoButton()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		
		AcceptPanel.SetActive(false);
		isButtonPressed = false;
	}
	
	public void OnClick_TutorialYes()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		
		GameData.Instance.ShowTutorial = true;
		GameData.Instance.Save ();
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
		AdManager.HideBanner(AdManager.BannerPosition.Bottom);
		// The flag is not cleared, so further taps stay blocked while the scene changes.
		SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
		
	}
	
	public void OnClick_TutorialNo()
	{
		// 二重起動防止用
		if(isButtonPressed){
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		
		// ShowTutorial is left at whatever value it already holds.
		SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
	}


}


public class DefaultMemberElection{
	
	public DefaultMemberElection(){
	}
	
	// デフォルトメンバー決定
	public void StartMemberDecision()
	{
		List<int> memberMemberIdList;
		
		// 選手を決める
		memberMemberIdList = memberDecision();
		
		// メンバーリストを決める
		regularMemberDecision(memberMemberIdList);
		// The leftover list is built after the draw because it removes the members just placed
		// into GameData; auto-sort then runs on the filled lists.
		setChoseMemberList();
		
		// レギュラー自動ソート
		new AutoSortMembers().AutoSortStart(0);
	}
	
	/// <summary>
	/// Returns distinct member ids in the default range that have a parameter row unlocking in
	/// turns 1 to 30 and are available at the current round count, in id order.
	/// </summary>
	private List<int> memberDecision()
	{
		string query = "SELECT DISTINCT T1.member_id FROM m_member T1 INNER JOIN m_member_parameters T2 ON T1.member_id=T2.member_id "+
			"WHERE T1.member_id BETWEEN " + ConstValue.DefaultStartMemberId + " AND " + ConstValue.DefaultEndMemberId +
				" AND T2.unlock_turn BETWEEN 1 AND 30 AND T1.additional_round<="+ GameData.Instance.RoundCount.ToString() + " ORDER BY T1.member_id";
		return DbData.Instance.getDistinctMemberId(query);
	}
	
	// ガチャを回してメンバーを決める
	private void regularMemberDecision(List<int> memberMemberIdList)
	{
		// 決まったメンバーを格納するリスト
		List<MemberParametersEntity> cyclemParamList = new List<MemberParametersEntity>();
		
		// 17人決める
		while (cyclemParamList.Count < 17)
		{
			// ランダムで決める
			int rand = UnityEngine.Random.Range(0, memberMemberIdList.Count);
			
			// ガチャ
			List<MemberParametersEntity> gachaMParamList = new List<MemberParametersEntity>();
			// Each member owns five consecutive parameter rows, one per rarity, starting at (id -
			// 1) * 5; for member id 12 these are rows 55 to 59.
			for (int i = 0; i < 5; i++)
			{
				gachaMParamList.Add(DbData.Instance.MemberParametersList[(memberMemberIdList[rand] - 1 ) * 5 + i]);
			}
			
			// レアリティを決める
			DecideRare.Rare rare = new DecideRare().GetRare(DecideRare.ScoutType.FirstMember);
			
			// A draw counts only if the row for the chosen rarity is not a star member and unlocks
			// by turn 30; otherwise the loop draws again. An accepted id leaves the candidate
			// list, so no member is picked twice.
			if (gachaMParamList[(int)rare].StarMember == 0 && gachaMParamList[(int)rare].UnlockTurn <= 30)
			{
				// ガチャで決定したメンバーを格納する
				cyclemParamList.Add(gachaMParamList[(int)rare]);
				// ガチャで決定したメンバーを削除する
				memberMemberIdList.Remove(memberMemberIdList[rand]);
			}
		}
		
		// Seventeen grades, made up of eleven 1s, three 2s and three 3s, are drawn without
		// replacement alongside the members, so no grade value is handed out more times than it
		// appears here.
		List<int> gradeList = new List<int>(){1,1,1,1,1,1,1,1,1,1,1,2,2,2,3,3,3};
		for(int line = 0; line < 3; line++)
		{
			List<MemberData> memberList = new List<MemberData>();
			int memberNum = 0;
			switch(line)
			{
			case 0 :
				memberNum = ConstValue.FielderMemberCount;
				break;
			case 1 :
				memberNum = ConstValue.PitcherMemberCount;
				break;
			case 2 :
				memberNum = ConstValue.SubMemberCount;
				break;
			}
			
			for(int loop = 0; loop < memberNum; loop++)
			{
				// Each member and grade is taken at random and then removed, so the three lists
				// share no member.
				int rand = UnityEngine.Random.Range(0, cyclemParamList.Count);
				int gradeRand = UnityEngine.Random.Range(0, gradeList.Count);
				
				MyTeamEntity mt = DbData.Instance.GetMyTeamMember(cyclemParamList[rand].SerialId);
				MemberData member = null;
				
				// A member already saved in the team keeps its saved data, but its grade is still
				// overwritten by the drawn one.
				if(mt != null){
					var mp = DbData.Instance.getMemberParameters(cyclemParamList[rand].SerialId) ;
					Debug.Log("Use Registered Data. SerialId : " + mp.SerialId + " , Name : " + DbData.Instance.getMember(mp.MemberId).Name);
					member = new MemberData(mt);
					member.Grade = gradeList[gradeRand];
				} else {
					member = new MemberData(cyclemParamList[rand], 0);
					member.Grade = gradeList[gradeRand];
				}
				
				memberList.Add(member);
				cyclemParamList.Remove(cyclemParamList[rand]);
				gradeList.Remove(gradeList[gradeRand]);
			}
			
			switch(line)
			{
			case 0 :
				GameData.Instance.FielderList = memberList;
				break;
			case 1 :
				GameData.Instance.PitcherList = memberList;
				break;
			case 2 :
				GameData.Instance.SubMember1List = memberList;
				break;
			}
		}
	}
	
	// 更新されたメンバーリスト
	private void setChoseMemberList(){
		// Unlike memberDecision, this query has no unlock-turn filter, so the leftover list can
		// include members the draw could never choose.
		string query = "SELECT member_id FROM m_member WHERE member_id BETWEEN " + ConstValue.DefaultStartMemberId +
			" AND " + ConstValue.DefaultEndMemberId + " AND additional_round<=" + GameData.Instance.RoundCount.ToString() + " ORDER BY member_id";
		List<int> memberMemberIdList = DbData.Instance.getDistinctMemberId(query);
		
		for (int listType = 0; listType < 3; listType++)
		{
			List<MemberData> targetList;
			switch (listType) {
			case 0:
				targetList = GameData.Instance.FielderList;
				break;
			case 1:
				targetList = GameData.Instance.PitcherList;
				break;
			default:
				targetList = GameData.Instance.SubMember1List;
				break;
			}
			foreach (MemberData member in targetList)
			{
				if(memberMemberIdList.Contains(DbData.Instance.getMemberParameters(member.SerialId).MemberId))
				{
					memberMemberIdList.Remove(DbData.Instance.getMemberParameters(member.SerialId).MemberId);
				}
			}
		}
		// Default-range members that were not placed in any of the three lists.
		GameData.Instance.CycleMemberList = memberMemberIdList;
	}
}
