// Stand-in for the Unity engine's textures, sprites, sprite renderer and 2D colliders, written for
// this project (not Unity's code). Pixels are stored as RGBA32 bytes, row y = 0 at the bottom; the
// renderer draws nothing and the colliders only hold their sizes.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		private readonly Color32[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			Color32 c = pixels[Index(x, y)];
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[Index(x, y)] = new Color32(ToByte(color.r), ToByte(color.g), ToByte(color.b), ToByte(color.a));
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])pixels.Clone();
		}

		public void SetPixels32(Color32[] colors)
		{
			colors.CopyTo(pixels, 0);
		}

		// Nothing to upload: no graphics card stands behind this texture.
		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			// PNG rows run from the top down.
			byte[] data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					int i = ((height - 1 - y) * width + x) * 4;
					data[i] = c.r;
					data[i + 1] = c.g;
					data[i + 2] = c.b;
					data[i + 3] = c.a;
				}
			}
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}

		// Coordinates past an edge wrap round, as Unity's default Repeat mode does.
		private int Index(int x, int y)
		{
			return Wrap(y, height) * width + Wrap(x, width);
		}

		private static int Wrap(int value, int size)
		{
			return (value % size + size) % size;
		}

		private static byte ToByte(float value)
		{
			return (byte)MathF.Round(Mathf.Clamp01(value) * 255f);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		// The sprite always shows its whole texture here.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class CircleCollider2D : Component
	{
		public float radius { get; set; } = 0.5f;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
	}
}
