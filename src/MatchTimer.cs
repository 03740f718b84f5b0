/*
 * Gates matches on a 600-second wait counted from the shared GameData.FirstMatchTime, showing
 * status and countdown each frame and answering the same check through CanMatch. Start must run
 * first, because Update and CanMatch read FirstMatchTime.Value, which throws while it is null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MatchTimer : MonoBehaviour 
{
	public Text TitleText;
	public Text TimerText;

	const int canMatchSpan = 600;
	
	void Start () 
	{
		// Seeding the time 600 seconds in the past puts nextMatchTime at now, so a fresh start can
		// match at once.
		if(GameData.Instance.FirstMatchTime == null)GameData.Instance.FirstMatchTime = DateTime.Now.AddSeconds(-canMatchSpan);
	}
	
	void Update () 
	{
		var rect = TitleText.GetComponent<RectTransform>();
		var now = DateTime.Now;
		var nextMatchTime = GameData.Instance.FirstMatchTime.Value.AddSeconds(canMatchSpan);
		// remaining is the time left in the wait. Minutes stays below 10 while the wait is 600 seconds,
		// e.g. 125.4 seconds left shows as 02 : 05.
		var remaining = nextMatchTime - now;
		if(0 < remaining.TotalSeconds)
		{
			TitleText.text = "試合不可";
			rect.offsetMin = new Vector2(20, rect.offsetMin.y);
			TitleText.alignment = TextAnchor.MiddleLeft;
			TimerText.text = string.Format("あと {0} : {1}で可能",remaining.Minutes.ToString("00"),remaining.Seconds.ToString("00"));
		}
		else
		{
			TitleText.text = "試合可能";
			rect.offsetMin = new Vector2(3, rect.offsetMin.y);
			TitleText.alignment = TextAnchor.MiddleCenter;
			TimerText.text = string.Empty;
		}
		

	}

	public bool CanMatch()
	{
		var nextMatchTime = GameData.Instance.FirstMatchTime.Value.AddSeconds(canMatchSpan);
		var now = DateTime.Now;
		var remaining = nextMatchTime - now;
		// Exactly zero seconds left counts as matchable, the same as Update's else branch.
		return (0 < remaining.TotalSeconds)?false:true;
	}
}
