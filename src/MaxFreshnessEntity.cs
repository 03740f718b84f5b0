/*
 * Pairs a SerialId with a MaxFreshness integer.
 */
using UnityEngine;

public class MaxFreshnessEntity
{
    public MaxFreshnessEntity()
    {
    }

	public int SerialId { get; set; }
	public int MaxFreshness { get; set; }
}
