using Billing;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StoreShowsCrystalsAnAdGivesTwentyAndPacksAskTheAppStore()
	{
		Scene scene = StartScene.Load(("Coins", 5));
		string shown = StartScene.Run(scene, "open store", "show", "press free", "show");
		Assert.Contains("crystals: 5 (store: 5)", shown);
		// 5 crystals plus the 20 from a finished ad make 25.
		Assert.Contains("crystals: 25 (store: 25)", shown);

		shown = StartScene.Run(scene, "press 100", "press 400", "press 1200", "press 2500", "press 6000", "show");
		foreach (string pack in new[] { "100", "400", "1200", "2500", "6000" })
		{
			Assert.Contains("[app store] crystals_" + pack + ": unpaid", shown);
		}
		Assert.Contains("crystals: 25 (store: 25)", shown);
	}

	[Fact]
	public void SkippedOrFailedAdGivesNothing()
	{
		Scene scene = StartScene.Load();
		// Advertisement.result is static and outlives this test, so finally puts Finished back
		// whatever the asserts do.
		try
		{
			Advertisement.result = ShowResult.Skipped;
			StartScene.Run(scene, "press free");
			Advertisement.result = ShowResult.Failed;
			Assert.Contains("crystals: 0 (store: 0)", StartScene.Run(scene, "press free", "show"));
		}
		finally
		{
			Advertisement.result = ShowResult.Finished;
		}
	}

	[Fact]
	public void PackGivesItsCrystalsOnlyWhenPaid()
	{
		Scene scene = StartScene.Load();
		// answersPaid is static, so it goes back to false even if the assert fails, and later
		// purchases stay unpaid.
		try
		{
			AppStore.answersPaid = true;
			Assert.Contains("crystals: 400 (store: 400)", StartScene.Run(scene, "press 400", "show"));
		}
		finally
		{
			AppStore.answersPaid = false;
		}
	}

	[Fact]
	public void SettingsShowTheStoredSettingsAndEachPressFlipsOneAndClicks()
	{
		Scene scene = StartScene.Load(("InverseControls", 1));
		Assert.Contains("settings: sound on, inverse controls on, bloom off", StartScene.Run(scene, "show"));
		// The change is made outside the menu, and the summary taken after opening settings shows
		// bloom on.
		GameCore._instance.SetUseBloom(true);
		Assert.Contains("settings: sound on, inverse controls on, bloom on", StartScene.Run(scene, "open settings", "show"));

		Assert.Contains("[speaker] pressed button", StartScene.Run(scene, "press controls"));
		Assert.False(GameCore._instance.InverseControls());
		// The click plays after audio is turned off, so it is silent.
		string shown = StartScene.Run(scene, "press sound", "press bloom", "show");
		Assert.DoesNotContain("[speaker]", shown);
		Assert.Contains("settings: sound off, inverse controls off, bloom off", shown);
		Assert.False(GameCore._instance.AudioEnabled());
		Assert.False(GameCore._instance.UseBloom());
	}

	[Fact]
	public void LivesShowTheCurrentShipsIconOncePerHitPoint()
	{
		// A stored CurShip of 1 shows the "Ship 2" icon, three times for three hit points.
		Scene scene = StartScene.Load(("CurShip", 1));
		Assert.Contains("lives: 3 x Ship 2 icon", StartScene.Run(scene, "show"));
	}

	[Fact]
	public void LivesHideAtTwoAndZeroHitPoints()
	{
		Scene scene = StartScene.Load();
		// Scene.Set writes the player's i_hp field, and one frame runs before each show.
		Scene.Set(scene.player, "i_hp", 2);
		Assert.Contains("lives: 2 x Ship 1 icon", StartScene.Run(scene, "frames 1", "show"));
		Scene.Set(scene.player, "i_hp", 0);
		Assert.Contains("lives: 0 x Ship 1 icon", StartScene.Run(scene, "frames 1", "show"));
	}
}
