/*
 * Quits the app on Escape or a call to GameEnd: it starts the scene fade-out, then a coroutine
 * waits one second and calls Application.Quit.
 */
using UnityEngine;
using System.Collections;

public class ApplicationQuit : MonoBehaviour {

    private bool endFlg;

    void Awake() {
        endFlg = false;
    }
    // Update is called once per frame
    void Update () {
        //onreleaseにすると効かないので、downにして、フラグで二回読み込まれないようにしました
        if (Input.GetKeyDown(KeyCode.Escape) && !endFlg) {
            GameEnd();

        }
    }

    //ゲーム終了処理
    public void GameEnd() {
        endFlg = true;
        //フェードアウト
        SceneController.Instance.FeadOut();
        StartCoroutine(CallEnd());
    }

    //少し待ってから終了
    private IEnumerator CallEnd() {
        // The one-second wait gives the fade-out started in GameEnd time to play before the app
        // closes.
        yield return new WaitForSeconds(1.0f);
        //終了
        Application.Quit();
    }
	private void didFinishGameFeatPopup(string msg)
		{
		Application.Quit();
		}
}
