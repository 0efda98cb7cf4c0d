/*
 * Keeps a Google Play Games sign-in alive across scene loads and gates leaderboard calls on it.
 * Awake activates the platform and signs in; loginFlg is set later by the asynchronous
 * authenticate callback, so score and ranking calls made before it returns only start another
 * sign-in.
 */
using UnityEngine;
using GooglePlayGames;

public class GoogleServiceCtrl : MonoBehaviour {

    private bool loginFlg;
    protected static GoogleServiceCtrl instance;
    private static System.Action<bool> bp; 
    
	public static GoogleServiceCtrl Instance{
		get {
			if (instance == null){
				instance = (GoogleServiceCtrl)FindObjectOfType (typeof(GoogleServiceCtrl));
				if (instance == null){
					Debug.LogError ("GoogleServiceCtrl Instance Error");
				}
			}
			return instance;
		}
	}
    
    public void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        PlayGamesPlatform.Activate();
        Login();
    }
    

    public void Login()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("login: " + success);
            if (success)
            {
                loginFlg = true;
            }
            else
            {
                loginFlg = false;
            }
        });

    }

    public void ScoreSend(int score,string RankingId)
    {
        // When not signed in the score is not queued; only a sign-in is started, so the caller has
        // to send again after it succeeds.
        if (!loginFlg)
        {
            Login();
        }
        else
        {
            Social.ReportScore(score, RankingId, (bool success) =>
            {
            });
        }
    }

    public void OpenRanking(string RankingId = null)
    {
        Debug.Log(RankingId + "Ranking");
        if (!loginFlg)
        {
            Login();
        }
        else
        {
            // A null id opens the list of all leaderboards; a given id needs the cast, which
            // relies on Activate having made PlayGamesPlatform the active social platform.
            if (RankingId == null)
            {
                Social.ShowLeaderboardUI();
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(RankingId);
            }

        }
    }

    public void LogOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
        loginFlg = false;
    }
}
