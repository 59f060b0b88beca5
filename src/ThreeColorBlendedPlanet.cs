/*
 * Colors the disc with three colors split around mid height. A blurred, normalized diamond-square
 * map is read per pixel. Values at or below .5 blend colorTwo toward colorOne, and values above it
 * blend colorTwo toward colorThree, so colorTwo sits in the middle.
 */
using UnityEngine;

public class ThreeColorBlendedPlanet : PixelPlanet {
    public Color colorOne = Color.white;
    public Color colorTwo = Color.red;
    public Color colorThree = Color.black;

    [Range(0f,2f)]
    public float blendStrength = 1f;

    public override void DrawPlanet() {
        float[,] terrain = HeightMap.Normalize(HeightMap.MeanBlur(HeightMap.DiamondSquare(texture.height,.3f)));
        
        //similar to the two Tone
        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {
                    //Lerping using the HeightMap for noise.
                    if (terrain[i,j] <= .5f) 
                    {
                        // The weight grows from 0 at .5 to .5 at 0, times blendStrength, so a
                        // height of .1 with a strength of 2 gives .8 toward colorOne.
                        texture.SetPixel(j,i, PixelTool.Blend(colorTwo,colorOne,(.5f-terrain[i,j])*blendStrength));
                    }
                    else 
                    {
                        texture.SetPixel(j,i,PixelTool.Blend(colorTwo,colorThree,(terrain[i,j] - .5f)*blendStrength));
                    }
                }
            }
        }
    }
      
    public override void RandomPlanet() {
        colorOne = PixelTool.RandomColor();
        colorTwo = PixelTool.RandomColor();
        colorThree = PixelTool.RandomColor();
        blendStrength = Random.Range(0f,2f);
    }
}
