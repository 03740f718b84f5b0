/*
 * Runs the team screen. On start it shows the home team's power, the bottom banner and the member
 * display. It then scans the shared GameData rosters for a player entered twice and shows a notice
 * panel if it finds one or if the reward list has entries. Button handlers switch between the
 * normal layout and the tactics panel, run automatic order sorting, and move to other scenes. All
 * handlers share one isButtonPressed flag: most set and clear it within the same call, while the
 * scene-changing ones leave it set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MyTeamController : MonoBehaviour
{

	public GameObject BottomMenu;
	public GameObject OrderChangeButton;
	public GameObject TacticsPanel;

	public GameObject AutoSortInfomationPanel;

	// MyTeamSceneDisplayElement
	// Batting:0, Defense:1, Member:2
	public List<Button> TacticsOrderChangerButtonList;

	public GameObject DuplicateMemberPanel;
	public Text DuplicateMemberTitleText;

	public MemberFieldController _MemberfieldController;
	public TeamPowerController _TeamPowerController;

	/// <summary>
	/// Shared tap guard for every OnClick handler. Each handler runs synchronously, so setting and
	/// clearing the flag in one call blocks nothing. It only takes effect when a handler returns
	/// with the flag still set, as the scene-changing handlers do.
	/// </summary>
	private bool isButtonPressed;

	// Use this for initialization
	void Start ()
	{
		/// 現在のチーム力表示
		_TeamPowerController.DisplayTeamPower (TeamId.Home.GetHashCode ());

		/// 広告表示
		AdManager.ShowBanner (AdManager.BannerPosition.Bottom);

		/// メンバーデータ表示
		_MemberfieldController.DisplayStart ();

		// The || short-circuits, so checkDuplicateMember is skipped when DuplicateMemberList
		// already has entries. Otherwise the scan may move one duplicate into that list and return
		// false, and the same panel shows in both cases. The reward-list notice is only considered
		// when no duplicate is pending, the same priority OnClick_DuplicateMemberOkButton uses.
		if (0 < SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Count || !checkDuplicateMember ()) {
			
			// 重複タイトル
			DuplicateMemberTitleText.text = "選手が重複して登録されています。";
			// 重複選手パネル表示
			DuplicateMemberPanel.SetActive (true);

		} else if (0 < SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Count) {

			// 重複タイトル
			DuplicateMemberTitleText.text = "選手がいっぱいです。";
			// 重複選手パネル表示
			DuplicateMemberPanel.SetActive (true);
		}
	}

	//オーダー変更ボタンの使用可能状態を連動して制御する
	private void orderChangeButtonInteractable (int index)
	{

		// buttonIndex follows the list position, so index picks the one tab to disable and every
		// other tab is enabled. If index matches no position, every button ends up enabled.
		int buttonIndex = 0;
		foreach (Button button in TacticsOrderChangerButtonList) {
			if (index == buttonIndex) {
				if (button.interactable) {
					button.interactable = false;
				}
			} else {
				if (!button.interactable) {
					button.interactable = true;
				}
			}
			buttonIndex++;
		}
	}

	/// 選手を入れ替える
	/// ストーリー[戦術] → ストーリー [戦術編成]
	public void OnClick_OrderChangeButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------

		/// 広告削除
		AdManager.HideBanner (AdManager.BannerPosition.Bottom);

		BottomMenu.SetActive (false);
		OrderChangeButton.SetActive (false);
		TacticsPanel.SetActive (true);
		// GetHashCode on an int-backed enum returns its numeric value. This call therefore
		// disables the tab whose list position equals Member's value when the tactics panel opens.
		orderChangeButtonInteractable (MyTenasDisplayTypeElement.Member.GetHashCode ());
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// 打順変更
	public void OnClick_BattingOrderChangeButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		orderChangeButtonInteractable (MyTenasDisplayTypeElement.Batting.GetHashCode ());
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// 守備編成
	public void OnClick_DefenseChangeButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		orderChangeButtonInteractable (MyTenasDisplayTypeElement.Defense.GetHashCode ());
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// 選手編成
	public void OnClick_MemberChangeButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		orderChangeButtonInteractable (MyTenasDisplayTypeElement.Member.GetHashCode ());
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// ストーリー [戦術編成決定] → ストーリー[戦術]
	public void OnClick_MemberChangeAcceptButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------

		/// 広告表示
		AdManager.ShowBanner (AdManager.BannerPosition.Bottom);

		BottomMenu.SetActive (true);
		OrderChangeButton.SetActive (true);
		TacticsPanel.SetActive (false);
		// As long as the list holds no more than four buttons, 4 matches no position and every tab
		// is enabled again.
		orderChangeButtonInteractable (4);
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// リセット
	public void OnClick_ResetMemberChangeButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		orderChangeButtonInteractable (3);
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// 戦術編成画面で戻るボタン
	public void OnClick_OrderChangeBackButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------

		/// 広告表示
		AdManager.ShowBanner (AdManager.BannerPosition.Bottom);

		BottomMenu.SetActive (true);
		OrderChangeButton.SetActive (true);
		TacticsPanel.SetActive (false);
		// Same steps as OnClick_MemberChangeAcceptButton, so accepting and going back leave the
		// same layout.
		orderChangeButtonInteractable (4);

		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// メニュー画面に戻るボタン
	public void OnClick_BackButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------

		/// 広告削除
		AdManager.HideBanner (AdManager.BannerPosition.Bottom);

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_cancel.ToString (), 0.0f);
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM ();
		// GameData keeps the team screen's display type and pattern across scenes; they are set to
		// Fielder and Sg before leaving.
		SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SingletonMonoBehaviour<GameData>.Instance.MyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		// isButtonPressed is not cleared after this, so further taps are ignored while the scene
		// change runs.
		SceneUtil.SceneChange (ScenesId.S1_Title.ToString (), 0.2f, Color.black);
	}

	/// オーダー自動整列ボタン処理
	public void OnClick_AutoSortButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_click.ToString (), 0.0f);

		// Only opens the confirmation panel. Sorting runs in OnClick_AutoSortInfomationYes, and
		// OnClick_AutoSortInfomationNo closes the panel with nothing changed.
		AutoSortInfomationPanel.SetActive (true);

		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	public void OnClick_AutoSortInfomationYes ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_click.ToString (), 0.0f);
		AutoSortInfomationPanel.SetActive (false);

		//オーダー自動整列を開始する
		AutoSortMembers autoSortMembers = new AutoSortMembers ();
		// Sorting has to come before SetMemberData and DisplayTeamPower below, so the refreshed
		// member display and team power follow the sorted order.
		autoSortMembers.AutoSortStart (TeamId.Home.GetHashCode ());

		orderChangeButtonInteractable (3);

		//オーダー自動整列結果を画面に反映する
		_MemberfieldController.SetMemberData ();

		/// 現在のチーム力表示
		_TeamPowerController.DisplayTeamPower (TeamId.Home.GetHashCode ());

		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	public void OnClick_AutoSortInfomationNo ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_cancel.ToString (), 0.0f);
		AutoSortInfomationPanel.SetActive (false);
		//-------------------------------
		//  repeat check
		//-------------------------------
		isButtonPressed = false;
		//-------------------------------
	}

	/// CPU指定で練習試合
	public void OnClick_CpuMatchButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_click.ToString (), 0.0f);
		// Records this scene in GameData before the scene change, and the guard stays set
		// afterwards.
		SingletonMonoBehaviour<GameData>.Instance.PreviousMatchScene = ScenesId.S20_MyTeam.GetHashCode ();
		SceneUtil.SceneChange (ScenesId.S24_CpuTeamSelect.ToString (), 0.2f, Color.black);
	}

	/// DuplicateMemberOkButton
	public void OnClick_DuplicateMemberOkButton ()
	{
		//-------------------------------
		//  repeat check
		//-------------------------------
		if (isButtonPressed) {
			return;
		}
		isButtonPressed = true;
		//-------------------------------
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SEType.se_click.ToString (), 0.0f);

		if (0 < SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Count) {
			
			// Each branch stores this scene's id under its own GameData field before changing
			// scene.
			SingletonMonoBehaviour<GameData>.Instance.PreviousDuplicateMemberScene = ScenesId.S20_MyTeam.GetHashCode ();
			SceneUtil.SceneChange (ScenesId.S27_DeleteDuplicateMember.ToString (), 0.2f, Color.black);

		} else if (0 < SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList.Count) {
			
			// 選手を償還する
			SingletonMonoBehaviour<GameData>.Instance.PreviousDeleteMyTeamMemberScene = ScenesId.S20_MyTeam.GetHashCode ();
			SceneUtil.SceneChange (ScenesId.S15_DeleteMember.ToString (), 0.2f, Color.black);
		}
	}

	//オーダー中の選手が他のオーダーに重複していないかを判定する
	private bool checkDuplicateMember ()
	{
		// Holds every MemberId seen so far across all five lists. A player counts as duplicated
		// whether the earlier entry is in the same list or an earlier one.
		List<int> memberList = new List<int> ();//重複を判定するためのリスト
		// Lists are scanned in fixed order: fielders, pitchers, sub 1, sub 2, reward, so the later
		// copy is the one moved out. Example: fielders hold MemberIds 5 and 7 and pitchers hold 7.
		// At the pitchers' first entry, 7 is already present, so that entry goes to
		// DuplicateMemberList. If sub 2 is non-empty, its first entry is then appended to the
		// pitchers.
		for (int targetElem = 0; targetElem < 5; targetElem++) {
			List<MemberData> targetMemberDataList = new List<MemberData> ();
			//対象のオーダー表の選択項目を格納する
			{
				switch (targetElem) {
				case 0:
					targetMemberDataList = SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList;
					break;
				case 1:
					targetMemberDataList = SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList;
					break;
				case 2:
					targetMemberDataList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List;
					break;
				case 3:
					targetMemberDataList = SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List;
					break;
				case 4:
					targetMemberDataList = SingletonMonoBehaviour<GameData>.Instance.RewardMyTeamMemberList;
					break;
				}
			}

			if (0 < targetMemberDataList.Count) {
				//選手IDをリストに格納する
				int cnt = 0;
				foreach (MemberData memberData in targetMemberDataList) {
					// Duplicates are judged by the MemberId from the database lookup, not by
					// SerialId, so two separate entries of the same player count as duplicates.
					MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId (memberData.SerialId);
					if (memberList.Contains (memberEntity.MemberId)) {
						//重複する場合は、重複選手リストに重複選手を移動する
						SingletonMonoBehaviour<GameData>.Instance.DuplicateMemberList.Add (targetMemberDataList [cnt]);
						targetMemberDataList.RemoveAt (cnt);
						// Only lists 0 to 2 are filled from the front of sub 2, and only while it is
						// non-empty; when a list is sub 2 itself, this moves its own first element
						// to its end.
						if (targetElem < 3 && 0 < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count) {
							//オーダー中の項目から選手を移動した場合は、補欠選手を繰り上げる
							targetMemberDataList.Add (SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List [0]);
							SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.RemoveAt (0);
						}
						// Returning on the first duplicate means one call moves at most one entry.
						// It also stops the foreach before it advances over a list it has just
						// changed, which List<T> enumeration rejects with an exception.
						return false;
					}
					memberList.Add (memberEntity.MemberId);
					cnt++;
				}
			}
		}

		//重複する選手がいなかった場合は正常として返す
		return true;
	}
}
