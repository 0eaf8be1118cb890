/*
 * Keeps the mute setting in PlayerPrefs under Sound and mirrors it in AudioListener.volume and a
 * pair of on/off icons.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundOnOff : MonoBehaviour {
public Image onTexture;
public Image OffTexture;
	// Use this for initialization
	void Start () {
		FirstTimeSoundOn();
		CheckSound();
	}

	void FirstTimeSoundOn()
	{	
		// A missing OneTimeSoundCheck reads as 0, so on the first run sound is switched on before
		// CheckSound reads it.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0)
		{
		Debug.Log("SoundOn");
		PlayerPrefs.SetString("Sound","On");
		PlayerPrefs.SetInt("OneTimeSoundCheck",1);
		AudioListener.volume = 1;
		}
	}

	void CheckSound()
	{
	// Any stored value other than On counts as muted.
	if(PlayerPrefs.GetString("Sound") != "On")
	{
	AudioListener.volume = 0;
	onTexture.enabled = false;
	OffTexture.enabled = true;
	}
	else
	{
	AudioListener.volume = 1;
	onTexture.enabled = true;
	OffTexture.enabled = false;
	}
	}
	public void SwitchSound()
	{
	if(PlayerPrefs.GetString("Sound") != "On")
	{
		onTexture.enabled = true;
		OffTexture.enabled = false;
		Debug.Log("On");
		PlayerPrefs.SetString("Sound","On");
		AudioListener.volume = 1;
	}
	else
	{
		onTexture.enabled = false;
		OffTexture.enabled = true;
		AudioListener.volume = 0;
		PlayerPrefs.SetString("Sound","Off");
		Debug.Log("Off");
	}
	}
}
