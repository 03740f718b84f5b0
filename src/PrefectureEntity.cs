/*
 * Carries a prefecture's name and an int bonus for each of the thirteen stats, in MyTeamEntity's
 * stat order; unlike the member rows, it has no position fields, and its values are whole numbers.
 */
using UnityEngine;

/// <summary>
/// Prefecture, with the stat bonus its members get.
/// </summary>
public class PrefectureEntity
{
    public PrefectureEntity()
    {
    }

	public int SerialId { get; set; }
	public string Name { get; set; }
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
}
