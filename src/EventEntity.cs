/*
 * Describes an event tied to HappenTurn and an integer Condition, with optional JudgeTurn,
 * MatchAttribute and EnemyTeamId values, a message and a picture id.
 */
using UnityEngine;

public class EventEntity
{
    public EventEntity()
    {
    }

	public int SerialId { get; set; }
	public int HappenTurn { get; set; }
	public int Condition { get; set; }
	public int? JudgeTurn { get; set; }
	public int? MatchAttribute { get; set; }
	public int? EnemyTeamId { get; set; }
	public string Message { get; set; }
	public string PictureId { get; set; }
}
