/*
 * Holds one lottery level: a caption, two sets of five integers, N, R, SR, SSR and UR with the
 * suffixes 1 and 2, and background and foreground color strings.
 */
using UnityEngine;

public class LotteryEntity
{
    public LotteryEntity()
    {
    }

	public int Level { get; set; }
	public string Caption { get; set; }
	public int N1 { get; set; }
	public int R1 { get; set; }
	public int SR1 { get; set; }
	public int SSR1 { get; set; }
	public int UR1 { get; set; }
	public int N2 { get; set; }
	public int R2 { get; set; }
	public int SR2 { get; set; }
	public int SSR2 { get; set; }
	public int UR2 { get; set; }
	public string BackGroundColor { get; set; }
	public string ForeGroundColor { get; set; }
}
