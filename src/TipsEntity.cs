using UnityEngine;

/// <summary>
/// Tip shown on the title screen once its round is reached.
/// </summary>
public class TipsEntity
{
    public TipsEntity()
    {
    }

	public int TipsId { get; set; }
	public string Title { get; set; }
	public string Comment { get; set; }
	public int UnlockRound { get; set; }
}
