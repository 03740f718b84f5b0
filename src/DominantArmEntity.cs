/*
 * Maps a DominantArmId to its DominantArm text and an Effecct string.
 */
using UnityEngine;

public class DominantArmEntity
{
    public DominantArmEntity()
    {
    }

	public int DominantArmId { get; set; }
	public string DominantArm { get; set; }
	public string Effecct { get; set; }
}
