/*
 * Holds volume levels and mute flags; Init resets them to the field defaults.
 */
using UnityEngine;

public class SoundVolume {

	public float BGM = 0.2f;
	public float Voice = 1f;
	public float SE = 0.5f;
	public bool BgmMute;
	public bool SeMute;
	
	public void Init () {
		BGM = 0.2f;
		Voice = 1;
		SE = 0.5f;
		BgmMute = false;
		SeMute = false;
	}
}
