/// <summary>
/// MemberData.Position の値 (0 は投手、10 は控え、11 は待機・2軍)
/// </summary>
public enum MemberPosition
{
    /// <summary>
    /// 待機 (SubMember2List や削除候補と同じ 11)
    /// </summary>
    Waiting = 11,
}
