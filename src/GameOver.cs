/*
 * Shows the final score and the best score when the result scene opens, and saves and submits a
 * new best. It then handles its buttons: retry, title, sharing a screenshot with the score, and
 * several external views.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	public GameObject NewRecord;//新記録のおしらせ
	public TextMesh BestScoreText;//ベストスコアの文
	public TextMesh ScoreText;//スコアの文
	private string BestScoreSaveName = "BestScore";//キー名
	private string imagePath;
	private GameFeatUnity _gamefeat;

	// Use this for initialization
	void Start () {
		_gamefeat = new GameFeatUnity();
		// Random.Range(0,3) returns 0, 1 or 2, so callAid runs on about one visit in three.
		if(Random.Range(0,3) == 0) {
		AidManager.Instance.callAid();
			}
		NewRecord.SetActive(false);
		//ベストスコアの取得
		ConstTable.BestScore = PlayerPrefs.GetInt(BestScoreSaveName,0);
		//今回のスコアのほうが上なら
		if(ConstTable.BestScore<GameMainCtrl.getCharacterCount)
			{//ベストスコアを今回のスコアにする
			// A missing key reads as 0, and only a strictly higher score replaces the best, shows
			// NewRecord and is sent to the ranking; an equal score changes nothing.
			ConstTable.BestScore = GameMainCtrl.getCharacterCount;
			//今回のスコアをセーブ
			PlayerPrefs.SetInt(BestScoreSaveName,ConstTable.BestScore);
			NewRecord.SetActive(true);
			//ランキングにスコアを送る
			AppcCtrl.Instance.SendScore(ConstTable.GameRankingID,ConstTable.BestScore);
			}
		//スコアの更新
		imagePath = Application.persistentDataPath+"/image.png";

		ScoreText.text = GameMainCtrl.getCharacterCount.ToString();
		BestScoreText.text = ConstTable.BestScore.ToString();
		BestScoreText.color = new Color(1f,1f,0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				if(hit.transform.name == "Retry") {
					Debug.Log("reset");
					// GameOver is cleared before leaving, so the next scene starts without the
					// game-over state.
					ConstTable.GameOver = false;
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_MAIN);
					}
				else if(hit.transform.name == "Title") {
					Debug.Log("reset");
					ConstTable.GameOver = false;
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TITLE);
					}
				//ボタンが押されたら
				else if(hit.transform.name == "Twitter")
					{
					TrofiData.Instance.GetTrofi(2);//つぶやいた
					// The old file is deleted first so PostMessage waits for the new screenshot
					// and does not find the previous one.
					System.IO.File.Delete(imagePath);
					Application.CaptureScreenshot("image.png");
					StartCoroutine(PostMessage());
					}
				else if (hit.transform.name == "Games")
					{
					AppcCtrl.Instance.ShowListView();
					}
				else if (hit.transform.name == "Ranking") {
					AppcCtrl.Instance.ShowLeaderBoad();
					}
				else if (hit.transform.name == "Melratia") {
					Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=ja");
				}
				}
			}

	}

	// The screenshot is written at the end of the frame, so the post waits for the new file.
	private IEnumerator PostMessage () {
		while(!System.IO.File.Exists(imagePath)) {
			yield return null;
			}
		// Devices set to Japanese post the Japanese text and every other language posts the
		// English one; both include the current score.
		if(Application.systemLanguage.ToString()
		       == "Japanese")
			{
		SocialConector.PostMessage(SocialConector.ServiceType.TWITTER,"#SnakeRpg\r\n冒険者一行にて"+GameMainCtrl.getCharacterCount+"スコアを獲得しました。",
		                           "https://play.google.com/store/apps/details?id=jp.ellanix.SnakeRpg",imagePath);
			}
		   else
		   	{
		SocialConector.PostMessage(SocialConector.ServiceType.TWITTER,GameMainCtrl.getCharacterCount+" scores were recorded by the [#SnakeRpg]",
		                           "https://play.google.com/store/apps/details?id=jp.ellanix.SnakeRpg",imagePath);
		   	}
	}
}
