using UnityEngine;

/// <summary>
/// Bonus rates applied to each kind of reward in a given round.
/// </summary>
public class RoundBonusEntity
{
    public RoundBonusEntity()
    {
    }

	public int RoundCount { get; set; }
	public double BonusRateMovie { get; set; }
	public double BonusRateTraining { get; set; }
	public double BonusRateMatch { get; set; }
	public double BonusRateEvent { get; set; }
	public double BonusRateSns { get; set; }
	public double BonusRateEnding { get; set; }
}
