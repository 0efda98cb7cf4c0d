/*
 * Runs the title screen. It localizes the logo and help images, shows whether music and effects
 * are muted, and acts on the tapped object's name when the press is released. The menu appears
 * once the logo animation has stopped, and the mute flags toggled here live in SoundManager's
 * volume settings.
 */
using UnityEngine;

public class GameTitle : MonoBehaviour {

	public GameObject TitleLogo;//ゲームロゴ
	public SpriteRenderer HelpImage;//ヘルプ表示
	public GameObject MenuObj;//メニュー表示
	public GameObject Option;//オプション
	private bool OptionView;//オプションの表示(true)

	public SpriteRenderer BgmObj;//BGMの表示
	public SpriteRenderer SeObj;//SEの表示

	public Sprite[] TitleSprite;
	public Sprite[] HelpSprite;
	public Sprite[] BgmSprite;
	public Sprite[] SeSprite;

	public GameObject HelpWindow;

	private GameFeatUnity _gamefeat;

	// Use this for initialization
	void Start () {
	
		// Index 0 of TitleSprite and HelpSprite is the Japanese art; index 1 is used for every
		// other language.
		if(Application.systemLanguage.ToString()
		   	== "Japanese") {
			TitleLogo.GetComponent<SpriteRenderer>().sprite = TitleSprite[0];
			HelpImage.sprite = HelpSprite[0];
			}
		else {
			TitleLogo.GetComponent<SpriteRenderer>().sprite = TitleSprite[1];
			HelpImage.sprite = HelpSprite[1];
				}
		
		_gamefeat = new GameFeatUnity();

		// In both icon arrays, index 0 shows the unmuted state and index 1 the muted one.
		if(!SoundManager.Instance.volume.SeMute)
			{
			SeObj.sprite = SeSprite[0];
			}
		else
			{
			SeObj.sprite = SeSprite[1];
			}
		if(!SoundManager.Instance.volume.BgmMute)
			{
			BgmObj.sprite = BgmSprite[0];
			}
		else
			{
			BgmObj.sprite = BgmSprite[1];
			}
	}
	
	// Update is called once per frame
	void Update () {

		//タッチ
		if(Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){

				//メニュー表示
				if(hit.transform.name == "Start") {
					Debug.Log("title");
					ConstTable.GameOver = false;
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_MAIN);
					}
				else if(hit.transform.name == "Help") {
					SoundManager.Instance.PlaySE(2);
					TrofiData.Instance.GetTrofi(7);//ヘルプをみた
					Debug.Log("help");
					HelpWindow.SetActive(true);
					}
				else if(hit.transform.name == "Ranking") {
					AppcCtrl.Instance.ShowLeaderBoad();
					}
				else if(hit.transform.name == "OptionBtn") {
						// OptionView records which animation ran last, so each tap alternates
						// opening and closing the option panel, with sounds 0 and 1 to match.
						if(OptionView) {
							Option.animation.Play("CloseOptionBtn");
							SoundManager.Instance.PlaySE(1);
							}
						else
							{
							Option.animation.Play("OptionAnimation");
							SoundManager.Instance.PlaySE(0);
							}
						OptionView = !OptionView;
					Debug.Log("help");
					}
				else if(hit.transform.name == "Games") {
					_gamefeat.loadGF();
					Debug.Log("help");
					}
				else if(hit.transform.name == "BgmBtn") {
					// The flag is flipped first, and the icon then follows the new value.
					SoundManager.Instance.volume.BgmMute = !SoundManager.Instance.volume.BgmMute;
					if(!SoundManager.Instance.volume.BgmMute)
						{
						BgmObj.sprite = BgmSprite[0];
						}
					else
						{
						BgmObj.sprite = BgmSprite[1];
						}
					}
				else if(hit.transform.name == "SeBtn") {
					SoundManager.Instance.volume.SeMute = !SoundManager.Instance.volume.SeMute;
					if(!SoundManager.Instance.volume.SeMute)
						{
						SeObj.sprite = SeSprite[0];
						}
					else
						{
						SeObj.sprite = SeSprite[1];
						}
					}
				else if(hit.transform.name == "HelpWindow")
					{
					HelpWindow.SetActive(false);
					SoundManager.Instance.PlaySE(3);
					}
				else if(hit.transform.name == "melratia") {
					Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=ja");
				}
				else if(hit.transform.name == "Trofi") {
					SceneController.Instance.ChangeScene(ConstTable.SceneType.GAME_TROFI);
					}
				}
			}

		//ゲームロゴが表示し終わったら
		if(!TitleLogo.animation.isPlaying) {
			MenuObj.SetActive(true);
			}
	}
	/// <summary>
	/// Turns the logo back on; the menu check in Update then waits on the logo's animation.
	/// </summary>
	private void ChangeSceneComplete() {
		//カメラの移動が終わったら
		TitleLogo.SetActive(true);
		}
}
