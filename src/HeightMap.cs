using UnityEngine;

/// <summary>
/// Height maps for the planet surfaces, indexed [row, column].
/// </summary>
public static class HeightMap 
{
    /// <summary>
    /// A size x size map by the diamond-square algorithm. It works on the next grid of 2^n+1 cells
    /// a side and returns the size x size corner of it; the random offsets shrink by roughness
    /// after each step.
    /// </summary>
    public static float[,] DiamondSquare(int size, float roughness) 
    {
        int last = 1;
        while (last + 1 < size) 
        {
            last *= 2;
        }

        float[,] grid = new float[last + 1, last + 1];
        grid[0,0] = Random.Range(0f,1f);
        grid[0,last] = Random.Range(0f,1f);
        grid[last,0] = Random.Range(0f,1f);
        grid[last,last] = Random.Range(0f,1f);

        float offset = 1f;
        for (int step = last; step > 1; step /= 2) 
        {
            int half = step/2;

            //Diamond step: the middle of each square is the mean of its corners plus an offset.
            for (int y = half; y < last; y += step) 
            {
                for (int x = half; x < last; x += step) 
                {
                    grid[y,x] = (grid[y - half,x - half] + grid[y - half,x + half] + grid[y + half,x - half] + grid[y + half,x + half])/4f + Random.Range(-offset,offset);
                }
            }

            //Square step: the middle of each edge is the mean of its neighbours in the grid plus an offset.
            for (int y = 0; y <= last; y += half) 
            {
                for (int x = (y/half) % 2 == 0 ? half : 0; x <= last; x += step) 
                {
                    float sum = 0;
                    int count = 0;
                    if (y - half >= 0) { sum += grid[y - half,x]; count++; }
                    if (y + half <= last) { sum += grid[y + half,x]; count++; }
                    if (x - half >= 0) { sum += grid[y,x - half]; count++; }
                    if (x + half <= last) { sum += grid[y,x + half]; count++; }
                    grid[y,x] = sum/count + Random.Range(-offset,offset);
                }
            }

            offset *= roughness;
        }

        float[,] map = new float[size, size];
        for (int y = 0; y < size; y++) 
        {
            for (int x = 0; x < size; x++) 
            {
                map[y,x] = grid[y,x];
            }
        }
        return map;
    }

    //Same shape, rescaled so the lowest value is 0 and the highest 1.
    public static float[,] Normalize(float[,] map) 
    {
        float min = float.MaxValue, max = float.MinValue;
        foreach (float value in map) 
        {
            if (value < min) min = value;
            if (value > max) max = value;
        }

        float[,] normalized = new float[map.GetLength(0), map.GetLength(1)];
        for (int y = 0; y < map.GetLength(0); y++) 
        {
            for (int x = 0; x < map.GetLength(1); x++) 
            {
                //A flat map has no range to stretch, so it stays at 0.
                normalized[y,x] = max > min ? (map[y,x] - min)/(max - min) : 0;
            }
        }
        return normalized;
    }

    //Same shape, each cell the mean of itself and its neighbours in the map.
    public static float[,] MeanBlur(float[,] map) 
    {
        float[,] blurred = new float[map.GetLength(0), map.GetLength(1)];
        for (int y = 0; y < map.GetLength(0); y++) 
        {
            for (int x = 0; x < map.GetLength(1); x++) 
            {
                float sum = 0;
                int count = 0;
                for (int i = y - 1; i <= y + 1; i++) 
                {
                    for (int j = x - 1; j <= x + 1; j++) 
                    {
                        if (i >= 0 && j >= 0 && i < map.GetLength(0) && j < map.GetLength(1)) 
                        {
                            sum += map[i,j];
                            count++;
                        }
                    }
                }
                blurred[y,x] = sum/count;
            }
        }
        return blurred;
    }
}
