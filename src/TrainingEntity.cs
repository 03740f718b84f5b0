using UnityEngine;

/// <summary>
/// One level of one training menu: the stat gains and how much each stat is raised (degree).
/// </summary>
public class TrainingEntity
{
    public TrainingEntity()
    {
    }

	public int SerialId { get; set; }
	public int TrainingId { get; set; }
	public int TrainingLevel { get; set; }
	public double Meet { get; set; }
	public double Power { get; set; }
	public double Run { get; set; }
	public double Throw { get; set; }
	public double Defence { get; set; }
	public double Speed { get; set; }
	public double Controll { get; set; }
	public double Stamina { get; set; }
	public double BreakingBall { get; set; }
	public int MeetDegree { get; set; }
	public int PowerDegree { get; set; }
	public int RunDegree { get; set; }
	public int ThrowDegree { get; set; }
	public int DefenceDegree { get; set; }
	public int SpeedDegree { get; set; }
	public int ControllDegree { get; set; }
	public int StaminaDegree { get; set; }
	public int BreakingBallDegree { get; set; }
}
