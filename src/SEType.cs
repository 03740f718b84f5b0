/// <summary>
/// 効果音の名前
/// </summary>
public enum SEType
{
    se_click,
    se_cancel
}
