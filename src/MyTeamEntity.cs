/*
 * Holds one stored member as a plain row: seven position values, thirteen stat values, a
 * limit-break stage for each of those thirteen stats, and three group values. The property names
 * follow MemberStatus.StutasType, with Defensive and Control where that enum has DEFENCE and
 * CONTROLL.
 */
using UnityEngine;

/// <summary>
/// Member kept in the player's own team (table d_my_team), with each stat and its limit-break stage.
/// </summary>
public class MyTeamEntity
{
    public MyTeamEntity()
    {
    }

	public int SerialId { get; set; }
	public int DisplayNo { get; set; }
	public double Pitcher { get; set; }
	public double Catcher { get; set; }
	public double First { get; set; }
	public double Second { get; set; }
	public double Third { get; set; }
	public double Short { get; set; }
	public double Outfielder { get; set; }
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
	/// <summary>
	/// Limit-break stages are ints, each paired by name with one of the double stats above; the
	/// position values have no stage.
	/// </summary>
	public int MeetLimitBreak { get; set; }
	public int PowerLimitBreak { get; set; }
	public int RunLimitBreak { get; set; }
	public int ThrowLimitBreak { get; set; }
	public int DefensiveLimitBreak { get; set; }
	public int SpeedLimitBreak { get; set; }
	public int ControlLimitBreak { get; set; }
	public int StaminaLimitBreak { get; set; }
	public int SliderLimitBreak { get; set; }
	public int CurveLimitBreak { get; set; }
	public int ForkLimitBreak { get; set; }
	public int SinkerLimitBreak { get; set; }
	public int ShootLimitBreak { get; set; }
	/// <summary>
	/// The group values are ints, unlike the double stats.
	/// </summary>
	public int TopGroup { get; set; }
	public int MiddleGroup { get; set; }
	public int LastGroup { get; set; }
}
