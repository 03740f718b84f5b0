using UnityEngine;
using UnityEngine.UI;

public class MatchController : MonoBehaviour {

	/// <summary>
	/// Match data; its defaults are set before the team data.
	/// </summary>
	public Match _Match;

	// Use this for initialization
	void Start () {
		_Match.SetDefaultData();
		_Match.SetTeamData();
	}
}
