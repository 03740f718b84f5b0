/// <summary>
/// マイチーム画面の表示切り替え。TacticsOrderChangerButtonList の添字
/// </summary>
public enum MyTenasDisplayTypeElement
{
    Batting = 0,
    Defense = 1,
    Member = 2,
}
