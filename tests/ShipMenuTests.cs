/*
 * Checks the ship menu end to end. Each test first calls StartScene.Load, which clears
 * PlayerPrefs, stores the given integer settings and builds a fresh Scene. It then drives that
 * scene with typed commands through StartScene.Run, which captures everything printed to the
 * console and returns it. Assertions match fragments of that text and query singletons such as
 * GameCore._instance for the resulting state. Later Run calls on the same scene build on the state
 * left by earlier ones.
 */
using UnityEngine;
using TalroDor.BallX;
using Xunit;

public class ShipMenuTests
{
	[Fact]
	public void CatalogueLooksEveryShipUpByItsID()
	{
		StartScene.Load();
		Assert.Equal(6, ShipDictionary._instance.GetShipDictionaryCount());
		// Casting 0 to 5 to ShipID and expecting names Ship 1 to Ship 6 requires the ship IDs to
		// be contiguous from zero.
		for (int i = 0; i < 6; i++)
		{
			Ship ship = ShipDictionary._instance.GetShip((CustomEnums.ShipID)i);
			Assert.Equal((CustomEnums.ShipID)i, ship.GetShipID());
			Assert.Equal("Ship " + (i + 1), ship.GetName());
		}
	}

	[Fact]
	public void CarouselBrowsesByKeyAndSwipeAndSelectsAnOwnedShip()
	{
		// With UnlockedShips set to 1, the previews below show both SHIP_1 and SHIP_2 unlocked, so
		// the count is of ships owned beyond the first.
		Scene scene = StartScene.Load(("UnlockedShips", 1));
		// The first show comes straight after the key, while the card is hidden mid-scroll; after
		// 30 frames the carousel has settled on Ship 2.
		string shown = StartScene.Run(scene, "key right", "show", "frames 30", "show");
		Assert.Contains("[speaker] swiped", shown);
		Assert.Contains("card: hidden while scrolling", shown);
		Assert.Contains("card: Ship 2 | Placeholder ship 2 | cost 100 | stars 1\nbuttons: select\n", shown);
		// Five preview slots are centred on the current ship, with a dash for each slot that falls
		// outside the catalogue.
		Assert.Contains("previews: - | SHIP_1 unlocked | SHIP_2 unlocked | SHIP_3 locked | SHIP_4 locked", shown);

		shown = StartScene.Run(scene, "press select", "show");
		Assert.Contains("[speaker] pressed button", shown);
		Assert.Contains("buttons: equipped\n", shown);
		Assert.Equal(CustomEnums.ShipID.SHIP_2, GameCore._instance.GetCurShip().GetShipID());

		// The finger moving right brings back the ship before; moving left, the one after.
		shown = StartScene.Run(scene, "swipe right", "frames 30", "show");
		Assert.Contains("card: Ship 1 | Placeholder ship 1 | cost 0 | stars 1\nbuttons: select\n", shown);
		shown = StartScene.Run(scene, "swipe left", "frames 30", "swipe left", "frames 30", "show");
		Assert.Contains("card: Ship 3 | Placeholder ship 3 | cost 250 | stars 2\n", shown);

		// Closing the menu in the middle of a scroll leaves it browsable when it opens again.
		shown = StartScene.Run(scene, "key right", "open ships", "show", "key right", "frames 30", "show");
		Assert.Contains("card: Ship 2 | Placeholder ship 2 | cost 100 | stars 1\nbuttons: equipped\n", shown);
		Assert.Contains("card: Ship 3 |", shown);
	}

