/*
 * Shows up to three life icons that use the current ship's sprite, set once in Start, and every
 * frame shows only as many icons as the player has HP.
 */
using UnityEngine;
using UnityEngine.UI;
using TalroDor.BallX;

public class UI_PlayerLivesHUD : MonoBehaviour
{
	[SerializeField]
	private Image img_life1, img_life2, img_life3;
	private Ship _currentShip;

	void Start()
	{
		_currentShip = GameCore._instance.GetCurShip();
		img_life1.sprite = _currentShip.GetIcon();
		img_life2.sprite = _currentShip.GetIcon();
		img_life3.sprite = _currentShip.GetIcon();
	}

	void Update()
	{
		int hp = GameManager._instance.GetPlayer().GetHP();

		// For example, hp 2 shows the first two icons, while hp 0 or less hides all three.
		img_life1.enabled = hp >= 1;
		img_life2.enabled = hp >= 2;
		img_life3.enabled = hp >= 3;
	}
}
