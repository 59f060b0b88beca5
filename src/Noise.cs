using UnityEngine;

/// <summary>
/// 2-D gradient noise, about -1 to 1 and smooth in x and y. perm is the hash table it reads, 512
/// entries so that lookups may run past 255; it can be reseeded with any 512 bytes.
/// </summary>
public static class Noise 
{
    public static byte[] perm = ShuffledTable();

    public static float Generate(float x, float y) 
    {
        int cellX = Mathf.FloorToInt(x);
        int cellY = Mathf.FloorToInt(y);
        float fx = x - cellX;
        float fy = y - cellY;
        int X = cellX & 255;
        int Y = cellY & 255;

        //A gradient at each corner of the cell, blended with an eased weight
        float n00 = Gradient(perm[perm[X] + Y], fx, fy);
        float n10 = Gradient(perm[perm[X + 1] + Y], fx - 1, fy);
        float n01 = Gradient(perm[perm[X] + Y + 1], fx, fy - 1);
        float n11 = Gradient(perm[perm[X + 1] + Y + 1], fx - 1, fy - 1);

        float u = Fade(fx);
        float v = Fade(fy);
        float bottom = n00 + u*(n10 - n00);
        float top = n01 + u*(n11 - n01);
        return bottom + v*(top - bottom);
    }

    static float Fade(float t) 
    {
        return t*t*t*(t*(t*6 - 15) + 10);
    }

    //One of eight directions picked by the hash, dotted with the offset from the corner
    static float Gradient(int hash, float x, float y) 
    {
        switch (hash & 7) 
        {
            case 0: return x + y;
            case 1: return -x + y;
            case 2: return x - y;
            case 3: return -x - y;
            case 4: return x;
            case 5: return -x;
            case 6: return y;
            default: return -y;
        }
    }

    //0 to 255 in a fixed shuffled order, written twice
    static byte[] ShuffledTable() 
    {
        byte[] table = new byte[512];
        System.Random random = new System.Random(0);
        for (int i = 0; i < 256; i++) 
        {
            table[i] = (byte)i;
        }
        for (int i = 255; i > 0; i--) 
        {
            int j = random.Next(i + 1);
            byte swap = table[i];
            table[i] = table[j];
            table[j] = swap;
        }
        for (int i = 0; i < 256; i++) 
        {
            table[256 + i] = table[i];
        }
        return table;
    }
}
