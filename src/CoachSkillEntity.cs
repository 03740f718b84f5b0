/*
 * Holds a coach skill record: a name, a comment, and integer properties from TriggerPercentage
 * through Shoot.
 */
using UnityEngine;

public class CoachSkillEntity
{
    public CoachSkillEntity()
    {
    }

	/// <summary>
	/// TriggerPercentage through Shoot are the same integer properties, in the same order, as in
	/// AttributeEntity, so code that reads one set of values can read the other.
	/// </summary>
	public int SkillId { get; set; }
	public string Name { get; set; }
	public int TriggerPercentage { get; set; }
	public int TopGroup { get; set; }
	public int MiddleGroup { get; set; }
	public int LastGroup { get; set; }
	public int GrowthSpeed { get; set; }
	public int RotRate { get; set; }
	public int LuckPoint { get; set; }
	public int Meet { get; set; }
	public int Power { get; set; }
	public int Run { get; set; }
	public int Throw { get; set; }
	public int Defensive { get; set; }
	public int Speed { get; set; }
	public int Control { get; set; }
	public int Stamina { get; set; }
	public int Slider { get; set; }
	public int Curve { get; set; }
	public int Fork { get; set; }
	public int Sinker { get; set; }
	public int Shoot { get; set; }
	public string Comment { get; set; }
}
