/*
 * Holds a manager record with the same properties as CoachEntity: serial id, name, skill id,
 * unlock turn, price, picture and personality.
 */
using UnityEngine;

public class ManagerEntity
{
    public ManagerEntity()
    {
    }

	public int SerialId { get; set; }
	public string Name { get; set; }
	public int SkillId { get; set; }
	public int UnlockTurn { get; set; }
	public int Price { get; set; }
	public string PictureId { get; set; }
	public string Personality { get; set; }
}
