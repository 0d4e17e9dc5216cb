/*
 * Applies the muteAll setting on Start by setting global volume to 0 or 1.
 */
using UnityEngine;

public class SetMute : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(SettingsOptions.IsSettingActive("muteAll"))
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
	}
}
