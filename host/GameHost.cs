/*
 * Builds the game's whole object tree in code and then drives it from standard input. Build makes
 * every prefab under one inactive root, then the scene's active roots, and wires the prefabs into
 * SceneController. Main then passes each input line to Command until input ends or
 * Application.Quit sets Engine.QuitCalled. Each command becomes Engine input or an Engine call,
 * followed by enough fixed steps through Run for the game's Update and coroutines to see it. Tap
 * and Look search Engine.Objects in creation order and see only objects active in the hierarchy,
 * so the prefab originals under their inactive root are never tapped or listed.
 */
using System;
using System.Globalization;
using UnityEngine;

// The example that plays the engine's part: it builds what the scene and the prefabs hold (blank
// named placeholders for the art and the sounds), runs frames of 1/60 s and takes the player's
// commands on standard input: tap NAME, key KEY, wait SECONDS, background, foreground, look.
public static class GameHost
{
	/// <summary>
	/// One frame of game time; wait divides its seconds by this and rounds, so wait 0.5 gives 30
	/// frames and wait 0.01 rounds 0.6 up to 1 frame.
	/// </summary>
	const float Frame = 1f / 60;

	public static void Main () {
		Build();
		string line;
		// The loop stops at the end of input, when ReadLine gives null, or once a frame has called
		// Application.Quit; the quit check runs before the next line is read.
		while (!Engine.QuitCalled && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	// The scene's root objects, and the prefabs under one inactive root.
	public static void Build () {
		// Destroys the root objects and their children left by an earlier Build, so Build can run
		// again; the saved PlayerPrefs file is kept.
		Engine.Clear();
		GameObject prefabs = Obj("Prefabs", null, 0, 0);
		// The root is made inactive before any child gets components. AddComponent on an object
		// inactive in the hierarchy calls no Awake, and Step gives it no Start or Update, so the
		// prefab scripts stay idle.
		prefabs.SetActive(false);

		SoundManager sound = Obj("SoundManager", prefabs, 0, 0).AddComponent<SoundManager>();
		sound.BGM = new AudioClip[] { Clip("bgm_title"), Clip("bgm_game"), Clip("bgm_gameover"), Clip("bgm_trophies") };
		// Ten sound effects named se0 to se9, so valid SE indexes run from 0 to 9.
		sound.SE = new AudioClip[10];
		for (int i = 0; i < sound.SE.Length; i++) {
			sound.SE[i] = Clip("se" + i);
		}
		sound.Voice = new AudioClip[] { Clip("voice0") };

		Ellanix ellanix = Obj("Ellanix", prefabs, 0, 0).AddComponent<Ellanix>();
		ellanix.EllanixText = Text("EllanixText", ellanix.gameObject, 0, 0, "Ellanix");
		// The text starts fully transparent, with alpha 0.
		ellanix.EllanixText.color = new Color(1, 1, 1, 0);
		ellanix.time = 1.5f;

		GameObject sponsor = Obj("Sponsor", prefabs, 0, 0);
		Show(sponsor, "sponsor");
		Anim(sponsor, "SponsorAnimation", 1.5f);
		sponsor.AddComponent<SponserCtrl>();

		GameTitle title = Obj("Title", prefabs, 0, 0).AddComponent<GameTitle>();
		title.TitleSprite = new Sprite[] { Art("title_ja"), Art("title_en") };
		title.HelpSprite = new Sprite[] { Art("help_ja"), Art("help_en") };
		title.BgmSprite = new Sprite[] { Art("bgm_on"), Art("bgm_off") };
		title.SeSprite = new Sprite[] { Art("se_on"), Art("se_off") };
		title.TitleLogo = Obj("TitleLogo", title.gameObject, 0, 1.5f);
		// A renderer with no sprite, which Look skips until a sprite is set.
		Show(title.TitleLogo, null);
		Anim(title.TitleLogo, "LogoAnimation", 0.5f);
		title.MenuObj = Obj("Menu", title.gameObject, 0, 0);
		title.MenuObj.SetActive(false);
		// Each button gets a sprite named after the object and a Collider; Tap only presses
		// objects that have an enabled Collider.
		Button("Start", title.MenuObj, 0, 0);
		Button("Help", title.MenuObj, -3, -1);
		Button("Ranking", title.MenuObj, -1, -1);
		Button("Games", title.MenuObj, 1, -1);
		Button("Trofi", title.MenuObj, 3, -1);
		Button("melratia", title.MenuObj, 0, -2.2f);
		Button("OptionBtn", title.MenuObj, 4.5f, 2.5f);
		title.Option = Obj("Option", title.MenuObj, 4.5f, 1.2f);
		Anim(title.Option, null, 0.3f);
		title.BgmObj = Button("BgmBtn", title.Option, -0.6f, 0).GetComponent<SpriteRenderer>();
		title.SeObj = Button("SeBtn", title.Option, 0.6f, 0).GetComponent<SpriteRenderer>();
		title.HelpWindow = Button("HelpWindow", title.gameObject, 0, 0);
		title.HelpWindow.transform.localPosition = new Vector3(0, 0, -1);
		title.HelpWindow.collider.size = new Vector3(10, 6, 0);
		// Tap skips objects that are not active in the hierarchy, so this window can't be tapped
		// while it is hidden.
		title.HelpWindow.SetActive(false);
		title.HelpImage = Show(Obj("HelpImage", title.HelpWindow, 0, 0), null);

		GameMainCtrl main = Obj("Main", prefabs, 0, 0).AddComponent<GameMainCtrl>();
		// CharacterObj is one more template under the inactive Prefabs root, while mCharacter is
		// the Hero child of Main itself.
		main.CharacterObj = Character("Character", prefabs);
		main.mCharacter = Character("Hero", main.gameObject).GetComponent<CharacterMove>();
		main.MaxSpeed = 8;
		main.SpeedUpTiming = 3;
		main.ScoreText = Text("ScoreText", main.gameObject, -4.5f, 2.6f, "0");
		main.GameOver = Button("GameOver", main.gameObject, 0, 0);
		main.GameOver.transform.localPosition = new Vector3(0, 0, -1);
		main.GameOver.collider.size = new Vector3(10, 6, 0);
		Text("GameOverText", main.GameOver, 0, 0.5f, "GAME OVER");
		main.GameOver.SetActive(false);
		main.PauseObj = Obj("Pause", main.gameObject, 0, 0);
		main.PauseObj.AddComponent<PauseAction>().PauseText = Text("PauseText", main.PauseObj, 0, 0.5f, "");
		Button("TitleBtn", main.PauseObj, 0, -1);
		main.PauseObj.SetActive(false);
		Button("PauseButton", main.gameObject, 4.5f, 2.6f);
		main.TopArrow = Button("ControllerUp", main.gameObject, 4, -0.9f);
		main.BottomArrow = Button("ControllerDown", main.gameObject, 4, -2.7f);
		main.LeftArrow = Button("ControllerLeft", main.gameObject, 3, -1.8f);
		main.RightArrow = Button("ControllerRight", main.gameObject, 5, -1.8f);

		GameOver result = Obj("Result", prefabs, 0, 0).AddComponent<GameOver>();
		result.ScoreText = Text("ScoreText", result.gameObject, 0, 1, "");
		result.BestScoreText = Text("BestScoreText", result.gameObject, 0, 0.3f, "");
		TextMesh newRecord = Text("NewRecord", result.gameObject, 0, 1.8f, "NEW RECORD");
		AlphaAnimation blink = newRecord.gameObject.AddComponent<AlphaAnimation>();
		blink.TargetText = newRecord;
		blink.MaxAlpha = 1;
		blink.speed = 2;
		result.NewRecord = newRecord.gameObject;
		string[] resultButtons = { "Retry", "Title", "Twitter", "Games", "Ranking", "Melratia" };
		// Lays out the six buttons in two rows of three. i % 3 picks x = -2, 0 or 2 and i / 3
		// picks y = -1.5 or -2.5, so Twitter (i = 2) sits at (2, -1.5) and Games (i = 3) at (-2,
		// -2.5).
		for (int i = 0; i < resultButtons.Length; i++) {
			Button(resultButtons[i], result.gameObject, -2 + 2 * (i % 3), -1.5f - (i / 3));
		}

		Gametrofi trophies = Obj("Trophies", prefabs, 0, 0).AddComponent<Gametrofi>();
		trophies.Trofi = Text("Trofi", trophies.gameObject, 0, 10, "");
		Button("Right", trophies.gameObject, 4.5f, -2.5f);
		Button("Left", trophies.gameObject, -4.5f, -2.5f);
		Button("CloseBtn", trophies.gameObject, 4.5f, 2.5f);

		TrofiBaner banner = Obj("TrofiBanner", prefabs, 0, 2.8f).AddComponent<TrofiBaner>();
		banner.GetTrofiMessage = Text("TrofiMessage", banner.gameObject, 0, 0, "");
		banner.time = 2;

		// From here on the objects are active roots, so AddComponent runs each component's Awake
		// at once, before the fields after it are set. Start comes only with the first
		// Engine.Step, after Build has set every field.
		Obj("Main Camera", null, 0, 0).AddComponent<Camera>();
		GameObject cover = Obj("FeadScreeen", null, 0, 0);
		cover.transform.localPosition = new Vector3(0, 0, -5);
		Show(cover, "cover");
		CharacterData data = Obj("CharacterData", null, 0, 0).AddComponent<CharacterData>();
		string[] ways = { "right", "left", "top", "bottom" };
		// Twelve characters of 16 frames each: i / 4 picks the direction and i % 4 the frame, so
		// kind 3 with i = 9 gives chara3_top1.
		for (int kind = 1; kind <= 12; kind++) {
			Sprite[] frames = new Sprite[16];
			for (int i = 0; i < frames.Length; i++) {
				frames[i] = new Sprite("chara" + kind + "_" + ways[i / 4] + i % 4, 0.32f, 0.48f);
			}
			// CharacterData needs public fields characterImage01 to characterImage12;
			// ToString("00") pads kind 3 to 03.
			typeof(CharacterData).GetField("characterImage" + kind.ToString("00")).SetValue(data, frames);
		}
		Obj("TrofiData", null, 0, 0).AddComponent<TrofiData>().TrofiBanner = banner.gameObject;
		Obj("AppcCtrl", null, 0, 0).AddComponent<AppcCtrl>();
		Obj("GoogleServiceCtrl", null, 0, 0).AddComponent<GoogleServiceCtrl>();
		GameObject controller = Obj("SceneController", null, 0, 0);
		SceneController scene = controller.AddComponent<SceneController>();
		controller.AddComponent<ApplicationQuit>();
		scene.ChangeNo = 4;
		scene.FeadScreeen = cover;
		scene.SoundObj = sound.gameObject;
		scene.EllanixScene = ellanix.gameObject;
		scene.SponsorScene = sponsor;
		scene.Gametitle = title.gameObject;
		scene.Gamemain = main.gameObject;
		scene.Gameover = result.gameObject;
		scene.TrofiObj = trophies.gameObject;
	}

	public static void Command (string line) {
		// Trim drops the outer spaces, but words are split on every single space, so tap with two
		// spaces before Start gives an empty name and reaches no button.
		string[] words = line.Trim().Split(' ');
		string arg = words.Length > 1 ? words[1] : "";
		KeyCode key;
		if (words[0] == "tap") {
			Tap(arg);
		} else if (words[0] == "key" && Enum.TryParse(arg, true, out key)) {
			Engine.KeyDown(key);
			// One frame runs so Update sees GetKeyDown; Step then clears the key, so the key
			// counts as pressed for that frame only.
			Run(1);
		} else if (words[0] == "wait") {
			// A negative time runs no frames; an argument that float.Parse can't read throws out
			// of Command.
			Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame));
		} else if (words[0] == "background" || words[0] == "foreground") {
			// background sends OnApplicationPause(true) to the components of active objects and
			// foreground sends false; a frame then runs so Update can react.
			Engine.SendPause(words[0] == "background");
			Run(1);
		} else if (words[0] == "look") {
			Look();
		} else if (words[0] != "") {
			Console.WriteLine("unknown command: " + line);
		}
	}

