/*
 * Holds one team's display text, keyed by TeamId: full and scoreboard names, a general comment,
 * two win and two lose comments, and a leader picture path.
 */
using UnityEngine;

public class CpuTeamDetailEntity
{
    public CpuTeamDetailEntity()
    {
    }

	public int TeamId { get; set; }
	public string Name { get; set; }
	public string ScoreboardName { get; set; }
	public string Comment { get; set; }
	public string CommentWin1 { get; set; }
	public string CommentWin2 { get; set; }
	public string CommentLose1 { get; set; }
	public string CommentLose2 { get; set; }
	public string LeaderPicturePath { get; set; }
}
