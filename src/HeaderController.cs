/*
 * Fills the header texts with the current turn, its calendar label from DbData.EventCalendarList,
 * and the point total from GameData. This happens once in Awake and again whenever a caller
 * invokes DisplayTurn or DisplayPoint; any unassigned Text is skipped.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class HeaderController : MonoBehaviour {

	public Text Trun;
	public Text Date;
	public Text Point;

	void Awake ()
	{
		this.DisplayTurn ();
		this.DisplayPoint ();
	}

	public void DisplayTurn()
	{
		if (Trun != null) {
				Trun.text = "ターン" + SingletonMonoBehaviour<GameData>.Instance.Turn.ToString();
		}
		if (Date != null) {
			// Turn is 1-based: a turn of 0 or less shows the first entry and a turn past the end
			// shows the last; e.g. with 10 entries, turn 12 shows entry 9.
			if (SingletonMonoBehaviour<GameData>.Instance.Turn <= SingletonMonoBehaviour<DbData>.Instance.EventCalendarList.Count)
			{
				if (0 < SingletonMonoBehaviour<GameData>.Instance.Turn) {
					Date.text = SingletonMonoBehaviour<DbData>.Instance.EventCalendarList [SingletonMonoBehaviour<GameData>.Instance.Turn - 1].DisplayText;
				} else {
					Date.text = SingletonMonoBehaviour<DbData>.Instance.EventCalendarList [0].DisplayText;
				}
			}
			else
			{
				Date.text = SingletonMonoBehaviour<DbData>.Instance.EventCalendarList[SingletonMonoBehaviour<DbData>.Instance.EventCalendarList.Count-1].DisplayText;
			}
		}
	}
	public void DisplayPoint()
	{
		if (Point != null) {
			Point.text = SingletonMonoBehaviour<GameData>.Instance.Point.ToString();
		}
	}
}
