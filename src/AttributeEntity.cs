/*
 * Holds one attribute record as plain settable properties, with no logic: id, name, effect text, a
 * trigger percentage, integer values named for batting groups, growth, rot rate, luck, stats and
 * pitch types, then a display priority and a picture path.
 */
using UnityEngine;

public class AttributeEntity
{
    /// <summary>
    /// Empty constructor, so every property stays 0 or null until a caller assigns it.
    /// </summary>
    public AttributeEntity()
    {
    }

	public int AttributeId { get; set; }
	public string Name { get; set; }
	public string Effect { get; set; }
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
	public int DisplayPriority { get; set; }
	public string PicturePath { get; set; }
}
