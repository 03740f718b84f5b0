using UnityEngine;

/// <summary>
/// Points needed to raise one position's defense to each rank, F to S.
/// </summary>
public class DefenseLevelupPointEntity
{
    public DefenseLevelupPointEntity()
    {
    }

	public int F { get; set; }
	public int E { get; set; }
	public int D { get; set; }
	public int C { get; set; }
	public int B { get; set; }
	public int A { get; set; }
	public int S { get; set; }
}
