using UnityEngine;

/// <summary>
/// Holds one match result: a result code, a point difference, points, five comment strings
/// Comment_0 to Comment_4, and an EnemyTeamCommentId.
/// </summary>
public class MatchResultEntity
{
    public MatchResultEntity()
    {
    }

	public int ResultId { get; set; }
	public int Result { get; set; }
	public int PointDifference { get; set; }
	public int Point { get; set; }
	public string Comment_0 { get; set; }
	public string Comment_1 { get; set; }
	public string Comment_2 { get; set; }
	public string Comment_3 { get; set; }
	public string Comment_4 { get; set; }
	public int EnemyTeamCommentId { get; set; }
}
