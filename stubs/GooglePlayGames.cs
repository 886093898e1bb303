// Stand-in for the Google Play Games plug-in (GooglePlayGames): sign-in signs in a local player,
// ReportScore keeps each board's best score, ShowLeaderboardUI prints the boards. No network.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();
        public static void Activate() => Social.Active = Instance;

        /// <summary>
        /// Sign-in here always succeeds and passes true, with no account or network, unlike Google
        /// Play Games, where sign-in can fail and pass false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            callback(authenticated);
        }

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in scores) Debug.Log($"leaderboard {board.Key}: {board.Value}");
        }
    }
}
