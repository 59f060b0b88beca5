using UnityEngine;

/// <summary>
/// The player's stored progress and settings, kept in PlayerPrefs: the equipped ship, how many
/// ships after the first are unlocked, and the audio, inverse controls and bloom flags.
/// </summary>
public class GameCore : MonoBehaviour
{
	public static GameCore _instance;

	void Awake()
	{
		_instance = this;
	}

	//The first ship until another is equipped
	public Ship GetCurShip()
	{
		return ShipDictionary._instance.GetShip((CustomEnums.ShipID)PlayerPrefs.GetInt("CurShip", 0));
	}

	public void SetCurShip(CustomEnums.ShipID _id)
	{
		PlayerPrefs.SetInt("CurShip", (int)_id);
	}

	//Index 0 always counts as owned, so 0 means only the first ship
	public int GetUnlockedShips()
	{
		return PlayerPrefs.GetInt("UnlockedShips", 0);
	}

	public void UnlockShip()
	{
		PlayerPrefs.SetInt("UnlockedShips", GetUnlockedShips() + 1);
	}

	//Audio is on until turned off
	public bool AudioEnabled()
	{
		return PlayerPrefs.GetInt("Audio", 1) == 1;
	}

	public void SetAudioEnabled(bool _on)
	{
		PlayerPrefs.SetInt("Audio", _on ? 1 : 0);
	}

	public bool InverseControls()
	{
		return PlayerPrefs.GetInt("InverseControls", 0) == 1;
	}

	public void SetInverseControls(bool _on)
	{
		PlayerPrefs.SetInt("InverseControls", _on ? 1 : 0);
	}

	public bool UseBloom()
	{
		return PlayerPrefs.GetInt("Bloom", 0) == 1;
	}

	public void SetUseBloom(bool _on)
	{
		PlayerPrefs.SetInt("Bloom", _on ? 1 : 0);
	}
}
