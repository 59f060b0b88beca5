using UnityEngine;

/// <summary>
/// Flips the stored settings for the settings menu's toggles.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public static MainMenu _instance;

	void Awake()
	{
		_instance = this;
	}

	public void Pressed_ToggleAudio()
	{
		GameCore._instance.SetAudioEnabled(!GameCore._instance.AudioEnabled());
	}

	public void Pressed_ToggleControls()
	{
		GameCore._instance.SetInverseControls(!GameCore._instance.InverseControls());
	}

	public void Pressed_ToggleBloom()
	{
		GameCore._instance.SetUseBloom(!GameCore._instance.UseBloom());
	}
}
