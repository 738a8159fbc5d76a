// Stand-in for the sign-in, game services and ads: Social, Google Play Games and Unity Ads.
// Nothing leaves this machine: sign-in succeeds as a local player, reports are kept and answered
// with success, the leaderboard prints the scores kept, and an ad prints a line and counts as
// watched to the end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    // The platform kept on this device.
    public class Local : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new LocalUser();
        public Dictionary<string, double> Progress { get; } = new Dictionary<string, double>();
        public Dictionary<string, List<long>> Scores { get; } = new Dictionary<string, List<long>>();

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!Scores.ContainsKey(board)) Scores[board] = new List<long>();
            Scores[board].Add(score);
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            foreach (string board in Scores.Keys.ToList()) ShowLeaderboardUI(board);
        }

        public void ShowLeaderboardUI(string board)
        {
            List<long> scores = Scores.TryGetValue(board, out List<long> s) ? s : new List<long>();
            Console.WriteLine("[리더보드 " + board + "] " + string.Join(", ", scores.OrderByDescending(x => x)));
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : Local { }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.Local
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// The configuration is ignored in this stub, unlike Google Play Games, which sets up its
        /// client from it.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }

        public static void Activate() { UnityEngine.Social.Active = Instance; }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[광고 " + placementId + "] 끝까지 시청함");
            // The callback runs at once, inside Show, in this stub, while Unity Ads reports the
            // result only after the ad has closed.
            options.resultCallback(ShowResult.Finished);
        }
    }
}
