/*
 * Plays one of three serialized menu clips as a one-shot on the object's AudioSource; every call
 * goes through Play, which first asks GameCore for the stored audio flag.
 */
using UnityEngine;

/// <summary>
/// Plays the menu sounds, only while audio is enabled in the stored settings.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
	public static AudioManager _instance;

	[SerializeField] private AudioClip clip_pressedButton;
	[SerializeField] private AudioClip clip_swiped;
	[SerializeField] private AudioClip clip_unlockedShip;
	private AudioSource _audioSource;

	void Awake()
	{
		_instance = this;
		_audioSource = GetComponent<AudioSource>();
	}

	public void Play_PressedButton()
	{
		Play(clip_pressedButton);
	}

	public void Play_Swiped()
	{
		Play(clip_swiped);
	}

	public void Play_UnlockedShip()
	{
		Play(clip_unlockedShip);
	}

	void Play(AudioClip _clip)
	{
		// The flag is read on every play, so a settings toggle applies to the next sound.
		if (GameCore._instance.AudioEnabled())
		{
			_audioSource.PlayOneShot(_clip);
		}
	}
}
