using UnityEngine;

/// <summary>
/// Drawing helpers for the generated planets and meteoroids. A pixel with alpha 0 counts as not
/// drawn.
/// </summary>
public static class PixelTool 
{
    //A new texture with every pixel transparent.
    public static Texture2D SetupTexture(int width, int height) 
    {
        Texture2D texture = new Texture2D(width, height);
        texture.SetPixels32(new Color32[width*height]);
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// Returns a new texture cut down to the smallest rectangle that holds every drawn pixel; a
    /// texture with nothing drawn comes back as it is.
    /// </summary>
    public static Texture2D ClampTexture(Texture2D texture) 
    {
        Color32[] pixels = texture.GetPixels32();
        int minX = texture.width, minY = texture.height, maxX = -1, maxY = -1;

        for (int y = 0; y < texture.height; y++) 
        {
            for (int x = 0; x < texture.width; x++) 
            {
                if (pixels[y*texture.width + x].a != 0) 
                {
                    if (x < minX) minX = x;
                    if (x > maxX) maxX = x;
                    if (y < minY) minY = y;
                    if (y > maxY) maxY = y;
                }
            }
        }

        if (maxX < 0) 
        {
            return texture;
        }

        Texture2D clamped = new Texture2D(maxX - minX + 1, maxY - minY + 1);
        Color32[] cut = new Color32[clamped.width*clamped.height];
        for (int y = 0; y < clamped.height; y++) 
        {
            for (int x = 0; x < clamped.width; x++) 
            {
                cut[y*clamped.width + x] = pixels[(y + minY)*texture.width + x + minX];
            }
        }
        clamped.SetPixels32(cut);

        Object.DestroyImmediate(texture);
        return clamped;
    }

    //Every pixel within radius of the centre.
    public static void DrawFilledCircle(Texture2D texture, Color color, Vector2 centre, int radius) 
    {
        for (int y = 0; y < texture.height; y++) 
        {
            for (int x = 0; x < texture.width; x++) 
            {
                if (InCircle(x, y, centre, radius)) 
                {
                    texture.SetPixel(x, y, color);
                }
            }
        }
    }

    //The one pixel edge of the disc DrawFilledCircle draws: its pixels that touch a pixel outside it.
    public static void DrawCircle(Texture2D texture, Color color, Vector2 centre, int radius) 
    {
        for (int y = 0; y < texture.height; y++) 
        {
            for (int x = 0; x < texture.width; x++) 
            {
                if (InCircle(x, y, centre, radius) && !(InCircle(x+1, y, centre, radius) && InCircle(x-1, y, centre, radius) && InCircle(x, y+1, centre, radius) && InCircle(x, y-1, centre, radius))) 
                {
                    texture.SetPixel(x, y, color);
                }
            }
        }
    }

    /// <summary>
    /// Draws one ring as a slanted line that rises a row per column, crossing row yLine at column
    /// xE and reaching xS - xE columns to either side of it; it is diameter + 1 pixels thick,
    /// downward from the line. Pixels outside the texture are skipped.
    /// </summary>
    public static void DrawRing(Texture2D texture, Color color, int diameter, int yLine, int xS, int xE) 
    {
        int reach = xS - xE;

        for (int x = xE - reach; x <= xS; x++) 
        {
            int y = yLine + x - xE;

            for (int d = 0; d <= diameter; d++) 
            {
                if (x >= 0 && x < texture.width && y - d >= 0 && y - d < texture.height) 
                {
                    texture.SetPixel(x, y - d, color);
                }
            }
        }
    }

    //0 keeps the colour, up to 1 darkens it to black, down to -1 lightens it to white. Alpha is kept.
    public static Color Shade(Color color, float amount) 
    {
        if (amount >= 0) 
        {
            return new Color(color.r*(1 - amount), color.g*(1 - amount), color.b*(1 - amount), color.a);
        }

        return new Color(color.r + (1 - color.r)*-amount, color.g + (1 - color.g)*-amount, color.b + (1 - color.b)*-amount, color.a);
    }

    //Moves colour a toward colour b by the weight: 0 gives a, 1 gives b.
    public static Color Blend(Color a, Color b, float weight) 
    {
        return new Color(a.r + (b.r - a.r)*weight, a.g + (b.g - a.g)*weight, a.b + (b.b - a.b)*weight, a.a + (b.a - a.a)*weight);
    }

    public static Color RandomColor() 
    {
        return new Color(Random.Range(0f,1f), Random.Range(0f,1f), Random.Range(0f,1f));
    }

    static bool InCircle(int x, int y, Vector2 centre, int radius) 
    {
        return (x - centre.x)*(x - centre.x) + (y - centre.y)*(y - centre.y) <= radius*radius;
    }
}
