/*
 * Holds the shared enums, the grid limits and the static game state that the scenes read and write
 * directly, plus the trophy name lists.
 */
using UnityEngine;

public class ConstTable {

	public enum SceneType {
		GAME_TITLE,
		GAME_MAIN,
		GAME_END,
		GAME_RESULT,
		ELLANIX,
		SPONSOR,
		GAME_TROFI,
	}
	/// <summary>
	/// Values 0 to 5 match the numeric type and animation codes used by CharacterMove and the
	/// MovePoint table.
	/// </summary>
	public enum CharacterMoveType {
		MOVE_NONE,
		MOVE_RIGHT,
		MOVE_LEFT,
		MOVE_UP,
		MOVE_DOWN,
		MOVE_ROTATE,
		
	}
	public enum BgmType {
		GAMEMAIN,
		MOVE_RIGHT,
		MOVE_LEFT,
		MOVE_UP,
		MOVE_DOWN,
		
	}
	
	//リミット
	public static int MaxMoveX = 13;
	/// <summary>
	/// These limits make a grid 27 columns by 9 rows, which GameMainCtrl uses to size MapData and
	/// MovePoint.
	/// </summary>
	public static int MaxMoveY = 4;
	public static int MinMoveX = -13;
	public static int MinMoveY = -4;

	public static int BestScore;

	public static bool GameOver = false;

	public static bool PauseFlg;

	public static int PlayNum;

	public static string AidId = "YOUR_AID_ID";

	public static int GameRankingID = 1126;

	/// <summary>
	/// The Japanese and English title arrays have 20 entries each, indexed in parallel, and
	/// trofiState uses the same indices.
	/// </summary>
	public static string[] trofiTitle = {"10回プレイ","30回プレイ","呟いた","10人突破","20人突破","30人突破","50人突破","ヘルプの確認","主人公を操作した","仙人を仲間に加えた","王様を仲間に加えた","お坊さんを仲間に加えた","半蛇を仲間に加えた","詩人を仲間に加えた","メイド長を仲間に加えた","花魁を仲間に加えた","姫様を仲間に加えた","シスターを仲間に加えた","骸骨を仲間に加えた","元魔王を仲間に加えた"};
	public static string[] trofiTitleEnglish = {"10Play","30Play","is tweet","10Get","20Get","30Get","50Get","open help","is play","sennin get","king get","bousan get","lamia get","poet get","maid get","oiran get","princess get","sister get","skeleton get","devil get"};
	public static int[] trofiState;

}
