using UnityEngine;

/// <summary>
/// Scout rates per rarity, in percent.
/// </summary>
public class LotteryRateEntity
{
    public LotteryRateEntity()
    {
    }

	public int SerialId { get; set; }
	public int N { get; set; }
	public int R { get; set; }
	public int SR { get; set; }
	public int SSR { get; set; }
	public int UR { get; set; }
}
