using UnityEngine;

/// <summary>
/// Shades one colour by a diamond-square height map.
/// </summary>
public class OneColorPlanet : PixelPlanet {
    public bool blur;
    public Color mainColor = Color.cyan;

    [Range(0f,1f)]
    public float shadeDifference = .6f;

    //Uses the diamond square noise to add depth to the planet
    public override void DrawPlanet() {
        // Normalized noise times shadeDifference keeps the shade amount between 0 and
        // shadeDifference.
        float[,] noise = HeightMap.Normalize(HeightMap.DiamondSquare(texture.height,.3f));
        //Blurring makes it all smooth
        if (blur) 
        {
            noise = HeightMap.MeanBlur(noise);
        }

        //Shade the planet on the noise times a balance.
        for (int i = 0; i < texture.height; i++) 
        {
            for (int j= 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {                    
                    texture.SetPixel(j,i, PixelTool.Shade(mainColor,noise[i,j]*shadeDifference));
                }
            }
        }
    }

    public override void RandomPlanet() {
        // Even chance of true or false, since the integer Range excludes its upper bound of 2.
        blur = Random.Range(0,2) < 1 ? false : true;
        mainColor = PixelTool.RandomColor();
        shadeDifference = Random.Range(0f,1f);
    }
}
