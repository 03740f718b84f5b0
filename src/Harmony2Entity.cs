/*
 * Pairs a HarmonyId with a MemberId, one pair per object.
 */
using UnityEngine;

public class Harmony2Entity
{
    public Harmony2Entity()
    {
    }

	public int HarmonyId { get; set; }
	public int MemberId { get; set; }
}
