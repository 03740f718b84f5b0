using UnityEngine;

/// <summary>
/// Runs scored per inning for a damage value; the first row whose Damage is above the value is used.
/// </summary>
public class MatchScoreEntity
{
    public MatchScoreEntity()
    {
    }

	public int ScoreId { get; set; }
	public double Damage { get; set; }
	public int Score_0 { get; set; }
	public int Score_1 { get; set; }
	public int Score_2 { get; set; }
	public int Score_3 { get; set; }
	public int Score_4 { get; set; }
	public int Score_5 { get; set; }
	public int Score_6 { get; set; }
	public int Score_7 { get; set; }
	public int Score_8 { get; set; }
	public int Score_9 { get; set; }
}
