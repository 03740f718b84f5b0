using UnityEngine;

/// <summary>
/// Opponent team of an event match, with its win and lose comments and the points it gives.
/// </summary>
public class EnemyTeamDetailEntity
{
    public EnemyTeamDetailEntity()
    {
    }

	public int TeamId { get; set; }
	public string Name { get; set; }
	public string ScoreboardName { get; set; }
	public string CommentWin1 { get; set; }
	public string CommentWin2 { get; set; }
	public string CommentLose1 { get; set; }
	public string CommentLose2 { get; set; }
	public int Point1 { get; set; }
	public int Point2 { get; set; }
	public int Point3 { get; set; }
	public int Point4 { get; set; }
}
