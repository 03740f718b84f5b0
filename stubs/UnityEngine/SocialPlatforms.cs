// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): no game
// service. Sign-in succeeds as a local player, reported scores are kept in memory, and the
// leaderboard UI logs them as "[rank] ...".
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    internal class LocalPlayer : ILocalUser
    {
        public string userName
        {
            // The name is fixed here, whereas Unity takes it from the signed-in account of the
            // active social platform.
            get { return "LocalPlayer"; }
        }

        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
            {
                callback(true);
            }
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly ILocalUser player = new LocalPlayer();
        // leaderboard id -> best score of the local player
        private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        // achievement id -> progress percent
        private static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static ILocalUser localUser
        {
            get { return player; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!scores.TryGetValue(board, out best) || score > best)
            {
                scores[board] = score;
            }
            Console.WriteLine("[rank] report " + board + " " + score);
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[rank] leaderboard" + (scores.Count == 0 ? " (no scores)" : string.Empty));
            foreach (KeyValuePair<string, long> entry in scores)
            {
                // No other players' scores exist here, so each board lists one row.
                Console.WriteLine("[rank] " + entry.Key + " " + player.userName + " " + entry.Value);
            }
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("[rank] achievements" + (achievements.Count == 0 ? " (none)" : string.Empty));
            foreach (KeyValuePair<string, double> entry in achievements)
            {
                Console.WriteLine("[rank] " + entry.Key + " " + entry.Value + "%");
            }
        }
    }
}
