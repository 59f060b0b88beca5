/*
 * Fills the disc with a two-color gradient driven by noise. Each drawn pixel samples
 * Noise.Generate at its coordinates divided by smoothness, the samples are normalized, and each
 * pixel then blends colorOne toward colorTwo by its value.
 */
using UnityEngine;

public class SmoothBlendPlanet : PixelPlanet {
    public Color colorOne = Color.yellow;
    public Color colorTwo = Color.red;

    [Range(0f,20f)]
    public float smoothness = 5;

    public override void DrawPlanet() {
        byte[] randomness = new byte[512];
        // Seeding from a Unity integer range in [0, 2048) limits the permutation to 2048 possible
        // tables.
        System.Random random = new System.Random(Random.Range(0,2048));
        random.NextBytes(randomness);

        Noise.perm = randomness;

        // Cells outside the disc stay 0 and still take part in the normalization below.
        float[,] heightMap = new float[texture.width, texture.height];
        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {
                    // Dividing by smoothness stretches the pattern: at 10, neighbouring pixels
                    // sample points 0.1 apart.
                    float noise = Noise.Generate(j/smoothness,i/smoothness);
                    heightMap[i,j] = noise;

                }
            }
        }

        heightMap = HeightMap.Normalize(heightMap);

        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {
                    texture.SetPixel(j,i,PixelTool.Blend(colorOne,colorTwo, heightMap[i,j]));
                }
            }
        }
    }

    public override void RandomPlanet() {
        colorOne = PixelTool.RandomColor();
        colorTwo = PixelTool.RandomColor();
        smoothness = Random.Range(0f,20f);
    }
}
