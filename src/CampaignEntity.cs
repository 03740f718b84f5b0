/*
 * Carries one campaign record as settable properties: round count, lottery level, two ids and a
 * comment.
 */
using UnityEngine;

public class CampaignEntity
{
    public CampaignEntity()
    {
    }

	public int RoundCount { get; set; }
	public int LotteryLevel { get; set; }
	public int FirstMemberId { get; set; }
	public int ScoutId { get; set; }
	public string Comment { get; set; }
}
