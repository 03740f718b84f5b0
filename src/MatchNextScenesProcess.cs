/*
 * Decides where play goes after a match. NextScenesPocess banks the match points, records the win
 * or loss and any titles through setMatchResult, and collects the current turn's events whose
 * Condition is 3 on a win or 2 on a loss. If any such events exist, it jumps to the event scene
 * without advancing the turn. Otherwise it advances the turn and looks for Condition 4 events on
 * the new turn, then falls back to the main scene or the manager-reward scene. All state it reads
 * and writes lives in the GameData and DbData singletons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class MatchNextScenesProcess : MonoBehaviour {

	public void NextScenesPocess() {

		//ポイント取得
		if ( SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint != 0 ) {
			// The points are added once and MatchGetPoint is reset to 0, so a repeat call adds
			// nothing; for example, 100 points plus 30 gained gives 130. The header is refreshed
			// only if one exists in the scene.
			SingletonMonoBehaviour<GameData>.Instance.Point += SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint;
			if ( GameObject.FindObjectOfType<HeaderController>() != null ) GameObject.FindObjectOfType<HeaderController>().DisplayPoint();
			SingletonMonoBehaviour<GameData>.Instance.MatchGetPoint = 0;
		}

		//試合後のストーリー確認
		SingletonMonoBehaviour<GameData>.Instance.IsEndMatch = false;
		//イベント待機列
		List<EventEntity> _eventList = new List<EventEntity>();
		
		//勝ち時
		if ( SingletonMonoBehaviour<GameData>.Instance.IsMatchWin ) {
			setMatchResult(true);
			//勝ち時のイベント状態が３のイベントがあれば排出
			if ( SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn) ) {
				foreach ( EventEntity _event in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn] ) {
					if ( _event.Condition == 3 ) _eventList.Add(_event);
				}
			}
			switch ( SingletonMonoBehaviour<GameData>.Instance.Turn ) {
				case ConstValue.Summer3TounamentsFinal://決勝戦
					//勝利時
					SingletonMonoBehaviour<GameData>.Instance.IsGotoDraftScene = true;
					break;
			}
		} else {
			setMatchResult(false);
			//負け時のイベント状態が２のイベントがあれば排出
			if ( SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn) ) {
				foreach ( EventEntity _event in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn] ) {
					if ( _event.Condition == 2 ) _eventList.Add(_event);
				}
			}
			//サマー敗北時、ドラフトへ
			if ( ConstValue.Summer3LocalTournaments1 <= SingletonMonoBehaviour<GameData>.Instance.Turn ) SingletonMonoBehaviour<GameData>.Instance.IsGotoDraftScene = true;
		}

		#region イベントの準備と遷移
		//試合後のイベントがある場合はイベントに飛ばすだけ。
		if ( 0 != _eventList.Count ) {
			// The turn is not advanced on this branch; the event scene receives its events through
			// GameData.EventList.
			SingletonMonoBehaviour<GameData>.Instance.EventList = _eventList;
			SceneUtil.SceneChange("S6_Event");
		} else {
			//ターンを進める
			GameDataUpdate.NextTurnWithLogic();

			#region ターン遷移後のイベント実行
			//試合結果以外のイベントの得態を最優先で見る。
			//試合なしイベントは別途処理しているので、こいつは＋２ターンイベントを確認しない。
			List<EventEntity> _plusEventList = new List<EventEntity>();
			if ( SingletonMonoBehaviour<DbData>.Instance.EventDict.ContainsKey(SingletonMonoBehaviour<GameData>.Instance.Turn) ) {
				foreach ( EventEntity _event in SingletonMonoBehaviour<DbData>.Instance.EventDict[SingletonMonoBehaviour<GameData>.Instance.Turn] ) {
					// These events are looked up on the turn after NextTurnWithLogic, so they
					// belong to the start of the next turn rather than to the match outcome.
					if ( _event.Condition == 4 ) _plusEventList.Add(_event);
				}
			}

			//イベントに飛ばすだけ。
			if ( 0 < _plusEventList.Count ) {
				//結果通知。
				SingletonMonoBehaviour<GameData>.Instance.EventList = _plusEventList;

				//スカウト、人員配置等は動的ターンなので、ここからは抜き取り。
				switch ( SingletonMonoBehaviour<GameData>.Instance.Turn ) {
					// On the second-year and third-year start turns, members are promoted, new
					// April members are added and IsScoutEvent is set, all before the event scene
					// loads.
					case ConstValue.SecondYearStartTurn:
					case ConstValue.ThirdYearStartTurn:
						GameDataUpdate.PromotionMembers();
						GameDataUpdate.AddAprilMembers();
						SingletonMonoBehaviour<GameData>.Instance.IsScoutEvent = true;
						break;
				}

				SceneUtil.SceneChange("S6_Event", 0.2f, Color.black);
			} else {
				//mainシーンへ
				string sceneName = (SingletonMonoBehaviour<GameData>.Instance.ManagerRewardEvent) ? "S28_ManagerReward" : "S4_Main";
				SceneUtil.SceneChange(sceneName, SingletonMonoBehaviour<GameData>.Instance.MainBGM, 0.2f, Color.black, false);
			}
			#endregion
		}
		#endregion
	}

	/// <summary>
	/// Writes the result into two parallel lists: MatchResultList at the turn's position in
	/// MatchTurnList, and MatchEventResultList at its position in MatchTitleList. A turn absent
	/// from either lookup list is skipped for that list.
	/// </summary>
	private void setMatchResult(bool result) {
		//こっちは試合情報

		if ( SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.Contains(SingletonMonoBehaviour<GameData>.Instance.Turn) ) {
			SingletonMonoBehaviour<GameData>.Instance.MatchResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTurnList.IndexOf(SingletonMonoBehaviour<GameData>.Instance.Turn)] = result;
		}
		//イベント的な勝敗結果
		if ( SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.Contains(SingletonMonoBehaviour<GameData>.Instance.Turn) ) {
			SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(SingletonMonoBehaviour<GameData>.Instance.Turn)] = result;
		}

		#region 称号取得
		// Titles are keyed by turn rather than by result, so a final's own title is set whether
		// result is true or false. The combined titles need earlier finals recorded as won, and
		// the IndexOf lookups require those finals to be present in MatchTitleList.
		switch ( SingletonMonoBehaviour<GameData>.Instance.Turn ) {
			case ConstValue.Summer1MainTournamentsFinal://球武野球フルボッコ
				if ( !SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[8] ) SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[8] = true;
				break;
			case ConstValue.Spring1TounamentsFinal://春決勝
				if ( !SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[11] ) SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[11] = true;
				// Title 13 needs the first summer main final to have been won; the Spring2 case
				// can grant it instead from the second summer final.
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer1MainTournamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] = true;
				}
				break;
			case ConstValue.Summer2TounamentsFinal://夏決勝
				if ( !SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[9] ) SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[9] = true;
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer1MainTournamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
				}
				break;
			case ConstValue.Spring2TounamentsFinal://春決勝
				if ( !SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[12] ) SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[12] = true;
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer2TounamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[13] = true;
				}
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Spring1TounamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
				}
				break;
			case ConstValue.Summer3TounamentsFinal://決勝戦
				if ( !SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[10] ) SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[10] = true;
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer2TounamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[14] = true;
				}
				// Title 15 needs both earlier summer finals to have been won.
				if (!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[15] 
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer1MainTournamentsFinal)]
					&& SingletonMonoBehaviour<GameData>.Instance.MatchEventResultList[SingletonMonoBehaviour<GameData>.Instance.MatchTitleList.IndexOf(ConstValue.Summer2TounamentsFinal)])
				{
					SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[15] = true;
				}
				break;
			default:
				break;
		}
		#endregion

	}

}
