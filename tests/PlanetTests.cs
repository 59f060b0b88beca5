/*
 * Each of eight planet styles is added to an emptied scene with GenerateAtRuntime and asRandom
 * set, and must build a 31 by 31 sprite in its first frame: an opaque black outline at the bottom
 * middle, an opaque centre and clear corners. WhitePlanet builds a plain white OneColorPlanet with
 * no outline and calls GeneratePlanet directly, so the shade types and rings can be checked by
 * exact colour.
 */
using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlanetTests
{
	static Texture2D SpriteTexture(GameObject go)
	{
		return go.GetComponent<SpriteRenderer>().sprite.texture;
	}

	[Fact]
	public void EveryStyleGeneratesAnOutlinedDiscFromStart()
	{
		Func<GameObject, PixelPlanet>[] styles =
		{
			o => o.AddComponent<CraterPlanet>(), o => o.AddComponent<OneColorPlanet>(),
			o => o.AddComponent<RingPlanet>(), o => o.AddComponent<SmoothBlendPlanet>(),
			o => o.AddComponent<ThreeColorBlendedPlanet>(), o => o.AddComponent<ThreeColorPlanet>(),
			o => o.AddComponent<TwoColorBlendedPlanet>(), o => o.AddComponent<TwoColorPlanet>(),
		};
		foreach (Func<GameObject, PixelPlanet> addStyle in styles)
		{
			// Frame sends Start to every behaviour still in GameObject.all, so each style needs a
			// fresh scene, or earlier planets would run again.
			Host.Reset();
			GameObject go = new GameObject("planet");
			PixelPlanet planet = addStyle(go);
			planet.GenerateAtRuntime = true;
			planet.asRandom = true;
			Host.Frame(1 / 60f);

			// Cropped to the disc of radius 15 around (15, 15); its lowest pixel is outline.
			Texture2D texture = SpriteTexture(go);
			Assert.Equal(31, texture.width);
			Assert.Equal(31, texture.height);
			Assert.Equal(new Color(0, 0, 0, 1), texture.GetPixel(15, 0));
			Assert.Equal(1f, texture.GetPixel(15, 15).a);
			Assert.Equal(0f, texture.GetPixel(0, 0).a);
			Assert.Equal(0f, texture.GetPixel(30, 30).a);
		}
	}

	static Texture2D WhitePlanet(int shadeType, bool withRings)
	{
		GameObject go = new GameObject("planet");
		OneColorPlanet planet = go.AddComponent<OneColorPlanet>();
		planet.mainColor = Color.white;
		planet.shadeDifference = 0;
		planet.withOutline = false;
		planet.shadeType = shadeType;
		planet.withRingsystem = withRings;
		// No frame runs here; the fields set above are read by this direct call, and Start is
		// never sent.
		planet.GeneratePlanet();
		return SpriteTexture(go);
	}

	[Fact]
	public void ShadeTypesDarkenTheRimOrTheRightSide()
	{
		// One reset serves all three planets, because no frame runs and none of them gets Start.
		Host.Reset();
		Texture2D unshaded = WhitePlanet(0, false);
		Assert.Equal(1f, unshaded.GetPixel(2, 15).r);

		Texture2D spherical = WhitePlanet(1, false);
		Assert.Equal(1f, spherical.GetPixel(15, 15).r);
		Assert.True(spherical.GetPixel(2, 15).r < spherical.GetPixel(8, 15).r);

		// Full shade on the right, fading out to the left.
		Texture2D dynamic = WhitePlanet(2, false);
		Assert.Equal(0.4f, dynamic.GetPixel(25, 15).r, 2);
		Assert.True(dynamic.GetPixel(5, 15).r > dynamic.GetPixel(25, 15).r);
		Assert.Equal(1f, dynamic.GetPixel(1, 15).r);
	}

	[Fact]
	public void RingsWidenTheTextureWithAGrayBandPastTheDisc()
	{
		Host.Reset();
		Texture2D texture = WhitePlanet(0, true);
		Assert.True(texture.width > 31 && texture.height > 31);

		int grayPastDisc = 0;
		for (int y = 0; y < texture.height; y++)
		{
			for (int x = 0; x < texture.width; x++)
			{
				Color c = texture.GetPixel(x, y);
				// Counts opaque neutral grays below 0.7 in the three rows nearest the top and
				// bottom edges; the r < 0.7 test tells them apart from the white body.
				if (c.a == 1 && c.r < 0.7f && c.r == c.g && c.g == c.b && (y < 3 || y > texture.height - 4))
				{
					grayPastDisc++;
				}
			}
		}
		Assert.True(grayPastDisc > 0);
	}
}
