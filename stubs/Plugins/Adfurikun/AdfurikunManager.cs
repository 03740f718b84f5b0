// Stand-in for the Adfurikun movie-reward manager: showing a movie logs "[ad] movie" and at once
// reports it finished and closed, so the game's own reward code runs.
using System;
using System.Collections.Generic;

public class AdfurikunManager : SingletonMonoBehaviour<AdfurikunManager>
{
    // Every status has a key, so callers can += on the indexer.
    public Dictionary<AdfurikunMovieRewardUtility.ADF_MovieStatus, Action> MovieRewardDelegateDict = new Dictionary<AdfurikunMovieRewardUtility.ADF_MovieStatus, Action>
    {
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared, null },
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess, null },
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying, null },
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying, null },
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, null },
        { AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose, null },
    };

    public void ShowMovie()
    {
        Console.WriteLine("[ad] movie");
        invoke(AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying);
        invoke(AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose);
    }

    private void invoke(AdfurikunMovieRewardUtility.ADF_MovieStatus status)
    {
        Action action = MovieRewardDelegateDict[status];
        if (action != null)
        {
            action();
        }
    }
}
