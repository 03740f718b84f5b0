/*
 * Describes one clubroom item: sprite name and size, a sound name, a double popup rate and alive
 * time, an integer popup interval, and point, freshness and facility values.
 */
using UnityEngine;

public class ClubroomItemEntity
{
    public ClubroomItemEntity()
    {
    }

	public int ItemId { get; set; }
	public string SpriteName { get; set; }
	public int Width { get; set; }
	public int Height { get; set; }
	public string SeName { get; set; }
	public double PopupRate { get; set; }
	public int PopupInterval { get; set; }
	public double AliveTime { get; set; }
	public int Point { get; set; }
	public int Freshness { get; set; }
	public int Facility { get; set; }
}
