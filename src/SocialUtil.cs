/*
 * Wraps Unity's Social API for sign-in, leaderboards and achievements, with Google Play Games
 * activated as the platform. Authentication configures and activates Play Games, then starts
 * sign-in, whose result is routed to the public OnAuthenticationSuccess or OnAuthenticationFailed
 * hooks. Score and achievement reports pass their result on to optional success or failure
 * callbacks.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public static class SocialUtil
{
    static System.Action<bool> tg;

    /// <summary>
    /// The hooks start as empty lambdas so invoking them needs no setup; ProcessAuthentication
    /// still skips them if they are set to null.
    /// </summary>
    public static System.Action OnAuthenticationSuccess = () =>
    {
    };
    public static System.Action OnAuthenticationFailed = () =>
    {
    };

    public static void Authentication()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate(ProcessAuthentication);
    }

    private static void ProcessAuthentication(bool success)
    {
        if (success)
        {
            if (OnAuthenticationSuccess != null)
            {
                OnAuthenticationSuccess();
            }
        }
        else
        {
            if (OnAuthenticationFailed != null)
            {
                OnAuthenticationFailed();
            }
        }
    }

    public static void ShowLeaderboad()
    {
        Social.ShowLeaderboardUI();
    }

    public static void SendScore(string leaderboardID, long score, System.Action OnSuccess = null, System.Action OnFauiled = null)
    {
        // Either callback may be omitted; a null one is simply not called.
        Social.ReportScore(score, leaderboardID, success =>
        {
            if (success)
            {
                if (OnSuccess != null)
                    OnSuccess();
            }
            else
            {
                if (OnFauiled != null)
                    OnFauiled();
            }
        });
    }

    public static void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public static void SendAchievement(string achievementID, long score, System.Action OnSuccess = null, System.Action OnFauiled = null)
    {
        // The long score is passed as the progress value, converted implicitly to double.
        Social.ReportProgress(achievementID, score, success =>
        {
            if (success)
            {
                if (OnSuccess != null)
                    OnSuccess();
            }
            else
            {
                if (OnFauiled != null)
                    OnFauiled();
            }
        });
    }
}
