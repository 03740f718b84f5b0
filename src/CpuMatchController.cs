/*
 * On scene start, loads the match's default data and then its team data.
 */
using UnityEngine;

public class CpuMatchController : MonoBehaviour
{
	public Match _Match;

	private void Start()
	{
		//初期化
		_Match.SetDefaultData();
		_Match.SetTeamData();
	}
}
