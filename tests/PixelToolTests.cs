/*
 * Tests PixelTool's cropping, circle drawing, shading and blending, and HeightMap's generation,
 * normalising and blurring, on small textures and grids whose expected values can be worked out by
 * hand.
 */
using UnityEngine;
using Xunit;

public class PixelToolTests
{
	[Fact]
	public void ClampTextureCropsToTheDrawnPixels()
	{
		Texture2D texture = PixelTool.SetupTexture(10, 8);
		texture.SetPixel(2, 3, Color.red);
		texture.SetPixel(6, 5, Color.blue);

		Texture2D clamped = PixelTool.ClampTexture(texture);

		// The drawn pixels span x 2..6 and y 3..5, so the crop is 5 by 3, and (2, 3) and (6, 5)
		// move to (0, 0) and (4, 2).
		Assert.Equal(5, clamped.width);
		Assert.Equal(3, clamped.height);
		Assert.Equal(Color.red, clamped.GetPixel(0, 0));
		Assert.Equal(Color.blue, clamped.GetPixel(4, 2));
		Assert.Equal(0f, clamped.GetPixel(4, 0).a);
	}

	[Fact]
	public void DrawCircleDrawsTheEdgeOfTheFilledDisc()
	{
		Texture2D disc = PixelTool.SetupTexture(15, 15);
		Texture2D edge = PixelTool.SetupTexture(15, 15);
		PixelTool.DrawFilledCircle(disc, Color.red, new Vector2(7, 7), 5);
		PixelTool.DrawCircle(edge, Color.black, new Vector2(7, 7), 5);

		// From the centre (7, 7), the point (7, 2) is 5 away and inside; (7, 1) at 6 and (11, 11)
		// at about 5.66 are outside the radius of 5.
		Assert.Equal(1f, disc.GetPixel(7, 2).a);
		Assert.Equal(0f, disc.GetPixel(7, 1).a);
		Assert.Equal(0f, disc.GetPixel(11, 11).a);
		for (int y = 0; y < 15; y++)
		{
			for (int x = 0; x < 15; x++)
			{
				bool inDisc = disc.GetPixel(x, y).a != 0;
				bool surrounded = disc.GetPixel(x + 1, y).a != 0 && disc.GetPixel(x - 1, y).a != 0 && disc.GetPixel(x, y + 1).a != 0 && disc.GetPixel(x, y - 1).a != 0;
				Assert.Equal(inDisc && !surrounded, edge.GetPixel(x, y).a != 0);
			}
		}
	}

	[Fact]
	public void ShadeAndBlendAtTheirEnds()
	{
		Color c = new Color(0.6f, 0.4f, 0.2f, 0.5f);
		Assert.Equal(c, PixelTool.Shade(c, 0));
		Assert.Equal(new Color(0, 0, 0, 0.5f), PixelTool.Shade(c, 1));
		Assert.Equal(new Color(1, 1, 1, 0.5f), PixelTool.Shade(c, -1));
		// A shade of -0.5 moves each channel halfway to white: 0.6 becomes 0.8 and 0.2 becomes
		// 0.6, and alpha stays 0.5.
		Color lighter = PixelTool.Shade(c, -0.5f);
		Assert.Equal(0.8f, lighter.r, 4);
		Assert.Equal(0.6f, lighter.b, 4);

		Assert.Equal(Color.red, PixelTool.Blend(Color.red, Color.blue, 0));
		Assert.Equal(Color.blue, PixelTool.Blend(Color.red, Color.blue, 1));
		Assert.Equal(new Color(0.5f, 0, 0.5f), PixelTool.Blend(Color.red, Color.blue, 0.5f));
	}

	[Fact]
	public void HeightMapsKeepTheirShapeAndRange()
	{
		float[,] map = HeightMap.DiamondSquare(31, 0.3f);
		Assert.Equal(31, map.GetLength(0));
		Assert.Equal(31, map.GetLength(1));

		float[,] normalized = HeightMap.Normalize(map);
		float min = 1, max = 0;
		foreach (float value in normalized)
		{
			min = value < min ? value : min;
			max = value > max ? value : max;
		}
		Assert.Equal(0f, min);
		Assert.Equal(1f, max);

		// Each cell is the mean of itself and its neighbours inside the map.
		float[,] blurred = HeightMap.MeanBlur(new float[,] { { 0, 0, 0 }, { 0, 9, 0 } });
		Assert.Equal(2, blurred.GetLength(0));
		Assert.Equal(3, blurred.GetLength(1));
		// The corner [0, 0] has four cells in the map, including the 9, giving 9/4; [1, 1] has
		// six, giving 9/6.
		Assert.Equal(9f / 4, blurred[0, 0]);
		Assert.Equal(9f / 6, blurred[1, 1]);
	}
}
