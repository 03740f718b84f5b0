using UnityEngine;

/// <summary>
/// Title (achievement) shown in the collection.
/// </summary>
public class TitleEntity
{
    public TitleEntity()
    {
    }

	public int SerialId { get; set; }
	public string Name { get; set; }
	public string Comment { get; set; }
}
