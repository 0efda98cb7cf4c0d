using UnityEngine;

// Plays the BGM, SE and voice clips set in its prefab at the volumes of SoundVolume.
public class SoundManager : MonoBehaviour
{
	protected static SoundManager instance;

	public SoundVolume volume = new SoundVolume();
	public AudioClip[] BGM;//0 タイトル, 1 ゲーム, 2 ゲームオーバー, 3 トロフィー
	public AudioClip[] SE;
	public AudioClip[] Voice;
	private AudioSource BgmSource;
	private AudioSource SeSource;

	public static SoundManager Instance {
		get {
			if (instance == null) {
				instance = (SoundManager)FindObjectOfType (typeof(SoundManager));
				if (instance == null) {
					Debug.LogError ("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}

	void Awake () {
		BgmSource = gameObject.AddComponent<AudioSource>();
		BgmSource.loop = true;
		SeSource = gameObject.AddComponent<AudioSource>();
	}

	// The BGM follows its volume and mute at once.
	void Update () {
		BgmSource.volume = volume.BGM;
		BgmSource.mute = volume.BgmMute;
	}

	public void PlayBGM (int num) {
		BgmSource.clip = BGM[num];
		Update();
		BgmSource.Play();
	}

	public void StopBGM () {
		BgmSource.Stop();
	}

	public void PlaySE (int num) {
		if (!volume.SeMute) {
			SeSource.PlayOneShot(SE[num], volume.SE);
		}
	}

	public void PlayVoice (int num) {
		if (!volume.SeMute) {
			SeSource.PlayOneShot(Voice[num], volume.Voice);
		}
	}
}
