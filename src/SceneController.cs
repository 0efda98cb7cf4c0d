/*
 * Switches between whole-scene prefabs under a fade screen, keeping one instantiated scene in
 * NowScene. ChangeScene starts the FeadIn coroutine unless a change is already running; it fades
 * to opaque, swaps the prefab and music, fades back out, and on completion tells the new scene
 * through ChangeSceneComplete. Start creates the sound object if missing and opens the first
 * scene.
 */
using UnityEngine;
using System.Collections;

public class SceneController : MonoBehaviour
{

    protected static SceneController instance;


    public GameObject EllanixScene;
    public GameObject SoundObj;
    public GameObject Gametitle;
    public GameObject Gameover;
    public GameObject Gamemain;
    private GameObject NowScene;
    public GameObject FeadScreeen;
    public GameObject SponsorScene;
    public GameObject TrofiObj;
    public bool ChangeFlg;
    public int ChangeNo;

    public bool loginFlg;

    public static SceneController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (SceneController)FindObjectOfType(typeof(SceneController));
                if (instance == null)
                {
                    Debug.LogError("SceneController Instance Error");
                }
            }
            return instance;
        }
    }

    // Use this for initialization
    public void Start()
    {
        // The fade screen starts fully opaque so the first scene is revealed by the fade-out in
        // FeadIn.
        FeadScreeen.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        // Lookup is by exact GameObject name, so only an object named "SoundManager" prevents a
        // new copy.
        if (GameObject.Find("SoundManager") == null)
        {
            Instantiate(SoundObj);
        }
		if (! FeadScreeen.activeInHierarchy) {
			FeadScreeen.SetActive(true);
		}
        // A ChangeNo of -1 opens the title; any other value is passed on as a scene number.
        if (ChangeNo == -1)
        {
            Debug.Log("test");
            ChangeScene(ConstTable.SceneType.GAME_TITLE);
        }
        else
        {
            ChangeScene(ChangeNo);
        }
    }


    public void ChangeScene(int sceneNumber)
    {
        // Requests made while ChangeFlg is set are dropped, not queued; the flag covers roughly
        // 1.2 s, the two 0.6 s waits in FeadIn.
        if (!ChangeFlg)
        {
            StartCoroutine(FeadIn(sceneNumber));
        }
    }

    public void ChangeScene(ConstTable.SceneType sceneType)
    {
        ChangeScene((int)sceneType);
    }

    private IEnumerator FeadIn(int sceneNumber)
    {
        ChangeFlg = true;
        if (sceneNumber != (int)ConstTable.SceneType.ELLANIX)
        {
            SoundManager.Instance.PlaySE(4);
        }
        iTween.FadeTo(FeadScreeen, iTween.Hash("a", 1, "time", 0.5f));
        yield return new WaitForSeconds(0.6f);
        // The old scene is destroyed only after the 0.5 s fade to opaque has finished, so the swap
        // is hidden.
        Destroy(NowScene);
        // The fade-out starts before the new prefab is instantiated below, but its completion
        // callback runs 0.5 s later, by which time NowScene holds the new scene.
        iTween.FadeTo(FeadScreeen, iTween.Hash("a", 0, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "ChangeSceneCtrl"));
        // Any other number destroys the old scene and creates nothing.
        switch ((ConstTable.SceneType)sceneNumber)
        {
            case ConstTable.SceneType.ELLANIX:
                NowScene = Instantiate(EllanixScene) as GameObject;
                break;

            case ConstTable.SceneType.GAME_TITLE:
                
                NowScene = Instantiate(Gametitle) as GameObject;
                SoundManager.Instance.PlayBGM (0);
                break;

            case ConstTable.SceneType.GAME_MAIN:
                NowScene = Instantiate(Gamemain) as GameObject;
                SoundManager.Instance.PlayBGM (1);
                break;


            case ConstTable.SceneType.GAME_RESULT:
                NowScene = Instantiate(Gameover) as GameObject;
                 SoundManager.Instance.PlayBGM (2);
                break;

            case ConstTable.SceneType.SPONSOR:
                NowScene = Instantiate(SponsorScene) as GameObject;
                break;

            case ConstTable.SceneType.GAME_TROFI:
                NowScene = Instantiate(TrofiObj) as GameObject;
                SoundManager.Instance.PlayBGM (3);
                break;
        }
        yield return new WaitForSeconds(0.6f);
        ChangeFlg = false;
    }

    public void ChangeSceneCtrl()
    {
        NowScene.SendMessage("ChangeSceneComplete", SendMessageOptions.DontRequireReceiver);
    }

    public void FeadOut()
    {
        iTween.FadeTo(FeadScreeen, iTween.Hash("a", 1, "time", 0.5f));
    }
}
