/*
 * Colors the disc in horizontal bands by shading mainColor with a random offset per row. That
 * offset is redrawn for a row with a chance of amountOfRings in ten, so a higher amountOfRings
 * gives more and thinner bands.
 */
using UnityEngine;

public class RingPlanet : PixelPlanet {
    public Color mainColor = Color.blue;
    [Range(0f,1f)]
    public float shadeDiffernce = 1f;
    [Range(0,10)]
    public int amountOfRings = 3;
    private float shade;

    public override void DrawPlanet() {
        // Picked before the loop so the first rows have a shade even when no redraw happens.
        shade = Random.Range(-shadeDiffernce,shadeDiffernce);
        for (int i = 0; i < texture.height; i++) 
        {
            if (Random.Range(1,11) <= amountOfRings) 
            {
                shade = Random.Range(-shadeDiffernce,shadeDiffernce);
            }
            
            for (int j= 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {                    
                    texture.SetPixel(j,i, PixelTool.Shade(mainColor,shade));
                }
            }
        }

        
    }

    public override void RandomPlanet() {
        mainColor = PixelTool.RandomColor();
        shadeDiffernce = Random.Range(0f,1f);

    }
}
