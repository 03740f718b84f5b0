/*
 * Holds one member's ids, name, integer DominantArm, rot rate, additional round, picture path and
 * personality, and builds that member's sprite path.
 */
using UnityEngine;

public class MemberEntity
{
    public MemberEntity()
    {
    }

	public int MemberId { get; set; }
	public int AttributeId { get; set; }
	public int PrefectureId { get; set; }
    public string Name { get; set; }
	public int DominantArm { get; set; }
	public int RotRate { get; set; }
	public int AdditionalRound { get; set; }
	public string PicturePath { get; set; }
	public string Personality { get; set; }

	/// <summary>
	/// Prefixes PicturePath with the fixed member folder; for example, "a01" gives
	/// "Sprites/Common/Member/a01", and a null PicturePath gives the bare folder.
	/// </summary>
	public string GetImagePath()
	{
	    return "Sprites/Common/Member/" + PicturePath;
	}
}
