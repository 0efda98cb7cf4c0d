// Stand-in for the AppC Cloud SDK (leaderboards and ads): it prints what the service would show
// or send.
using UnityEngine;

public class AppCCloud
{
    public enum API { Fail, Gamers, Ad, Task, Data }

    public GamersApi Gamers = new GamersApi();
    public AdApi Ad = new AdApi();

    public AppCCloud SetMK_iOS(string mediaKey) { return this; }
    public AppCCloud On(API api) { return this; }

    public AppCCloud Start()
    {
        Debug.Log("AppC: started");
        return this;
    }

    public class GamersApi
    {
        public void OpenGamersView() { Debug.Log("AppC: the leaderboard opens"); }
        public void SetLeaderBoard(int id, int score) { Debug.Log("AppC: score " + score + " sent to leaderboard " + id); }
    }

    public class AdApi
    {
        public void OpenAdView() { Debug.Log("AppC: the ad list opens"); }
    }
}
