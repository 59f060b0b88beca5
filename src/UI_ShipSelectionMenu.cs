using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.BallX;

/// <summary>
/// Drives a carousel of five recycled previews around i_curShipIndex. A ship at index i counts as
/// unlocked when GetUnlockedShips() &gt;= i, and index 0 always counts as unlocked.
/// </summary>
public class UI_ShipSelectionMenu : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened menu owns the reference.
	/// </summary>
	public static UI_ShipSelectionMenu _instance;

	//The five ship slots
	[SerializeField] private ShipSwipeAreaSlot 	slot_offScreenLeft; //Off screen left
	[SerializeField] private ShipSwipeAreaSlot 	slot_left; //Ship moving around left part of menu
	[SerializeField] private ShipSwipeAreaSlot 	slot_center; //Center ship info
	[SerializeField] private ShipSwipeAreaSlot 	slot_right; //Ship moving around right part of menu
	[SerializeField] private ShipSwipeAreaSlot 	slot_offScreenRight; //Off screen right

	//Ship previews
	[SerializeField] private UI_ShipSelectMenu_ShipPreview 	ship_1; //Off left ship
	[SerializeField] private UI_ShipSelectMenu_ShipPreview 	ship_2; //Left ship
	[SerializeField] private UI_ShipSelectMenu_ShipPreview 	ship_3; //Center ship
	[SerializeField] private UI_ShipSelectMenu_ShipPreview 	ship_4; //Right ship
	[SerializeField] private UI_ShipSelectMenu_ShipPreview 	ship_5; //Off right ship

	/// <summary>
	/// The order of this array is the purchase order. The index compared against GetUnlockedShips()
	/// is the position in this array.
	/// </summary>
	[SerializeField] private CustomEnums.ShipID[] array_shipIDs;
	private int i_curShipIndex;
	/// <summary>
	/// Used as a per-frame lerp factor, Time.deltaTime * 10. At 60 fps that is about 0.167, so each
	/// frame closes roughly a sixth of the remaining distance.
	/// </summary>
	private float f_scrollSpeed = 10;
	private bool b_scrolling;
	private bool b_allPreviewsInPlace;
	[SerializeField] private bool[] array_previewsInPlace;

	//References to other UI elements
	[SerializeField] private GameObject panel_shipInfo;
	[SerializeField] private GameObject btn_buyShip;
	[SerializeField] private Text txt_shipName;
	[SerializeField] private Text txt_shipDesciption;
	[SerializeField] private Text txt_shipCost;
	[SerializeField] private GameObject go_star1;
	[SerializeField] private GameObject go_star2;
	[SerializeField] private GameObject go_star3;
	[SerializeField] private GameObject go_star4;
	[SerializeField] private GameObject btn_selectShip;
	[SerializeField] private GameObject btn_moreCrystals;
	[SerializeField] private GameObject go_shipEquippedPrompt;
	[SerializeField] private GameObject go_unlockPreviousShipFirstPrompt;
	private int i_curShipCost;
	private bool b_curShipUnlocked;

	//Current crystals
	[SerializeField] private Text txt_curCrystals;

	private void Awake () {
		_instance = this;
	}

	/// <summary>
	/// Runs on every open, so the carousel always re-centres on the equipped ship rather than the
	/// last one browsed. Closing the menu stops a running scroll, so its flag is cleared here.
	/// </summary>
	private void OnEnable () {
		b_scrolling = false;
		PositionShips();
	}

	private void Update () {
		//Set coins
		txt_curCrystals.text = Utils.GetCoins().ToString();

		//Handling scrolling
		if (!b_scrolling) {
			// A left swipe moves content left to reveal the next higher index, matching the right
			// arrow key.
			if (Input.GetKeyDown(KeyCode.RightArrow) || MiniGestureRecognizer._instance.GetSwipeDirection() == CustomEnums.SwipedDirection.LEFT) {
				StartMovingAllPreviewLeft();
				AudioManager._instance.Play_Swiped();
			} else if (Input.GetKeyDown(KeyCode.LeftArrow) || MiniGestureRecognizer._instance.GetSwipeDirection() == CustomEnums.SwipedDirection.RIGHT) {
				StartMovingAllPreviewRight();
				AudioManager._instance.Play_Swiped();
			}
		}

		//Hide ship info when scrolling
		panel_shipInfo.SetActive(!b_scrolling);

		//Check if we need to enable "Get more coins" button
		if (!b_curShipUnlocked) {
			// Shown only for the next ship in order. Example: with 2 unlocked and index 3 it
			// shows; with index 4 it hides.
			if (GameCore._instance.GetUnlockedShips() == i_curShipIndex - 1) {
				btn_moreCrystals.SetActive(true);
				btn_moreCrystals.GetComponent<Button>().interactable = true;
			} else {
				btn_moreCrystals.SetActive(false);
				btn_moreCrystals.GetComponent<Button>().interactable = false;
			}

			//Deactivate buy button if we can afford it or not
			if (Utils.GetCoins() < i_curShipCost) {
				btn_buyShip.GetComponent<CanvasGroup>().interactable = false;
			} else {
				btn_buyShip.GetComponent<CanvasGroup>().interactable = true;
			}
		} else {
			// Repeated every frame so the equipped prompt follows a change of equipped ship.
			btn_buyShip.SetActive(false);
			btn_moreCrystals.SetActive(false);

			//Check if showing the current ship is the current ship
			if (GameCore._instance.GetCurShip().GetShipID() == array_shipIDs[i_curShipIndex]) {
				btn_selectShip.SetActive(false);
				go_shipEquippedPrompt.SetActive(true);
			} else {
				btn_selectShip.SetActive(true);
				go_shipEquippedPrompt.SetActive(false);
			}
		}
	}

	//This is called when the UI is opened to place the ship previews in their correct positions
	private void PositionShips () {
		//Get the current ship index
		i_curShipIndex = GetIndexOfElement(GameCore._instance.GetCurShip().GetShipID());

		//Position ship 1
		if (i_curShipIndex - 2 >= 0) {
			// Slots 1..5 hold offsets -2..+2 from the centre index, so slot 1 shows index - 2.
			ship_1.Initialize(array_shipIDs[i_curShipIndex - 2], i_curShipIndex - 2);
			ship_1.transform.localPosition = slot_offScreenLeft._position;
			ship_1.transform.localScale = slot_offScreenLeft._scale;
			ship_1.SetAlpha(slot_offScreenLeft._alpha);
			ship_1.i_slotPosition = 1;
			ship_1.gameObject.SetActive(true);
		} else {
			// Out-of-range neighbours still take their slot and pose but are hidden. This keeps
			// all five previews in the ring the scroll coroutines rotate.
			ship_1.transform.localPosition = slot_offScreenLeft._position;
			ship_1.transform.localScale = slot_offScreenLeft._scale;
			ship_1.SetAlpha(slot_offScreenLeft._alpha);
			ship_1.i_slotPosition = 1;
			ship_1.gameObject.SetActive(false);
		}

		//Position ship 2
		if (i_curShipIndex - 1 >= 0) {
			ship_2.Initialize(array_shipIDs[i_curShipIndex - 1], i_curShipIndex - 1);
			ship_2.transform.localPosition = slot_left._position;
			ship_2.transform.localScale = slot_left._scale;
			ship_2.SetAlpha(slot_left._alpha);
			ship_2.i_slotPosition = 2;
			ship_2.gameObject.SetActive(true);
		} else {
			ship_2.transform.localPosition = slot_left._position;
			ship_2.transform.localScale = slot_left._scale;
			ship_2.SetAlpha(slot_left._alpha);
			ship_2.i_slotPosition = 2;
			ship_2.gameObject.SetActive(false);
		}

		//Position ship 3 (always on screen)
		ship_3.Initialize(array_shipIDs[i_curShipIndex], i_curShipIndex);
		// The centre always exists because i_curShipIndex is a valid index here.
		ship_3.transform.localPosition = slot_center._position;
		ship_3.transform.localScale = slot_center._scale;
		ship_3.SetAlpha(slot_center._alpha);
		ship_3.i_slotPosition = 3;
		ship_3.gameObject.SetActive(true);

		//Position ship 4
		if (i_curShipIndex + 1 < array_shipIDs.Length) {
			ship_4.Initialize(array_shipIDs[i_curShipIndex + 1], i_curShipIndex + 1);
			ship_4.transform.localPosition = slot_right._position;
			ship_4.transform.localScale = slot_right._scale;
			ship_4.SetAlpha(slot_right._alpha);
			ship_4.i_slotPosition = 4;
			ship_4.gameObject.SetActive(true);
		} else {
			ship_4.transform.localPosition = slot_right._position;
			ship_4.transform.localScale = slot_right._scale;
			ship_4.SetAlpha(slot_right._alpha);
			ship_4.i_slotPosition = 4;
			ship_4.gameObject.SetActive(false);
		}

		//Position ship 5
		if (i_curShipIndex + 2 < array_shipIDs.Length) {
			// Slot 5 holds index + 2 only while it lies inside the array.
			ship_5.Initialize(array_shipIDs[i_curShipIndex + 2], i_curShipIndex + 2);
			ship_5.transform.localPosition = slot_offScreenRight._position;
			ship_5.transform.localScale = slot_offScreenRight._scale;
			ship_5.SetAlpha(slot_offScreenRight._alpha);
			ship_5.i_slotPosition = 5;
			ship_5.gameObject.SetActive(true);
		} else {
			ship_5.transform.localPosition = slot_offScreenRight._position;
			ship_5.transform.localScale = slot_offScreenRight._scale;
			ship_5.SetAlpha(slot_offScreenRight._alpha);
			ship_5.i_slotPosition = 5;
			ship_5.gameObject.SetActive(false);
		}

		//Set the ship info
		SetShipInfo();
	}

	//Sets the ship info relative to the current index
	public void SetShipInfo () {
		//Set the ship data
		Ship _curShip = ShipDictionary._instance.GetShip(array_shipIDs[i_curShipIndex]);

		//Hide some panels
		go_shipEquippedPrompt.SetActive(false);
		go_unlockPreviousShipFirstPrompt.SetActive(false);

		// If no ship is found, the texts, buttons and b_curShipUnlocked keep the values from the
		// previous ship.
		if (_curShip != null) {
			//Basic info
			txt_shipName.text = _curShip.GetName();
			txt_shipDesciption.text = _curShip.GetDescription();

			//Cost
			txt_shipCost.text = _curShip.GetCost().ToString();

			//Stars
			go_star1.SetActive(false);
			go_star2.SetActive(false);
			go_star3.SetActive(false);
			go_star4.SetActive(false);
			// Tier 0 or below shows no stars, and any tier of 4 or more shows all four.
			if (_curShip.GetTier() >= 1) {
				go_star1.SetActive(true);
			}
			if (_curShip.GetTier() >= 2) {
				go_star2.SetActive(true);
			}
			if (_curShip.GetTier() >= 3) {
				go_star3.SetActive(true);
			}
			if (_curShip.GetTier() >= 4) {
				go_star4.SetActive(true);
			}

			// Cached for the per-frame affordability check in Update and for Pressed_UnlockShip.
			i_curShipCost = _curShip.GetCost();

			Debug.Log(GameCore._instance.GetUnlockedShips());
			Debug.Log(i_curShipIndex);
			//Check if this ship is unlocked
			if (i_curShipIndex == 0) {
				// The first ship is treated as owned whatever GetUnlockedShips() returns.
				b_curShipUnlocked = true;

				btn_buyShip.SetActive(false);
				btn_moreCrystals.SetActive(false);

				//Check if showing the current ship is the current ship
				if (GameCore._instance.GetCurShip().GetShipID() == array_shipIDs[i_curShipIndex]) {
					btn_selectShip.SetActive(false);
					go_shipEquippedPrompt.SetActive(true);
				} else {
					btn_selectShip.SetActive(true);
					go_shipEquippedPrompt.SetActive(false);
				}
			} //If we haven't unlocked this ship but have unlocked the previous one
			else if (GameCore._instance.GetUnlockedShips() < i_curShipIndex && GameCore._instance.GetUnlockedShips() == i_curShipIndex - 1) {
				// This ship is next in order. Example: 2 unlocked and index 3, so it can be
				// bought.
				b_curShipUnlocked = false;

				btn_moreCrystals.SetActive(true);

				btn_selectShip.SetActive(false);
				btn_buyShip.SetActive(true);

				//Deactivate buy button if we can afford it or not
				if (Utils.GetCoins() < i_curShipCost) {
					btn_buyShip.GetComponent<CanvasGroup>().interactable = false;
				} else {
					btn_buyShip.GetComponent<CanvasGroup>().interactable = true;
				}
			} //If we haven't unlocked the ship and the previous ship
			else if (GameCore._instance.GetUnlockedShips() < i_curShipIndex && GameCore._instance.GetUnlockedShips() != i_curShipIndex - 1) {
				// More than one ship away from purchase. Example: 1 unlocked and index 3 shows
				// only the unlock-previous prompt.
				b_curShipUnlocked = false;

				btn_moreCrystals.SetActive(false);
				btn_selectShip.SetActive(false);
				btn_buyShip.SetActive(false);

				go_unlockPreviousShipFirstPrompt.SetActive(true);
			} else if (GameCore._instance.GetUnlockedShips() >= i_curShipIndex) { //If we have the ship unlocked
				// Already bought. Example: 3 unlocked covers indices 0..3.
				b_curShipUnlocked = true;

				btn_buyShip.SetActive(false);
				btn_moreCrystals.SetActive(false);

				//Check if showing the current ship is the current ship
				if (GameCore._instance.GetCurShip().GetShipID() == array_shipIDs[i_curShipIndex]) {
					btn_selectShip.SetActive(false);
					go_shipEquippedPrompt.SetActive(true);
				} else {
					btn_selectShip.SetActive(true);
					go_shipEquippedPrompt.SetActive(false);
				}
			}

			// Update hides this again on any frame where b_scrolling is set.
			panel_shipInfo.SetActive(true);
		}
	}

	//Select the current ship to play as
	public void Pressed_SelectShip () {
		AudioManager._instance.Play_PressedButton();
		GameCore._instance.SetCurShip(array_shipIDs[i_curShipIndex]);
		SetShipInfo();
	}

	//Public interface to use crystals for purchasing a ship and selecting it
	public void Pressed_UnlockShip () {
		// UnlockShip takes no index. This relies on the buy button only appearing when this ship
		// is next in order, so one more unlock lands on it. Buying also equips the ship.
		if (Utils.GetCoins() >= i_curShipCost) {
			Utils.SpendCoins(i_curShipCost);
			GameCore._instance.UnlockShip();
			GameCore._instance.SetCurShip(array_shipIDs[i_curShipIndex]);
			SetShipInfo();
			AudioManager._instance.Play_UnlockedShip();
		}
	}

	/// <summary>
	/// Refills a preview that has wrapped into slot 1 with the ship at index - 2. Call it only
	/// after i_curShipIndex has been updated.
	/// </summary>
	private void SetShipPreviewToNextLowest (UI_ShipSelectMenu_ShipPreview _ship) {
		//Check if we're at the start of the array
		if (i_curShipIndex - 2 >= 0) {
			CustomEnums.ShipID _id = array_shipIDs[i_curShipIndex - 2];

			_ship.Initialize(_id, i_curShipIndex - 2);
			_ship.transform.localPosition = slot_offScreenLeft._position;
			_ship.transform.localScale = slot_offScreenLeft._scale;
			_ship.SetAlpha(slot_offScreenLeft._alpha);
			_ship.i_slotPosition = 1;
			_ship.gameObject.SetActive(true);
		} else {
			_ship.transform.localPosition = slot_offScreenLeft._position;
			_ship.SetAlpha(slot_offScreenLeft._alpha);
			_ship.i_slotPosition = 1;
			_ship.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Refills a preview that has wrapped into slot 5 with the ship at index + 2. Call it only
	/// after i_curShipIndex has been updated.
	/// </summary>
	private void SetShipPreviewToNextHighest (UI_ShipSelectMenu_ShipPreview _ship) {
		//Check if we're at the end of the array
		if (i_curShipIndex + 2 < array_shipIDs.Length) {
			CustomEnums.ShipID _id = array_shipIDs[i_curShipIndex + 2];

			_ship.Initialize(_id, i_curShipIndex + 2);
			_ship.transform.localPosition = slot_offScreenRight._position;
			_ship.transform.localScale = slot_offScreenRight._scale;
			_ship.SetAlpha(slot_offScreenRight._alpha);
			_ship.i_slotPosition = 5;
			_ship.gameObject.SetActive(true);
		} else {
			_ship.transform.localPosition = slot_offScreenRight._position;
			_ship.SetAlpha(slot_offScreenRight._alpha);
			_ship.i_slotPosition = 5;
			_ship.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Ignored at the last ship, so the index never moves past Length - 1.
	/// </summary>
	private void StartMovingAllPreviewLeft () {
		//Make sure we're not already scrolling
		if (b_scrolling) {
			return;
		}

		//Check if we're at the end of the array
		if (i_curShipIndex == array_shipIDs.Length - 1) {
			return;
		}

		StartCoroutine(MoveAllPreviewsLeft());
	}

	/// <summary>
	/// The preview that wrapped from slot 1 to slot 5 is teleported rather than animated. It jumps
	/// off screen right already showing its new ship.
	/// </summary>
	private void MovePreviewLeft (UI_ShipSelectMenu_ShipPreview _ship) {
		//Check if the preview is already in place
		if (_ship.b_inPlace) {
			return;
		}

		Vector3 _pos = _ship.transform.localPosition;
		Vector3 _scale = _ship.transform.localScale;
		float _alpha = 0f;

		//Determine where we're going to move towards
		if (_ship.i_slotPosition == 1) {
			_pos = slot_offScreenLeft._position;
			_scale = slot_offScreenLeft._scale;
			_alpha = slot_offScreenLeft._alpha;
		} else if (_ship.i_slotPosition == 2) {
			_pos = slot_left._position;
			_scale = slot_left._scale;
			_alpha = slot_left._alpha;
		} else if (_ship.i_slotPosition == 3) {
			_pos = slot_center._position;
			_scale = slot_center._scale;
			_alpha = slot_center._alpha;
		} else if (_ship.i_slotPosition == 4) {
			_pos = slot_right._position;
			_scale = slot_right._scale;
			_alpha = slot_right._alpha;
		} else if (_ship.i_slotPosition == 5) {
			SetShipPreviewToNextHighest(_ship);
			_pos = slot_offScreenRight._position;
			_scale = slot_offScreenRight._scale;
			_alpha = slot_offScreenRight._alpha;

			//Set in place flag
			_ship.b_inPlace = true;
			return;
		}

		//Move towards our destination
		_ship.transform.localPosition = Vector3.Lerp(_ship.transform.localPosition, _pos, Time.deltaTime * f_scrollSpeed);
		_ship.transform.localScale = Vector3.Lerp(_ship.transform.localScale, _scale, Time.deltaTime * f_scrollSpeed);
		_ship.SetAlpha(Mathf.Lerp(_ship.img_icon.color.a, _alpha, Time.deltaTime * f_scrollSpeed));

		//Check in place flag
		if (Vector3.Distance(_ship.transform.localPosition, _pos) < 8f && Vector3.Distance(_ship.transform.localScale, _scale) < 8f) {
			if (Mathf.Abs(_ship.img_icon.color.a - _alpha) < 0.8f) {
				_ship.transform.localPosition = _pos;
				_ship.transform.localScale = _scale;
				_ship.SetAlpha(_alpha);
				_ship.b_inPlace = true;
			} else {
				_ship.b_inPlace = false;
			}
		} else {
			_ship.b_inPlace = false;
		}
	}

	/// <summary>
	/// The index is raised before the slots shift so a preview that wraps to slot 5 gets the new
	/// index + 2. Example: index 3 becomes 4, and the wrapped preview shows index 6.
	/// </summary>
	IEnumerator MoveAllPreviewsLeft () {
		b_scrolling = true;

		//Increment curship index
		i_curShipIndex++;

		//Get ship 1
		ship_1.i_slotPosition--;
		ship_1.b_inPlace = false;
		// Slot 0 does not exist, so slot 1 wraps around to slot 5.
		if (ship_1.i_slotPosition <= 0) {
			ship_1.i_slotPosition = 5;
		}
		//Get ship 2
		ship_2.i_slotPosition--;
		ship_2.b_inPlace = false;
		if (ship_2.i_slotPosition <= 0) {
			ship_2.i_slotPosition = 5;
		}
		//Get ship 3
		ship_3.i_slotPosition--;
		ship_3.b_inPlace = false;
		if (ship_3.i_slotPosition <= 0) {
			ship_3.i_slotPosition = 5;
		}
		//Get ship 4
		ship_4.i_slotPosition--;
		ship_4.b_inPlace = false;
		if (ship_4.i_slotPosition <= 0) {
			ship_4.i_slotPosition = 5;
		}
		//Get ship 5
		ship_5.i_slotPosition--;
		ship_5.b_inPlace = false;
		if (ship_5.i_slotPosition <= 0) {
			ship_5.i_slotPosition = 5;
		}

		// Each loop pass steps every preview once, then waits a frame. b_scrolling blocks new
		// input until all five report in place, then the info panel refreshes.
		b_allPreviewsInPlace = false;
		
		while (!b_allPreviewsInPlace) {
			MovePreviewLeft(ship_1);
			MovePreviewLeft(ship_2);
			MovePreviewLeft(ship_3);
			MovePreviewLeft(ship_4);
			MovePreviewLeft(ship_5);

			if (ship_1.b_inPlace && ship_2.b_inPlace && ship_3.b_inPlace && ship_4.b_inPlace && ship_5.b_inPlace) {
				b_allPreviewsInPlace = true;
			}

			yield return null;
		}

		//Reset scrolling
		b_scrolling = false;

		//Set the ship info
		SetShipInfo();
	}

	/// <summary>
	/// Ignored at index 0, so the index never goes below zero.
	/// </summary>
	private void StartMovingAllPreviewRight () {
		//Make sure we're not already scrolling
		if (b_scrolling) {
			return;
		}

		//Check if we're at the start of the array
		if (i_curShipIndex == 0) {
			return;
		}

		StartCoroutine(MoveAllPreviewsRight());
	}

	private void MovePreviewRight (UI_ShipSelectMenu_ShipPreview _ship) {
		//Check if the preview is already in place
		if (_ship.b_inPlace) {
			return;
		}

		Vector3 _pos = _ship.transform.localPosition;
		Vector3 _scale = _ship.transform.localScale;
		float _alpha = 0f;

		//Determine where we're going to move towards
		if (_ship.i_slotPosition == 1) {
			// The preview that wrapped from slot 5 to slot 1 is teleported off screen left with
			// index - 2, using the already-lowered index.
			SetShipPreviewToNextLowest(_ship);
			_pos = slot_offScreenLeft._position;
			_scale = slot_offScreenLeft._scale;
			_alpha = slot_offScreenLeft._alpha;

			//Set in place flag
			_ship.b_inPlace = true;
			return;
		} else if (_ship.i_slotPosition == 2) {
			_pos = slot_left._position;
			_scale = slot_left._scale;
			_alpha = slot_left._alpha;
		} else if (_ship.i_slotPosition == 3) {
			_pos = slot_center._position;
			_scale = slot_center._scale;
			_alpha = slot_center._alpha;
		} else if (_ship.i_slotPosition == 4) {
			_pos = slot_right._position;
			_scale = slot_right._scale;
			_alpha = slot_right._alpha;
		} else if (_ship.i_slotPosition == 5) {
			_pos = slot_offScreenRight._position;
			_scale = slot_offScreenRight._scale;
			_alpha = slot_offScreenRight._alpha;
		}

		//Move towards our destination
		_ship.transform.localPosition = Vector3.Lerp(_ship.transform.localPosition, _pos, Time.deltaTime * f_scrollSpeed);
		_ship.transform.localScale = Vector3.Lerp(_ship.transform.localScale, _scale, Time.deltaTime * f_scrollSpeed);
		_ship.SetAlpha(Mathf.Lerp(_ship.img_icon.color.a, _alpha, Time.deltaTime * f_scrollSpeed));

		//Check in place flag
		if (Vector3.Distance(_ship.transform.localPosition, _pos) < 8f && Vector3.Distance(_ship.transform.localScale, _scale) < 8f) {
			if (Mathf.Abs(_ship.img_icon.color.a - _alpha) < 0.8f) {
				_ship.transform.localPosition = _pos;
				_ship.transform.localScale = _scale;
				_ship.SetAlpha(_alpha);
				_ship.b_inPlace = true;
			} else {
				_ship.b_inPlace = false;
			}
		} else {
			_ship.b_inPlace = false;
		}
	}

	/// <summary>
	/// The index is lowered before the slots shift so the wrapped preview gets the new index - 2.
	/// </summary>
	IEnumerator MoveAllPreviewsRight () {
		b_scrolling = true;

		//Decrement curship index
		i_curShipIndex--;

		//Get ship 1
		ship_1.i_slotPosition++;
		ship_1.b_inPlace = false;
		// Slot 6 does not exist, so slot 5 wraps around to slot 1.
		if (ship_1.i_slotPosition > 5) {
			ship_1.i_slotPosition = 1;
		}
		//Get ship 2
		ship_2.i_slotPosition++;
		ship_2.b_inPlace = false;
		if (ship_2.i_slotPosition > 5) {
			ship_2.i_slotPosition = 1;
		}
		//Get ship 3
		ship_3.i_slotPosition++;
		ship_3.b_inPlace = false;
		if (ship_3.i_slotPosition > 5) {
			ship_3.i_slotPosition = 1;
		}
		//Get ship 4
		ship_4.i_slotPosition++;
		ship_4.b_inPlace = false;
		if (ship_4.i_slotPosition > 5) {
			ship_4.i_slotPosition = 1;
		}
		//Get ship 5
		ship_5.i_slotPosition++;
		ship_5.b_inPlace = false;
		if (ship_5.i_slotPosition > 5) {
			ship_5.i_slotPosition = 1;
		}

		b_allPreviewsInPlace = false;

		while (!b_allPreviewsInPlace) {
			MovePreviewRight(ship_1);
			MovePreviewRight(ship_2);
			MovePreviewRight(ship_3);
			MovePreviewRight(ship_4);
			MovePreviewRight(ship_5);

			if (ship_1.b_inPlace && ship_2.b_inPlace && ship_3.b_inPlace && ship_4.b_inPlace && ship_5.b_inPlace) {
				b_allPreviewsInPlace = true;
			}

			yield return null;
		}

		//Reset scrolling
		b_scrolling = false;

		//Set the ship info
		SetShipInfo();
	}

	/// <summary>
	/// Returns 0 when the ID is absent, so an unlisted equipped ship centres the carousel on the
	/// first ship.
	/// </summary>
	private int GetIndexOfElement (CustomEnums.ShipID _id) {
		for (int i = 0; i < array_shipIDs.Length; i++) {
			if (array_shipIDs[i] == _id) {
				return i;
			}
		}

		return 0;
	}

}

/// <summary>
/// Serializable so each slot's pose is set in the Inspector. _alpha becomes the preview image's
/// alpha.
/// </summary>
[Serializable]
public class ShipSwipeAreaSlot {
	public Vector3 _position;
	public Vector3 _scale;
	public float _alpha;
}
