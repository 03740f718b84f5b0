/// <summary>
/// 編成で使う定数
/// </summary>
public static class Constants
{
    /// <summary>
    /// 守備位置 (MemberData.Position の値)。0 は投手、10 と 11 は控え
    /// </summary>
    public enum POSITION
    {
        CAT = 1,    // 捕手
        FST = 2,    // 一塁手
        SEC = 3,    // 二塁手
        THD = 4,    // 三塁手
        SSH = 5,    // 遊撃手
        SHT = 6,    // 左翼手
        CTR = 7,    // 中堅手
        RIT = 8,    // 右翼手
    }

    /// <summary>
    /// MemberData.StatusList の添字
    /// </summary>
    public enum STATUS
    {
        CON = 0,            // ミート
        POW = 1,            // パワー
        IS_ON_BASE = 20,    // 上位打線 (1,2番) 適正
        IS_CLEANUP = 21,    // クリーンアップ (3-5番) 適正
        IS_8TH_BATTER = 22, // 下位打線 (6-9番) 適正
    }
}
