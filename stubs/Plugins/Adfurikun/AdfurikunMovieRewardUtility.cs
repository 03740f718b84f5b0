// Stand-in for the Adfurikun movie-reward SDK: a movie is always ready.
public class AdfurikunMovieRewardUtility
{
    public enum ADF_MovieStatus
    {
        NotPrepared,
        PrepareSuccess,
        StartPlaying,
        FinishedPlaying,
        FailedPlaying,
        AdClose,
    }

    public static readonly AdfurikunMovieRewardUtility instance = new AdfurikunMovieRewardUtility();

    public bool isPreparedMovieReward()
    {
        return true;
    }
}
