/*
 * Chooses the Play Games client implementation: a dummy client inside the Unity editor and the
 * Android client in device builds. PluginVersion only holds the plugin's version constants.
 */
namespace GooglePlayGames
{
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            return new GooglePlayGames.Android.AndroidClient();
        }
    }

    public class PluginVersion
    {
        public const int VersionInt = 0x906;
        public const string VersionString = "0.9.02";
        public const long MinGmsCoreVersionCode = 4452000L;

        public PluginVersion()
        {
        }
    }
}
