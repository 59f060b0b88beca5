/*
 * Checks the start scene's backdrop. At most one of scene.array_planets is active at a time, and
 * the shown planet has a sprite and a z tilt of 0 to 45 degrees. It drifts down along that tilt,
 * hides at y -8 or lower, and is followed by another; StartScene.Run with "frames N" advances the
 * scene.
 */
using System;
using UnityEngine;
using Xunit;

public class BackdropTests
{
	static GameObject ShownPlanet(Scene scene)
	{
		GameObject[] shown = Array.FindAll(scene.array_planets, p => p.activeSelf);
		Assert.True(shown.Length <= 1);
		return shown.Length == 1 ? shown[0] : null;
	}

	// Runs frames until the shown planet leaves, and returns it.
	static GameObject RunUntilPlanetLeaves(Scene scene)
	{
		GameObject planet = ShownPlanet(scene);
		for (int i = 0; i < 4000 && planet.activeSelf; i++)
		{
			StartScene.Run(scene, "frames 1");
		}
		Assert.False(planet.activeSelf);
		return planet;
	}

	[Fact]
	public void OneTiltedPlanetDriftsDownAlongItsTiltAndHidesPastTheEnd()
	{
		Scene scene = StartScene.Load();
		GameObject planet = ShownPlanet(scene);
		Assert.NotNull(planet.GetComponent<SpriteRenderer>().sprite);
		float tilt = planet.transform.localRotation.eulerAngles.z;
		Assert.InRange(tilt, 0f, 45f);
		Vector3 start = planet.transform.position;

		StartScene.Run(scene, "frames 60");
		Vector3 moved = planet.transform.position - start;
		Assert.True(moved.y < 0);
		// Rotating down (0, -1, 0) by a z tilt of 30 degrees gives (0.5, -0.866), so x moves tan
		// 30 ≈ 0.577 per unit fallen; this is checked to three places.
		Assert.Equal(Math.Tan(tilt * Math.PI / 180), moved.x / -moved.y, 3);

		RunUntilPlanetLeaves(scene);
		Assert.True(planet.transform.position.y <= -8f);
		Assert.Null(ShownPlanet(scene));
	}

	[Fact]
	public void NextPlanetComesFiveToSevenSecondsLater()
	{
		Scene scene = StartScene.Load();
		RunUntilPlanetLeaves(scene);

		StartScene.Run(scene, "frames 298");
		Assert.Null(ShownPlanet(scene));
		StartScene.Run(scene, "frames 124");
		Assert.NotNull(ShownPlanet(scene));
	}
}
