/*
 * Lists trophy names in pages of up to 15. Each entry is a clone of the Trofi text, red when
 * earned and dimmed white otherwise. Left and Right rebuild the page, wrapping between page 0 and
 * pagemax.
 */
using UnityEngine;

public class Gametrofi : MonoBehaviour {

	public TextMesh Trofi;
	private int Page;
	private GameObject ListObj;
	private int pagemax = 1;

	// Use this for initialization
	void Start () {
		// Creates all-unearned states, one per title, when none are loaded yet, so the indexing
		// below stays in range.
		if(ConstTable.trofiState == null) {
			ConstTable.trofiState = new int[ConstTable.trofiTitle.Length];
			}
		setTrofi();
	}
	//トロフィーの設定
	private void setTrofi() {
		ListObj = new GameObject();
		ListObj.transform.parent = this.transform;
		ListObj.name = "ListObj";
		// With 20 titles, page 0 shows entries 0..14 and page 1 shows entries 15..19.
		for(int i=0;i+(Page*15)<ConstTable.trofiTitle.Length
		    ;i++) {
			if(i>14) {
				break;
				}
			Debug.Log(Application.systemLanguage.ToString());
			//日本語なら
			if(Application.systemLanguage.ToString()
					   	== "Japanese") {
				Trofi.text = ConstTable.trofiTitle[i+Page*15];
				}
			else {
				Trofi.text = ConstTable.trofiTitleEnglish[i+Page*15];
				}
			//取得してたら赤
			if(ConstTable.trofiState[i+Page*15] == 1) {
			Trofi.color = new Color(1f,0f,0f,1f);
				}
			else {
			Trofi.color = new Color(1f,1f,1f,0.5f);
				}
			GameObject obj;
			obj = Instantiate(Trofi.gameObject) as GameObject;
			// Each clone goes under ListObj in three columns 3.2 apart and rows 0.7 apart; for
			// example, i=7 is column 1, row 2, at (-1.8, -0.4).
			obj.transform.parent = ListObj.transform;
			//位置を計算
			obj.transform.localPosition = new Vector3(-5f+(i%3)*3.2f,1f-(i/3)*0.7f,-1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				//終了
				if(hit.transform.name == "CloseBtn") {
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TITLE);
					}
				else if(hit.transform.name == "Right") {
					Page++;
					if(Page > pagemax)
						{
						Page = 0;
						}
					// Destroying the container removes the whole previous page before it is
					// rebuilt.
					Destroy(ListObj);
					setTrofi();
					}
				else if(hit.transform.name == "Left") {
					Page--;
					if(Page < 0)
						{
						Page = pagemax;
						}
					Destroy(ListObj);
					setTrofi();
					}
				}
			}
	}
}
