using UnityEngine;

/// <summary>
/// Hands the scene's player to the HUD.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager _instance;

	[SerializeField] private Player player;

	void Awake()
	{
		_instance = this;
	}

	public Player GetPlayer()
	{
		return player;
	}
}
