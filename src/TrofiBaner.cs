/*
 * Trophy banner: TrofiData sends SetTrofiData by name, which shows the Japanese or English title
 * for that index and destroys the banner after time seconds.
 */
using UnityEngine;
using System.Collections;

public class TrofiBaner : MonoBehaviour {

	public TextMesh GetTrofiMessage;
	public float time;
	
	void SetTrofiData (int num) {
		if ( Application.systemLanguage.ToString() == "Japanese" ) {
			GetTrofiMessage.text = ConstTable.trofiTitle [num];
		} else {
			GetTrofiMessage.text = ConstTable.trofiTitleEnglish [num];
		}
		StartCoroutine (TrofiDestroy ());
	}

	IEnumerator TrofiDestroy () {
		yield return new WaitForSeconds (time);
		Destroy (gameObject);
	}
}
