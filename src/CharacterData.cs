/*
 * Holds twelve sprite sets assigned in the Inspector and passes one of them to a character object
 * on request. Callers reach the scene's single component through Instance, which looks it up on
 * first use, then call setCharacter with a type from 0 to 11. The chosen array is sent to the
 * target object as a SetCharacter message.
 */
using UnityEngine;

public class CharacterData : MonoBehaviour {

    public Sprite[] characterImage01;
    public Sprite[] characterImage02;
    public Sprite[] characterImage03;
    public Sprite[] characterImage04;
    public Sprite[] characterImage05;
    public Sprite[] characterImage06;
    public Sprite[] characterImage07;
    public Sprite[] characterImage08;
    public Sprite[] characterImage09;
    public Sprite[] characterImage10;
    public Sprite[] characterImage11;
    public Sprite[] characterImage12;

    public Texture2D ImageTexture;

    /// <summary>
    /// Cached by the Instance getter; if no CharacterData exists in the scene it stays null, and
    /// every access searches again and logs an error.
    /// </summary>
    public static CharacterData instance;
	public static CharacterData Instance {
		get {
			if (instance == null) {
				instance = (CharacterData)FindObjectOfType (typeof(CharacterData));
				if (instance == null) {
					Debug.LogError ("CharacterData Instance Error");
						}
					}
			return instance;
				}
	}

	//各キャラ設定
	public void setCharacter(int type,GameObject obj) {
		// Type n selects characterImage(n+1), so 0 gives characterImage01. A type outside 0..11
		// matches no case and sends nothing. DontRequireReceiver means a target with no
		// SetCharacter method is skipped without an error.
		switch(type) {
		case 0:
			obj.SendMessage("SetCharacter",characterImage01,SendMessageOptions.DontRequireReceiver);
			break;
		case 1:
			obj.SendMessage("SetCharacter",characterImage02,SendMessageOptions.DontRequireReceiver);
			break;
		case 2:
			obj.SendMessage("SetCharacter",characterImage03,SendMessageOptions.DontRequireReceiver);
			break;
		case 3:
			obj.SendMessage("SetCharacter",characterImage04,SendMessageOptions.DontRequireReceiver);
			break;
		case 4:
			obj.SendMessage("SetCharacter",characterImage05,SendMessageOptions.DontRequireReceiver);
			break;
		case 5:
			obj.SendMessage("SetCharacter",characterImage06,SendMessageOptions.DontRequireReceiver);
			break;
		case 6:
			obj.SendMessage("SetCharacter",characterImage07,SendMessageOptions.DontRequireReceiver);
			break;
		case 7:
			obj.SendMessage("SetCharacter",characterImage08,SendMessageOptions.DontRequireReceiver);
			break;
		case 8:
			obj.SendMessage("SetCharacter",characterImage09,SendMessageOptions.DontRequireReceiver);
			break;
		case 9:
			obj.SendMessage("SetCharacter",characterImage10,SendMessageOptions.DontRequireReceiver);
			break;
		case 10:
			obj.SendMessage("SetCharacter",characterImage11,SendMessageOptions.DontRequireReceiver);
			break;
		case 11:
			obj.SendMessage("SetCharacter",characterImage12,SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
}
