using UnityEngine;

/// <summary>
/// Calendar entry of a turn; DisplayText is what the header shows.
/// </summary>
public class EventCalendarEntity
{
    public EventCalendarEntity()
    {
    }

	public int Turn { get; set; }
	public int Year { get; set; }
	public int Month { get; set; }
	public int Week { get; set; }
	public string Period { get; set; }
	public string DisplayText { get; set; }
}