	static void Run (int frames) {
		// Stops early once a frame calls Application.Quit, so no frames run after it.
		for (int i = 0; i < frames && !Engine.QuitCalled; i++) {
			Engine.Step(Frame);
		}
	}

	// Presses over the active button, and releases a frame later.
	static void Tap (string name) {
		// Objects come in creation order and the first match wins, which matters for names used
		// twice, such as Games and Ranking. A copied prefab's children keep their names, since
		// only the copied root gets (Clone), so tap Start reaches a copy's button.
		foreach (GameObject go in Engine.Objects) {
			if (go.name == name && go.activeInHierarchy && go.collider != null && go.collider.enabled) {
				// The press frame sees GetMouseButtonDown at this world point and the next frame
				// sees GetMouseButtonUp; Step clears both flags after every frame.
				Engine.Press(go.transform.position);
				Run(1);
				Engine.Release();
				Run(1);
				return;
			}
		}
		Console.WriteLine("there is no button " + name);
	}

	// Each active object that shows something.
	static void Look () {
		foreach (GameObject go in Engine.Objects) {
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			TextMesh text = go.GetComponent<TextMesh>();
			// Skips objects inactive in the hierarchy and those with neither a TextMesh nor a
			// renderer holding a sprite.
			if (!go.activeInHierarchy || (text == null && (sprite == null || sprite.sprite == null))) {
				continue;
			}
			// When an object has both a TextMesh and a renderer, the text's color is the one
			// printed.
			Color c = text != null ? text.color : sprite.color;
			Console.WriteLine("  " + go.name + " (" + Number(go.transform.position.x) + ", " + Number(go.transform.position.y) + ")"
				+ (text != null ? " \"" + text.text + "\"" : " sprite " + sprite.sprite.name)
				+ " color " + Number(c.r) + " " + Number(c.g) + " " + Number(c.b) + " alpha " + Number(c.a));
		}
	}

