using UnityEngine;

/// <summary>
/// Points needed for the first to fourth limit break of one stat.
/// </summary>
public class LimitBreakPointEntity
{
    public LimitBreakPointEntity()
    {
    }

	public int PointId { get; set; }
	public int First { get; set; }
	public int Second { get; set; }
	public int Third { get; set; }
	public int Fourth { get; set; }
}
