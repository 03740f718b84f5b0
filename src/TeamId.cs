/// <summary>
/// チームの番号。AutoSortStart と TeamPowerController.DisplayTeamPower に渡す
/// (0 は本編のチーム、1 はマイチーム)
/// </summary>
public enum TeamId
{
    Home = 1,
}
