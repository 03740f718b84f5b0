using UnityEngine;

/// <summary>
/// Holds one opposing player: ids, batting order, position, grade, name, and an integer
/// DominantArm, followed by double-valued ratings. The ratings cover each fielding position and use
/// the group, stat and pitch-type names of AttributeEntity, but as doubles and without GrowthSpeed,
/// RotRate and LuckPoint.
/// </summary>
public class EnemyEntity
{
    public EnemyEntity()
    {
    }

	public int SerialId { get; set; }
	public int TeamId { get; set; }
	public int BattingOrder { get; set; }
	public int Position { get; set; }
    public int Grade { get; set; }
    public string Name { get; set; }
	public int DominantArm { get; set; }
	public double Pitcher { get; set; }
	public double Catcher { get; set; }
	public double First { get; set; }
	public double Second { get; set; }
	public double Third { get; set; }
	public double Short { get; set; }
	public double Outfielder { get; set; }
	public double TopGroup { get; set; }
	public double MiddleGroup { get; set; }
	public double LastGroup { get; set; }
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
	/// A nullable single int, so a record can carry no SkillList value at all.
	/// </summary>
	public int? SkillList { get; set; }
	public string PictureId { get; set; }
	public string Personality { get; set; }
}
