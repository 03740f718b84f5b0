/*
 * Holds, per SerialId, a reward message, two yes messages and one no message.
 */
using UnityEngine;

public class ManagerMessageEntity
{
    public ManagerMessageEntity()
    {
    }

	public int SerialId { get; set; }
	public string MessageReward { get; set; }
	public string MessageYes1 { get; set; }
	public string MessageYes2 { get; set; }
	public string MessageNo { get; set; }
}
