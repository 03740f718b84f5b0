/*
 * Describes one random training event as a plain row: its group and chance, the points, group
 * values, stat gains, training values and tickets it gives, and the text shown. The stat fields
 * follow MyTeamEntity's stat order as doubles, while the group, training and ticket fields are
 * ints.
 */
using UnityEngine;

/// <summary>
/// Random event during training, with the points, stat gains, training levels and tickets it gives.
/// </summary>
public class RandomEventEntity
{
    public RandomEventEntity()
    {
    }

	public int SerialId { get; set; }
	public int GroupId { get; set; }
	/// <summary>
	/// HappenPercentage is an int, so chances are whole numbers.
	/// </summary>
	public int HappenPercentage { get; set; }
	public int Point { get; set; }
	public int TopGroup { get; set; }
	public int MiddleGroup { get; set; }
	public int LastGroup { get; set; }
	public double Meet { get; set; }
	public double Power { get; set; }
	public double Run { get; set; }
	public double Throw { get; set; }
	public double Defensive { get; set; }
	public double Speed { get; set; }
	public double Control { get; set; }
	public double Stamina { get; set; }
	public double Slider { get; set; }
	public double Curve { get; set; }
	public double Fork { get; set; }
	public double Sinker { get; set; }
	public double Shoot { get; set; }
	public int TrainingKnock { get; set; }
	public int TrainingDefense { get; set; }
	public int TrainingRun { get; set; }
	public int TrainingStudy { get; set; }
	public int TrainingThrow { get; set; }
	public int TrainingPitching { get; set; }
	public int Ticket { get; set; }
	public int Ticket2 { get; set; }
	public int Lottery { get; set; }
	public string Comment { get; set; }
}
