using UnityEngine;

/// <summary>
/// The player's ship in the scene; its hit points are set by the scene.
/// </summary>
public class Player : MonoBehaviour
{
	[SerializeField] private int i_hp = 3;

	public int GetHP()
	{
		return i_hp;
	}
}
