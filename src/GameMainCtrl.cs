/*
 * Runs the play scene. It resets the static state, spawns one character at a time to be collected,
 * turns taps and arrow keys into the leader's direction, and ends the game on collisions.
 * Collecting a character adds it to teamCharacter, raises the score and can raise the speed. A
 * newly joined member is released to follow only after the member ahead reaches its cell. Each
 * CharacterMove reads and changes the static arrays and counters here.
 */
using UnityEngine;

public class GameMainCtrl : MonoBehaviour {

	public CharacterMove mCharacter;//主人公クラスへの指定
	public GameObject CharacterObj;//キャラクタープレハブ
	public int CharacterNum;//主人公の番号
	public CharacterMove ListCharacter;//キャラのリスト
	public CharacterMove[] teamCharacter;//パーティーメンバーのリスト

	/// <summary>
	/// Indexed by grid position plus half the array length; a 1 marks the cell of the character
	/// waiting to be collected.
	/// </summary>
	public static int[,] MapData;//キャラがいるかいないか
	public static int[,] MovePoint;//移動番号
	public static int getCharacterCount;//全員の数
	public static int teamCount;//仲間の数
	public static float MoveTiming;//MoveTimingのサイズ
	
	public static int MoveSpeed = 4;
	
	public int MaxSpeed;//最大速度
	public int SpeedUpTiming;//加速する基準

	private int SpeedTiming;//加速するときにずれないように
	
	public static int MoveCount;//今フレーム何番目のキャラの動きなのか

	public TextMesh ScoreText;//スコアへの運
	public GameObject GameOver;
	public GameObject PauseObj;
	private bool NextScene;//ゲームオーバーのシーンへの遷移

	private int characterImage;//キャラの種類

	public GameObject RightArrow;
	public GameObject LeftArrow;
	public GameObject BottomArrow;
	public GameObject TopArrow;
	
	// Use this for initialization
	void Start () {

		ConstTable.PlayNum++;//プレイ回数数え上げ　転薦用
		PlayerPrefs.SetInt("PlayNum", ConstTable.PlayNum);
		TrofiData.Instance.GetTrofi(8);//主人公を操作した
		TrofiData.Instance.GetTrofi(0);//10プレイ
		TrofiData.Instance.GetTrofi(1);//30プレイ
		
		MoveCount = 0;
		getCharacterCount = 0;
		teamCount = 0;
		MoveTiming = 0;
		MoveSpeed = 4;
		MapData = new int[ConstTable.MaxMoveX-ConstTable.MinMoveX+1,ConstTable.MaxMoveY-ConstTable.MinMoveY+1];
		MovePoint = new int[ConstTable.MaxMoveX-ConstTable.MinMoveX+1,ConstTable.MaxMoveY-ConstTable.MinMoveY+1];
		CharacterData.Instance.setCharacter(CharacterNum,mCharacter.gameObject);
		SetCharacter();
	}


	//仲間を生成する
	public void SetCharacter() {
		//スコアのセット
		ScoreText.text = getCharacterCount.ToString();
		// Random.Range with ints excludes the upper bound, so recruits appear at x -10..10 and y
		// -1..1, away from the edges.
		int x = Random.Range(ConstTable.MinMoveX+3,ConstTable.MaxMoveX-2);
		int y = Random.Range(ConstTable.MinMoveY+3,ConstTable.MaxMoveY-2);
		// Picks sprite set 1..11, so set 0 is never given to a recruit; the same value later picks
		// its trophy.
		characterImage = Random.Range(1,12);
		//キャラのプレハブを生成する
		GameObject obj = Instantiate(CharacterObj) as GameObject;
		obj.transform.parent = this.transform;
		ListCharacter = obj.GetComponent<CharacterMove>();
		ListCharacter.PositionX = x;
		ListCharacter.PositionY = y;
		// Numbered one past the current count, so it takes its turn after every existing member.
		ListCharacter.CharacterNo = getCharacterCount+1;
		obj.transform.position = new Vector3(0.32f*x,0.48f*y,0);
		CharacterData.Instance.setCharacter(characterImage,obj);
		ListCharacter.setCharacterType(1);
		//キャラがそこに立ってる
		MapData[MapData.GetLength(0)/2+ListCharacter.PositionX,MapData.GetLength(1)/2+ListCharacter.PositionY] = 1;
	}
	
