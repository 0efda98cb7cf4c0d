/*
 * Moves one character on the grid. Each frame it eases the sprite toward its grid cell and picks a
 * direction code; when its turn comes it steps one cell. Turns are shared through GameMainCtrl's
 * static MoveCount and MoveTiming, so characters step one after another in CharacterNo order. A
 * character with moveType 0 writes the direction it took into the static MovePoint table at each
 * cell it leaves, and characters with moveType 2 read their direction from that table, so they
 * retrace its path. Stepping past the grid limits sets ConstTable.GameOver.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour {

	public int type;//キャラの移動方向
	public AnimationCtrl mAnimatinonCtrl;//キャラのアニメーションクラス
	private float sizeX;//詳細サイズ
	private float sizeY;//詳細サイズ

	public int PositionX;//位置
	public int PositionY;//位置
	public int movePosX;//次に移動する方向
	public int movePosY;//次に移動する方向

	public int speed;//速度
	public float MoveTiming;//リズム取るためのタイミング
	public int typed;//以前に移動した方向
	
	/// <summary>
	/// Role code set through setCharacterType: 0 marks the path, 1 waits to be collected and
	/// ignores game over, 2 follows the MovePoint table, 3 has joined but stands still, and 4 turns
	/// into 2 after its next step.
	/// </summary>
	private int moveType;
	public int CharacterNo;//何番目のキャラか
	public int MovedPosX;//何処に移動したか
	public int MovedPosY;//何処に移動したか
	public int PositiondX;//どこから移動したか
	public int PositiondY;//どこから移動したか

	public int MovedArrow;

	/// <summary>
	/// Zeroing type, typed and movePos makes the character step by zero cells on its turns until it
	/// gets a new direction.
	/// </summary>
	public void setCharacterType(int type) {
		//主人公かどうかの設定
		mAnimatinonCtrl.characterType = type;
		this.moveType = type;
		this.type = 0;
		this.typed = 0;
		this.movePosX = 0;
		this.movePosY = 0;
	}

	// Update is called once per frame
	void Update () {

		//各スピードの取得
		mAnimatinonCtrl.speed = GameMainCtrl.MoveSpeed;
		
		// Sprite bounds are measured once, on the first frame the renderer exists; until then
		// sizeX stays 0 and no easing happens.
		if(sizeX == 0f)
			{
			if(mAnimatinonCtrl.Character != null) {
				sizeX = mAnimatinonCtrl.Character.bounds.size.x;
				sizeY = mAnimatinonCtrl.Character.bounds.size.y;
				}
			}
		else
		{
		//座標を合わせるために動かす
		float PosX = this.transform.localPosition.x;
		float PosY = this.transform.localPosition.y;
		float mPosX = PosX-sizeX*this.PositionX;
		float mPosY = PosY-sizeY*PositionY;
		// Moves toward the cell at speed units per second and snaps once the remaining gap is
		// under one frame's step. For example, speed 4 at 0.016 s gives a 0.064 step, so a 0.05
		// gap snaps instead of overshooting.
		if(System.Math.Abs(mPosX)<speed*Time.deltaTime)
			{
			PosX = sizeX*PositionX;
			}
		else if(mPosX<0)
			{
			PosX+=Time.deltaTime*speed;
			}
		else
			{
			PosX-=Time.deltaTime*speed;
			}
		if(System.Math.Abs(mPosY)<speed*Time.deltaTime)
			{
			PosY = sizeY*PositionY;
			}
		else if(mPosY<0)
			{
			PosY+=Time.deltaTime*speed;
			}
		else
			{
			PosY-=Time.deltaTime*speed;
			}
		this.transform.localPosition = new Vector3(PosX,PosY,0f);
			}
		//移動テーブルから移動方向を設定する
		if(moveType == 2) {
		// Adding half the array length maps grid x -13..13 to columns 0..26 and y -4..4 to rows
		// 0..8.
		type = GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositionX,GameMainCtrl.MovePoint.GetLength(1)/2+PositionY];
			}
		// After game over every character except a waiting one switches to code 5. This code only
		// changes the animation and keeps the last movePos.
		if(ConstTable.GameOver && moveType != 1) {
		type = 5;
			}
		switch(type)
		{
		case 0:
		mAnimatinonCtrl.animationType = 0;
		break;
		case 1:
		mAnimatinonCtrl.animationType = 1;
		movePosX = 1;
		movePosY = 0;
		break;
		case 2:
		mAnimatinonCtrl.animationType = 2;
		movePosX = -1;
		movePosY = 0;
		break;
		case 3:
		mAnimatinonCtrl.animationType = 3;
		movePosY = 1;
		movePosX = 0;
		break;
		case 4:
		mAnimatinonCtrl.animationType = 4;
		movePosY = -1;
		movePosX = 0;
		break;
		case 5:
		mAnimatinonCtrl.animationType = 5;
		break;
		}
		//別のキャラクターも移動する
		if(GameMainCtrl.MoveCount == this.CharacterNo
		  && MoveTiming/GameMainCtrl.MoveSpeed<GameMainCtrl.MoveTiming) {
		// A turn is taken when MoveCount equals this CharacterNo and the shared timer exceeds
		// MoveTiming/MoveSpeed. For example, MoveTiming 1 at speed 4 needs 0.25 s. Once the count
		// passes the last character, counter and timer return to 0 and the wait starts over.
		GameMainCtrl.MoveCount++;
			if(GameMainCtrl.MoveCount>GameMainCtrl.getCharacterCount)
				{
				GameMainCtrl.MoveCount = 0;
				GameMainCtrl.MoveTiming = 0;
				}
			//キャラが移動するとそこは回転するように
			if(moveType == 0) {
				// Writes the direction of the previous step into the cell that step started from,
				// so a follower standing there later moves the same way.
				if(MovedPosX<0) {
			GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositiondX,GameMainCtrl.MovePoint.GetLength(1)/2+PositiondY] = 2;
					}
				else if(MovedPosX>0)
					{
			GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositiondX,GameMainCtrl.MovePoint.GetLength(1)/2+PositiondY] = 1;
					}
				else if(MovedPosY<0)
					{
			GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositiondX,GameMainCtrl.MovePoint.GetLength(1)/2+PositiondY] = 4;
					}
				else if(MovedPosY>0)
					{
			GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositiondX,GameMainCtrl.MovePoint.GetLength(1)/2+PositiondY] = 3;
					}
			}
			//主人公が回転していたら
			if(moveType == 4) {
				moveType = 2;
				}
			//もらったから座標を更新する
			MovedPosX = this.movePosX;
			MovedPosY = this.movePosY;
			PositiondY = this.PositionY;
			PositiondX = this.PositionX;
		this.PositionY+=this.movePosY;
		this.PositionX+=this.movePosX;
		this.typed = this.type;
			//超えないように
			if(PositionX<ConstTable.MinMoveX) {
				PositionX = ConstTable.MinMoveX;
				ConstTable.GameOver = true;
				}
			if(PositionX > ConstTable.MaxMoveX) {
				PositionX = ConstTable.MaxMoveX;
				ConstTable.GameOver = true;
				}
			if(PositionY < ConstTable.MinMoveY) {
				PositionY = ConstTable.MinMoveY;
				ConstTable.GameOver = true;
				}
			if(PositionY>ConstTable.MaxMoveY) {
				PositionY = ConstTable.MaxMoveY;
				ConstTable.GameOver = true;
				}
			//主人公以外なら「移動して来た」の情報もセットする
			if(moveType == 0) {
				// Clears any old mark on the cell just entered; it is only written again when this
				// character leaves it.
				GameMainCtrl.MovePoint[GameMainCtrl.MovePoint.GetLength(0)/2+PositionX,GameMainCtrl.MovePoint.GetLength(1)/2+PositionY] = 0;
				}
			}
	}
}
