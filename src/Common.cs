/// <summary>
/// ドラフト画面で使う共通の番号
/// </summary>
public static class Common
{
    /// <summary>
    /// シーン番号 (ConstValue.SceneId と同じ値)
    /// </summary>
    public enum ScenesId
    {
        DraftScene = 14,
    }

    /// <summary>
    /// LastScoreAchievementList の添字 (EndingController.LastScoreAchievementType と同じ値)
    /// </summary>
    public enum ScoreAchievement
    {
        DraftRankingS = 6,
        DraftRankingAorB = 7,
    }

    /// <summary>
    /// TitleCollectionList の添字
    /// </summary>
    public enum TitleCollection
    {
        DraftRankingS = 7,
    }

    /// <summary>
    /// GameData.DraftMemberListId の値 (どのリストの選手か)
    /// </summary>
    public enum UiPositionId
    {
        FielderFigure = 0,
        PitcherFigure = 1,
        SubFigure1 = 2,
        SubFigure2 = 3,
    }

    /// <summary>
    /// ドラフト順位 (1 が S)
    /// </summary>
    public enum DraftRank
    {
        S = 1,
        A = 2,
        B = 3,
        C = 4,
        D = 5,
        F = 6,
    }
}
