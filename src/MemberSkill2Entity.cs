using UnityEngine;

/// <summary>
/// Link row between a member and a member skill. Only the list type is used.
/// </summary>
public class MemberSkill2Entity
{
    public MemberSkill2Entity()
    {
    }
}
