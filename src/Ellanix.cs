/*
 * Splash step that loads saved trophy states, play count and sponsor flag from PlayerPrefs, plays
 * an opening voice, then fades EllanixText in through an iTween value tween. Once the text is
 * fully opaque, Update hands off to the sponsor or title scene.
 */
using UnityEngine;

public class Ellanix : MonoBehaviour
{
    public TextMesh EllanixText;
    private float timing;
    public float time;
	private GameFeatUnity _gamefeat;
    private int sponsorNum;

    void Start()
    {
		//ゲームフィートプラグイン
		_gamefeat = new GameFeatUnity();
		_gamefeat.setActivity(true, true, true);

        ConstTable.trofiState = new int[ConstTable.trofiTitle.Length];
        string TrofiData = PlayerPrefs.GetString("TrofiData", "0");
        ConstTable.PlayNum = PlayerPrefs.GetInt("PlayNum");
        sponsorNum = PlayerPrefs.GetInt("Sponser", 0);
		// The saved list is parsed in order into trofiState, e.g. "1,0,1" sets entries 0 to 2 to
		// 1, 0 and 1; entries beyond the list stay 0, and the default "0" leaves every entry 0.
		string[] s = TrofiData.Split (','); 
		int count = 0;
				ConstTable.trofiState = new int[ConstTable.trofiTitle.Length];
				foreach (string k in s) {
						ConstTable.trofiState [count] = int.Parse (k);
						count++;
				}

		SoundManager.Instance.PlayVoice (0);

        // iTween calls AlphaChange by name with values from 0 to 1 after a 1 s delay, so renaming
        // that method stops the fade and with it the scene change in Update.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "easetype", iTween.EaseType.linear, "delay", 1, "time", time, "onupdate", "AlphaChange"));
    }

    void Update()
    {
        if (EllanixText.color.a >= 1)
        {
            // A missing Sponser key reads as 0 and leads to the sponsor scene. Repeat calls
            // made each frame are ignored while ChangeFlg is set.
            if (sponsorNum == 0)
            {
				SceneController.Instance.ChangeScene (ConstTable.SceneType.SPONSOR);
            }
            else
            {
                SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TITLE);
            }
        }
    }

    void AlphaChange(float value)
    {
        EllanixText.color = new Color(1, 1, 1, value);
    }
}
