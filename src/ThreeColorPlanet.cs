/*
 * Paints the disc in three flat color bands chosen by height from a blurred, normalized
 * diamond-square map: colorOne below .33, colorTwo between .33 and .66, and colorThree above .66.
 */
using UnityEngine;

public class ThreeColorPlanet : PixelPlanet {
    public Color colorOne = Color.blue; //Water
    public Color colorTwo = Color.green; //Land
    public Color colorThree = Color.white; //Ice

    public override void DrawPlanet() {
        //getting a noise
        float[,] terrain = HeightMap.Normalize(HeightMap.MeanBlur(HeightMap.DiamondSquare(texture.height,.3f)));

        // The map is built from texture.height alone and indexed as terrain[i,j], which covers
        // every column because the base class makes the texture square.
        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                // Only pixels of the disc drawn by the base class are recolored, and transparent
                // ones stay untouched.
                if (texture.GetPixel(j,i).a != 0) 
                {

                    //Simply defines ranges and colors according to noise values

                    if (terrain[i,j] < .33f) 
                    {
                        texture.SetPixel(j,i,colorOne);
                    }

                    if (terrain[i,j] > .33f && terrain[i,j] < .66f) 
                    {
                        texture.SetPixel(j,i,colorTwo);
                    }

                    if (terrain[i,j] > .66f) 
                    {
                        texture.SetPixel(j,i,colorThree);
                    }
                }
            }
        }
    }

    public override void RandomPlanet() {
        colorOne = PixelTool.RandomColor();
        colorTwo = PixelTool.RandomColor();
        colorThree = PixelTool.RandomColor();
    }
}
