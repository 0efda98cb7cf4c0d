// Stand-in for the Google Play Games plugin's platform: it forwards to the client that
// PlayGamesClientFactory gives.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private static PlayGamesPlatform instance;
        private IPlayGamesClient client;

        /// <summary>
        /// Returns nothing here; the plugin's Activate returns the platform instance.
        /// </summary>
        public static void Activate()
        {
            if (instance == null)
            {
                instance = new PlayGamesPlatform { client = PlayGamesClientFactory.GetPlatformPlayGamesClient() };
            }
            Social.Active = instance;
        }

        public ILocalUser localUser { get { return this; } }
        public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }
        public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
        public void ShowLeaderboardUI() { client.ShowLeaderboardUI(null); }
        public void ShowLeaderboardUI(string board) { client.ShowLeaderboardUI(board); }
        public void SignOut() { client.SignOut(); }
    }
}
