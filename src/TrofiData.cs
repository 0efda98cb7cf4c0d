/*
 * Awards trophies by index, saves all states to PlayerPrefs and shows a banner for each newly
 * earned one, through a lazily found singleton.
 */
using UnityEngine;

public class TrofiData : MonoBehaviour
{
	
	protected static TrofiData instance;
	public GameObject TrofiBanner;
	
	public static TrofiData Instance {
		get {
			if (instance == null) {
				instance = (TrofiData)FindObjectOfType (typeof(TrofiData));
				if (instance == null) {
					Debug.LogError ("TrofiDatar Instance Error");
				}
			}
			return instance;
		}
	}

    private GameObject mTrofi;

	public void GetTrofi(int num){
		bool flg = false;
		// An earned trophy stays earned, so repeated calls return here without saving or showing a
		// banner.
		if (ConstTable.trofiState [num] == 1) {
						return;
				}
		// Indices 0 and 1 need 10 and 30 plays, 3 to 6 need 10, 20, 30 and 50 of
		// GameMainCtrl.getCharacterCount; every other index, including 2, is awarded on the first
		// call.
		if (num == 0) {
				if (ConstTable.PlayNum >= 10) {
						flg = true;
				}
		} else if (num == 1) {
				if (ConstTable.PlayNum >= 30) {
						flg = true;
				}
		} else if (num == 3) {
				if (GameMainCtrl.getCharacterCount >= 10) {
						flg = true;
				}
		} else if (num == 4) {
				if (GameMainCtrl.getCharacterCount >= 20) {
						flg = true;
				}
		} else if (num == 5) {
				if (GameMainCtrl.getCharacterCount >= 30) {
						flg = true;
				}
		} else if (num == 6) {
				if (GameMainCtrl.getCharacterCount >= 50) {
						flg = true;
				}
		} else {
			flg = true;
		}
		
		if (flg) {
						ConstTable.trofiState [num] = 1;
						// Stored as comma-separated states, e.g. "1,0,1", and read back in the
						// same order by Ellanix.
						string SaveData = ConstTable.trofiState [0].ToString ();
						for (int i=1; i<ConstTable.trofiState.Length; i++) {
								SaveData += "," + ConstTable.trofiState [i];
						}
						PlayerPrefs.SetString ("TrofiData", SaveData);
                        // A banner still on screen is reused and retitled; Unity reports a
                        // destroyed banner as null, so a new one is made after the old one is
                        // gone.
                        if (mTrofi == null) {
                            mTrofi = Instantiate(TrofiBanner) as GameObject;
                        }
                        mTrofi.SendMessage("SetTrofiData", num);
				}
	}
}
