/*
 * Settings panel. Each time it is enabled, it copies the audio, inverse-controls and bloom flags
 * from GameCore into the toggles. Each toggle handler forwards the change to MainMenu and plays a
 * button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SettingsMenu : MonoBehaviour
{
	[SerializeField]
	private Toggle toggle_audio;
	[SerializeField]
	private Toggle toggle_inverseControls;
	[SerializeField]
	private Toggle toggle_bloom;

	/// <summary>
	/// Reading the flags here, not in Start, resyncs the toggles every time the panel is reopened.
	/// </summary>
	void OnEnable()
	{
		toggle_audio.isOn = GameCore._instance.AudioEnabled();
		toggle_inverseControls.isOn = GameCore._instance.InverseControls();
		toggle_bloom.isOn = GameCore._instance.UseBloom();
	}

	public void Pressed_SoundToggle()
	{
		MainMenu._instance.Pressed_ToggleAudio();
		AudioManager._instance.Play_PressedButton();
	}

	public void Pressed_ControlsToggle()
	{
		AudioManager._instance.Play_PressedButton();
		MainMenu._instance.Pressed_ToggleControls();
	}

	public void Pressed_BloomToggle()
	{
		MainMenu._instance.Pressed_ToggleBloom();
		AudioManager._instance.Play_PressedButton();
	}
}
