/*
 * Paints the disc in a flat base color and then stamps small patches of craterColor onto it.
 * GeneratePlanet in the base class draws the disc first, so DrawPlanet only recolors pixels with
 * nonzero alpha. When asRandom is set, RandomPlanet fills these fields before that happens.
 */
using UnityEngine;

public class CraterPlanet : PixelPlanet {
    public Color mainColor = Color.gray;
    public Color craterColor = new Color(.7f,.7f,.7f);
    [Range(0,1)]
    public float craterAmount = .5f;

    /// <summary>
    /// This is the percent chance per drawn pixel at craterAmount 1, so a craterAmount of .5 gives
    /// 10 percent.
    /// </summary>
    private float maxProb = 20;


    public override void DrawPlanet() {
        //Drawing the base
        for (int x = 0; x < texture.height; x++) 
        {
            for (int y = 0; y < texture.width; y++) 
            {                
                if (texture.GetPixel(y,x).a != 0) 
                {
                    texture.SetPixel(y,x,mainColor);
                }
            }
        }

        // Crater pixels keep their alpha, so pixels reached later in this scan can seed further
        // craters over earlier ones.
        for (int x = 0; x < texture.height; x++) 
        {
            for (int y = 0; y < texture.width; y++) 
            {
                //Drawing more craters the higher the crater amount, to a max at 1
                if (texture.GetPixel(y,x).a != 0 && Random.Range(0f,100f) < maxProb*craterAmount) 
                {
                    //generating a little island
                    bool[,] crater = CA.CellularAutomata(5,5,false,90,2,true,4,2);
                    //setting it on the texture positon
                    crater = CA.PlaceInWorld(new bool[texture.height,texture.width],crater,y,x);

                   
                    //and inserting it into the texture
                    for (int i = 0; i < texture.height; i++) 
                    {
                        for (int j = 0; j < texture.width; j++) 
                        {
                            // Each crater rescans the whole texture, but only drawn pixels get
                            // recolored, so a patch never spills outside the disc.
                            if (texture.GetPixel(j,i).a != 0 && crater[i,j]) 
                            {
                                texture.SetPixel(j,i,craterColor);
                            }
                        }
                    }
                }   
            }
        }
    }

    public override void RandomPlanet() {
        mainColor = PixelTool.RandomColor();
        craterColor = PixelTool.RandomColor();
        craterAmount = Random.Range(0f,1f);
    }
}
