using UnityEngine;

/// <summary>
/// Uses a cellular automaton grid the size of the texture as a two-colour patch mask.
/// </summary>
public class TwoColorPlanet : PixelPlanet 
{
    public Color colorOne = Color.green;
    public Color colorTwo = Color.blue;

    //Uses the Cellular Automata to create patches with two colors
    public override void DrawPlanet() 
    {
        //Generating islands/patches
        bool[,] island = CA.CellularAutomata(texture.height,texture.width,false,60,4,true,4,3);

        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {
                    //modulating between those colors to form the CA
                    if (island[i,j]) 
                    {
                        texture.SetPixel(j,i,colorOne);
                    }
                    else 
                    {
                        texture.SetPixel(j,i,colorTwo);
                    }
                }
            }
        }
    }

    public override void RandomPlanet() {
        colorOne = PixelTool.RandomColor();
        colorTwo = PixelTool.RandomColor();
    }

}