	[Fact]
	public void CarouselIgnoresLeftAtTheFirstShipAndRightAtTheLast()
	{
		Scene scene = StartScene.Load();
		string shown = StartScene.Run(scene, "key left", "show");
		Assert.Contains("card: Ship 1 |", shown);
		Assert.Contains("previews: - | - | SHIP_1 unlocked | SHIP_2 locked | SHIP_3 locked", shown);

		// CurShip 5 is the sixth and last ship, so pressing right has nowhere to go.
		scene = StartScene.Load(("CurShip", 5), ("UnlockedShips", 5));
		shown = StartScene.Run(scene, "key right", "show");
		Assert.Contains("card: Ship 6 |", shown);
		Assert.Contains("previews: SHIP_4 unlocked | SHIP_5 unlocked | SHIP_6 unlocked | - | -", shown);
	}

	[Fact]
	public void BuyingNeedsEnoughCrystalsThenUnlocksEquipsAndPays()
	{
		// 99 crystals is one short of the 100 that Ship 2 costs.
		Scene scene = StartScene.Load(("Coins", 99));
		string shown = StartScene.Run(scene, "key right", "frames 30", "show", "press buy");
		Assert.Contains("buttons: buy (greyed out), more crystals\n", shown);
		Assert.Contains("buy: the button is hidden or greyed out", shown);
		// The handler itself refuses too.
		scene.shipMenu.Pressed_UnlockShip();
		Assert.Equal(99, Utils.GetCoins());
		Assert.Equal(0, GameCore._instance.GetUnlockedShips());

		// This brings the total to exactly 100, so buying leaves 0 crystals.
		Utils.AddCoins(1);
		shown = StartScene.Run(scene, "frames 1", "press buy", "show");
		Assert.Contains("[speaker] unlocked ship", shown);
		Assert.Contains("crystals: 0 (store: 0)", shown);
		Assert.Contains("buttons: equipped\n", shown);
		Assert.Equal(1, GameCore._instance.GetUnlockedShips());
		Assert.Equal(CustomEnums.ShipID.SHIP_2, GameCore._instance.GetCurShip().GetShipID());
	}

	[Fact]
	public void MoreCrystalsButtonShowsOnlyForTheNextShip()
	{
		Scene scene = StartScene.Load();
		string shown = StartScene.Run(scene, "key right", "frames 30", "show");
		Assert.Contains("buttons: buy (greyed out), more crystals\n", shown);
		shown = StartScene.Run(scene, "key right", "frames 30", "show");
		Assert.Contains("card: Ship 3 |", shown);
		// Ship 3 cannot be bought while Ship 2 is still locked.
		Assert.Contains("buttons: unlock the previous ship first\n", shown);
	}

	[Fact]
	public void LockedPreviewsAreTintedUntilTheirShipIsUnlocked()
	{
		Scene scene = StartScene.Load();
		Assert.Contains("SHIP_1 unlocked | SHIP_2 locked | SHIP_3 locked", StartScene.Run(scene, "show"));
		GameCore._instance.UnlockShip();
		string shown = StartScene.Run(scene, "frames 1", "show");
		Assert.Contains("previews: - | - | SHIP_1 unlocked | SHIP_2 unlocked | SHIP_3 locked", shown);
	}

	[Fact]
	public void SwipeShorterThanTheMinimumIsNoSwipe()
	{
		Scene scene = StartScene.Load();
		// A 40-pixel drag from 400 to 360 gives no swipe, while 60 pixels from 400 to 340 gives
		// LEFT, so the minimum lies between the two.
		Host.PressPointer(new Vector3(400, 300, 0));
		Host.Frame(1 / 60f);
		Host.ReleasePointer(new Vector3(360, 300, 0));
		Host.Frame(1 / 60f);
		Assert.Equal(CustomEnums.SwipedDirection.NONE, MiniGestureRecognizer._instance.GetSwipeDirection());

		Host.PressPointer(new Vector3(400, 300, 0));
		Host.Frame(1 / 60f);
		Host.ReleasePointer(new Vector3(340, 300, 0));
		Host.Frame(1 / 60f);
		Assert.Equal(CustomEnums.SwipedDirection.LEFT, MiniGestureRecognizer._instance.GetSwipeDirection());
	}
}
