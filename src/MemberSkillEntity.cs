using UnityEngine;

/// <summary>
/// Member skill, with the random bonus ranges it adds in attack and defense.
/// </summary>
public class MemberSkillEntity
{
    public MemberSkillEntity()
    {
    }

	public int SkillId { get; set; }
	public string Name { get; set; }
	public int TriggerPercentage { get; set; }
	public int RandomNumAttackMin { get; set; }
	public int RandomNumAttackMax { get; set; }
	public int RandomNumDefenseMin { get; set; }
	public int RandomNumDefenseMax { get; set; }
}