	static string Number (float value) {
		// Prints up to two decimals with no trailing zeros: 2.6 prints 2.6, 1 prints 1 and 1/3
		// prints 0.33.
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static GameObject Obj (string name, GameObject parent, float x, float y) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent setter keeps the world position, and localPosition is set after it, so x
			// and y end up relative to the parent.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Button (string name, GameObject parent, float x, float y) {
		GameObject go = Obj(name, parent, x, y);
		Show(go, name);
		go.AddComponent<Collider>();
		return go;
	}

	static TextMesh Text (string name, GameObject parent, float x, float y, string text) {
		TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static SpriteRenderer Show (GameObject go, string sprite) {
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// A null name leaves the renderer empty, which Look then skips.
		renderer.sprite = sprite == null ? null : Art(sprite);
		return renderer;
	}

	static void Anim (GameObject go, string clip, float length) {
		Animation animation = go.AddComponent<Animation>();
		animation.clip = clip;
		animation.length = length;
	}

	static GameObject Character (string name, GameObject parent) {
		GameObject go = Obj(name, parent, 0, 0);
		AnimationCtrl animation = go.AddComponent<AnimationCtrl>();
		animation.Character = Show(go, null);
		CharacterMove move = go.AddComponent<CharacterMove>();
		move.mAnimatinonCtrl = animation;
		move.speed = 4;
		move.MoveTiming = 1;
		return go;
	}

	static Sprite Art (string name) {
		return new Sprite(name, 1, 1);
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
