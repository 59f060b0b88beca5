/*
 * Tints one ship icon for the selection carousel: Initialize loads the ship's sprite and applies
 * the locked or unlocked color by comparing the unlocked-ship count with the icon's index, and
 * Update turns a locked icon unlocked once that count catches up. Tint changes keep the current
 * alpha, so fades from SetAlpha survive.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShipSelectMenu_ShipPreview : MonoBehaviour
{
	public Image img_icon;
	public CustomEnums.ShipID _shipID;
	public int i_index;

	//Colors
	public Color c_locked;
	public Color c_unlocked;
	bool b_locked = true;

	//For positing the ships on the select menu
	public int i_slotPosition;
	public bool b_inPlace;

	public void Initialize (CustomEnums.ShipID _id, int _index) {
		//Set the image
		img_icon = GetComponent<Image>();
		_shipID = _id;
		i_index = _index;
		img_icon.sprite = ShipDictionary._instance.GetShip(_id).GetIcon();

		//Make the icon look locked (if locked)
		if (GameCore._instance.GetUnlockedShips() < i_index) {
			Color _newColor = c_locked;
			_newColor.a = img_icon.color.a;
			img_icon.color = _newColor;
			b_locked = true;
		} else {
			Color _newColor = c_unlocked;
			_newColor.a = img_icon.color.a;
			img_icon.color = _newColor;
			b_locked = false;
		}
	}

	private void Update () {
		if (b_locked && GameCore._instance.GetUnlockedShips() >= i_index) {
			Color _newColor = c_unlocked;
			_newColor.a = img_icon.color.a;
			img_icon.color = _newColor;
			b_locked = false;
		}
	}

	//Sets the alpha value
	public void SetAlpha (float _a) {
		// SetAlpha can run before Initialize, so fetch the Image here if needed.
		if (img_icon == null) {
			img_icon = GetComponent<Image>();
		}

		Color _col = img_icon.color;
		_col.a = _a;
		img_icon.color = _col;
	}
}
