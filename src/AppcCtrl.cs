/*
 * Wraps an AppCCloud instance built and started in Awake, exposing leaderboard and ad views and
 * score submission to other scripts through a lazily found singleton.
 */
using UnityEngine;

public class AppcCtrl : MonoBehaviour {

	protected static AppcCtrl instance;
	
	public static AppcCtrl Instance{
		get {
			// If no AppcCtrl is in the scene, an error is logged and null is returned; the search
			// then repeats on each later access.
			if (instance == null){
				instance = (AppcCtrl)FindObjectOfType (typeof(AppcCtrl));
				if (instance == null){
					Debug.LogError ("AppcCtrl Instance Error");
				}
			}
			return instance;
		}
	}


    private AppCCloud appCCloud;
    void Awake()
    {
        appCCloud = new AppCCloud()
        // iOSは明示的に指定
        .SetMK_iOS("mediaKey")

        // 全APIを利用する場合
        .On(AppCCloud.API.Fail)
        .On(AppCCloud.API.Gamers)
        .On(AppCCloud.API.Ad)
        .On(AppCCloud.API.Task)
        .On(AppCCloud.API.Data)

        // 起動
        .Start();
    }

    // リーダーボードボタンの表示
    public void ShowLeaderBoad()
    {
        appCCloud.Gamers.OpenGamersView();
    }

    // 広告ボタンの表示
    public void ShowListView()
    {
        appCCloud.Ad.OpenAdView();
    }
    
	public void SendScore(int id,int score) {
        appCCloud.Gamers.SetLeaderBoard(id, score);
    }
}
