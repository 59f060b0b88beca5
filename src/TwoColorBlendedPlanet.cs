/*
 * Blends two colors across the disc, using a blurred, normalized diamond-square map as the weight
 * for each pixel.
 */
using UnityEngine;

public class TwoColorBlendedPlanet : PixelPlanet {
    public Color colorOne = Color.yellow;
    public Color colorTwo = Color.red;
    [Range(0f,2f)]
    public float blendBalance = 1f;

    public override void DrawPlanet() {
        //The noise being used
        float[,] noise = HeightMap.Normalize(HeightMap.MeanBlur(HeightMap.DiamondSquare(texture.height,.3f)));

        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                // The weight is the height times blendBalance, so at a balance of .5 a height of
                // .8 gives .4, and a balance above 1 can push weights past 1.
                if (texture.GetPixel(j,i).a != 0) 
                {                    
                    //Blending between those two colors, at the cost of the strength of the noise.
                    texture.SetPixel(j,i,PixelTool.Blend(colorOne,colorTwo,(noise[i,j]*blendBalance)));
                }
            }
        }
    }

    public override void RandomPlanet() {
        colorOne = PixelTool.RandomColor();
        colorTwo = PixelTool.RandomColor();
        blendBalance = Random.Range(0f,2f);
    }
}
