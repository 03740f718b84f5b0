using UnityEngine;

/// <summary>
/// Tutorial page, grouped by GroupId and unlocked at Turn.
/// </summary>
public class TutorialEntity
{
    public TutorialEntity()
    {
    }

	public int TutorialId { get; set; }
	public int GroupId { get; set; }
	public string Title { get; set; }
	public string PicturePath { get; set; }
	public int Turn { get; set; }
}