	void OnApplicationPause (bool pauseStatus) {
		//アプリケーションが一時停止したとき
		if (pauseStatus) {
			PauseObj.SetActive(true);
		} else {
			Debug.Log("バックグランドから復帰したよ");
		}
	}
	
	// Update is called once per frame
	void Update () {

		//タッチ
		if(Input.GetMouseButtonDown(0)) {
			//ゲームが終了したら
			if(ConstTable.GameOver) {
				// Any press after game over arms NextScene; the result scene then loads on the
				// following release.
				NextScene = true;
				}
			//ボタンが押された
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				// A vertical arrow enables only the horizontal arrows' colliders, and a horizontal
				// arrow does the reverse. Taps can therefore only turn 90 degrees and never
				// reverse straight back.
				if(hit.transform.name == "ControllerDown") {
					RightArrow.collider.enabled = true;
					LeftArrow.collider.enabled = true;
					TopArrow.collider.enabled = false;
					BottomArrow.collider.enabled = false;
					SoundManager.Instance.PlaySE(5);
					mCharacter.type = 4;
					}
				else if(hit.transform.name == "ControllerLeft") {
					TopArrow.collider.enabled = true;
					BottomArrow.collider.enabled = true;
					RightArrow.collider.enabled = false;
					LeftArrow.collider.enabled = false;
					SoundManager.Instance.PlaySE(5);
					mCharacter.type = 2;
					}
				else if(hit.transform.name == "ControllerRight") {
					TopArrow.collider.enabled = true;
					BottomArrow.collider.enabled = true;
					RightArrow.collider.enabled = false;
					LeftArrow.collider.enabled = false;
					SoundManager.Instance.PlaySE(5);
					mCharacter.type = 1;
					}
				else if(hit.transform.name == "ControllerUp") {
					RightArrow.collider.enabled = true;
					LeftArrow.collider.enabled = true;
					TopArrow.collider.enabled = false;
					BottomArrow.collider.enabled = false;
					SoundManager.Instance.PlaySE(5);
					mCharacter.type = 3;
					}

				//タイトルへ
				else if(hit.transform.name == "TitleBtn") {
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TITLE);
					ConstTable.GameOver = false;
					}
				else if(hit.transform.name == "PauseButton") {
					if(PauseObj.activeInHierarchy)
						{
						SoundManager.Instance.PlaySE(9);
						}
					else
						{
						SoundManager.Instance.PlaySE(8);
						}
					PauseObj.SetActive(!PauseObj.activeInHierarchy);
				}
			}
			}
		else if(Input.GetMouseButtonUp(0) && NextScene) {
			SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_RESULT);
				NextScene = false;
			ConstTable.GameOver = false;
			}

		if(ConstTable.GameOver) {
		// Checking the overlay first means the BGM stops and sound 7 plays only on the first frame
		// of game over.
		if(!GameOver.activeInHierarchy)
			{
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlaySE(7);
			}
		GameOver.SetActive(true);
			}
		else if(!ConstTable.PauseFlg){
		MoveTiming+=Time.deltaTime;
		if(Input.GetKeyDown(KeyCode.RightArrow)) {
			// typed is the direction of the last step taken, so a key that would reverse it is
			// ignored; for example, Left is refused right after moving right.
			if(mCharacter.typed != 2) {
				SoundManager.Instance.PlaySE(5);
				mCharacter.type = 1;
				}
			}
		else if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			if(mCharacter.typed != 1) {
				SoundManager.Instance.PlaySE(5);
				mCharacter.type = 2;
				}
			}
		else if(Input.GetKeyDown(KeyCode.UpArrow)) {
			if(mCharacter.typed != 4) {
				SoundManager.Instance.PlaySE(5);
				mCharacter.type = 3;
				}
			}
		else if(Input.GetKeyDown(KeyCode.DownArrow)) {
			if(mCharacter.typed != 3) {
				SoundManager.Instance.PlaySE(5);
				mCharacter.type = 4;
				}
			}
		}
		
		//主人公が仲間の位置に来たら
		if(MapData[MapData.GetLength(0)/2+mCharacter.PositionX,MapData.GetLength(1)/2+mCharacter.PositionY] == 1) {
		// Clearing the cell makes the collection count only once.
		MapData[MapData.GetLength(0)/2+mCharacter.PositionX,MapData.GetLength(1)/2+mCharacter.PositionY] = 0;
		// Type 3 keeps the new member still. The first member collected is instead made a follower
		// at once and counted into teamCount.
		ListCharacter.setCharacterType(3);
		addTeamList();
			if(getCharacterCount == 0) {
				ListCharacter.setCharacterType(2);
			setTeamData();
				}
			getCharacterCount++;
			TrofiData.Instance.GetTrofi(3);//10人
			TrofiData.Instance.GetTrofi(4);//20人
			TrofiData.Instance.GetTrofi(5);//30人
			TrofiData.Instance.GetTrofi(6);//50人
			// characterImage is 1..11, so this awards trophy 9..19, the entry that names the
			// collected character.
			TrofiData.Instance.GetTrofi(8+characterImage);//キャラを仲間に加えた
			SetCharacter();
			}
		// When getCharacterCount exceeds teamCount, the newest member is still standing. Once the
		// member ahead of it reaches the same cell, it gets type 4 and is counted.
		if(teamCount>0 && getCharacterCount > teamCount) {
			if(teamCharacter[teamCount-1].PositionX == teamCharacter[teamCount].PositionX && teamCharacter[teamCount-1].PositionY == teamCharacter[teamCount].PositionY) {
		teamCharacter[teamCount].setCharacterType(4);
		setTeamData();
				}
		}
		//仲間たち
		//頭が尻尾に当たったら
		for(int i=0;i<teamCount;i++) {
			// Members with type 0 still stand at their join cell and are skipped, so only moving
			// members end the game by meeting the leader.
			if(teamCharacter[i].type != 0
			   && teamCharacter[i].PositionX == mCharacter.PositionX
			   && teamCharacter[i].PositionY == mCharacter.PositionY) {
				ConstTable.GameOver = true;
				}
			}
	}

	/// <summary>
	/// Counts one more active member and raises MoveSpeed every SpeedUpTiming+2 calls, capped at
	/// MaxSpeed. With SpeedUpTiming 2 the counter passes 0, 1 and 2, and the fourth call triggers.
	/// </summary>
	private void setTeamData() {
	teamCount++;
	if((SpeedTiming++) > SpeedUpTiming) {
	SpeedTiming = 0;
	if((++MoveSpeed) > MaxSpeed) {
	MoveSpeed = MaxSpeed;
		}
		}
	}
	//リストに追加
	private void addTeamList() {
		// Grows the array by one by copying. The newest member goes at index getCharacterCount,
		// which is read before the caller increments it.
		if(getCharacterCount == 0) {
		teamCharacter = new CharacterMove[1];
			teamCharacter[0] = ListCharacter;
			}
		else
			{
			CharacterMove[] oldTeamCharacter = teamCharacter;
			teamCharacter = new CharacterMove[getCharacterCount+1];
		for(int i=0;i<oldTeamCharacter.Length;i++) {
			teamCharacter[i] = oldTeamCharacter[i]; 
				}
		teamCharacter[getCharacterCount] = ListCharacter;
			}
	}
}
