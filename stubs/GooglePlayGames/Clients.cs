// Stand-in for the Google Play Games plugin's clients: the editor's DummyClient refuses sign-in,
// the device's AndroidClient signs a local player in and prints what it would send or show.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);
        void SubmitScore(string board, long score, Action<bool> callback);
        void ShowLeaderboardUI(string board);
        void SignOut();
    }

    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback) { callback(false); }
        public void SubmitScore(string board, long score, Action<bool> callback) { callback(false); }
        public void ShowLeaderboardUI(string board) { }
        public void SignOut() { }
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient
    {
        private bool signedIn;

        /// <summary>
        /// Sign-in always succeeds at once here, whereas the plugin's Android client goes through
        /// Play Games services and can fail.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Debug.Log("Play Games: signed in as the local player");
            callback(true);
        }

        public void SubmitScore(string board, long score, Action<bool> callback)
        {
            if (signedIn) Debug.Log("Play Games: score " + score + " sent to leaderboard " + board);
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string board)
        {
            if (signedIn) Debug.Log("Play Games: shows " + (board == null ? "all leaderboards" : "leaderboard " + board));
        }

        public void SignOut()
        {
            signedIn = false;
            Debug.Log("Play Games: signed out");
        }
    }
}
