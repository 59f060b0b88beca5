/*
 * Builds one meteoroid in an emptied scene and runs one frame so its Start fires, then checks the
 * sprite. Each pixel with some alpha and nonzero red counts as rock; it must sit off the border
 * with four fully opaque neighbours, and some rock must be darker than half red. The colliders are
 * expected at 100 pixels per unit, with radius half the longer side.
 */
using UnityEngine;
using Xunit;

public class MeteoroidTests
{
	[Fact]
	public void StartBuildsAnOutlinedShadedRockAndSizesItsColliders()
	{
		Host.Reset();
		GameObject go = new GameObject("meteoroid");
		Meteoroid meteoroid = go.AddComponent<Meteoroid>();
		go.AddComponent<CircleCollider2D>();
		go.AddComponent<BoxCollider2D>();
		// AddComponent has already run Awake and OnEnable; Start runs only inside Host.Frame, so
		// the flag is in place for it.
		meteoroid.GenerateOnRuntime = true;
		Host.Frame(1 / 60f);

		Texture2D texture = go.GetComponent<SpriteRenderer>().sprite.texture;
		int body = 0, shaded = 0;
		for (int y = 0; y < texture.height; y++)
		{
			for (int x = 0; x < texture.width; x++)
			{
				Color c = texture.GetPixel(x, y);
				if (c.a == 0 || c.r == 0)
				{
					continue;
				}
				// Every rock pixel is closed in by rock or outline.
				body++;
				if (c.r < 0.5f)
				{
					shaded++;
				}
				Assert.True(x > 0 && y > 0 && x < texture.width - 1 && y < texture.height - 1);
				Assert.Equal(1f, texture.GetPixel(x + 1, y).a);
				Assert.Equal(1f, texture.GetPixel(x - 1, y).a);
				Assert.Equal(1f, texture.GetPixel(x, y + 1).a);
				Assert.Equal(1f, texture.GetPixel(x, y - 1).a);
			}
		}
		Assert.True(body > 0 && shaded > 0);

		float longest = texture.width > texture.height ? texture.width : texture.height;
		Assert.Equal(longest / 200f, go.GetComponent<CircleCollider2D>().radius);
		Assert.Equal(texture.width / 100f, go.GetComponent<BoxCollider2D>().size.x);
		Assert.Equal(texture.height / 100f, go.GetComponent<BoxCollider2D>().size.y);
	}
}
