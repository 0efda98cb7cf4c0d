using UnityEngine;

public class SponserCtrl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	//アニメーションが終わったら
			if(!animation.isPlaying) {
			PlayerPrefs.SetInt("Sponser",1);
			SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TITLE);
				}
	}
}
