using UnityEngine;

/// <summary>
/// SetupTexture and GenerateSprite read and replace the sprite on this renderer.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class Meteoroid : MonoBehaviour 
{
    //Generating on the runtime or on button press 
    public bool GenerateOnRuntime;

    [HideInInspector]
    public Texture2D texture;

    //Sizes of CA
    [Range(5,15)]
    public int height = 10;

    [Range(5,15)]
    public int width = 15;

    public Color mainColor = Color.gray;

    // Use this for initialization
    void Start () 
    {
        // When false, the meteoroid is only built by calling GenerateMeteoroid directly.
        if (GenerateOnRuntime) 
        {
            GenerateMeteoroid();        
        }
    }

    /// <summary>
    /// Destroys the previous sprite and its texture before allocating new ones, so repeated
    /// generation does not keep old textures alive.
    /// </summary>
    void SetupTexture() 
    {
        // The texture is destroyed before the sprite because it is reached through the sprite.
        if (GetComponent<SpriteRenderer>().sprite != null)
        {
            DestroyImmediate(GetComponent<SpriteRenderer>().sprite.texture);
            DestroyImmediate(GetComponent<SpriteRenderer>().sprite);
        }

        //Creating a texture five pixels larger to have space for the outline.
        texture = PixelTool.SetupTexture(height > width ? height + 5: width + 5, height > width ? height + 5 : width + 5);
    }

    /// <summary>
    /// Apply must follow all SetPixel calls, otherwise the pixel edits are not uploaded and the
    /// sprite shows stale data.
    /// </summary>
    void GenerateSprite() 
    {
        //Clamping and applying
        texture = PixelTool.ClampTexture(texture);
        texture.Apply();

        //Creating a spirte out of the texture
        GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(new Vector2(0,0), new Vector2(texture.width, texture.height)), new Vector2(.5f,.5f));
    }

    //Generating the Meteoroid from the editor and runtime
    public void GenerateMeteoroid() 
    {
        // Builds the texture first; every later step sizes itself from texture.width and
        // texture.height.
        SetupTexture();

        //Creating a random island using the CA
        bool[,] island = CA.CellularAutomata(height,width,false,85,2,true,4,2);
        //Placing in the middle of the texture
        island = CA.PlaceInWorld(new bool[texture.height,texture.width],island , texture.width/2 - width/2,texture.height/2 - height/2);
                
        //Drawing the base meteoroid with the island
        for (int y = 0; y < texture.height; y++) 
        {
            for (int x = 0; x < texture.width; x++) 
            {
                if (island[y,x]) 
                {
                    texture.SetPixel(x,y,mainColor);                      
                }
            }
        }

        // Shading runs before the outline so the black outline pixels are not shaded and not
        // counted as body pixels.
        DrawShadows();

        DrawOutline();

        GenerateSprite();

        // Colliders are sized from the clamped texture at 100 pixels per unit; a 20 pixel wide
        // texture gives radius 0.1.
        if (GetComponent<CircleCollider2D>() != null) 
        {
            //If the size of the texture is mostly on width then use width divided by 200, else use height divided by 200.
            GetComponent<CircleCollider2D>().radius = (texture.width > texture.height ? texture.width / 200f : texture.height / 200f);
        }

        if (GetComponent<BoxCollider2D>() != null) 
        {
            GetComponent<BoxCollider2D>().size = new Vector2(texture.width / 100f, texture.height /100f);
        }
    }

    /// <summary>
    /// Edge pixels (missing a cardinal neighbour) get value 2 and pixels next to them get 1; the
    /// shade is value/15, so 2 gives 0.133 and 1 gives 0.067.
    /// </summary>
    void DrawShadows() 
    {
        //Creating a texture to contain shade information about each pixel for further modification
        int[,] ShadowTexture = new int[texture.height,texture.width];

        //Clearing of pre-existing shadow values
        for (int i = 0; i < ShadowTexture.GetLength(0); i++) 
        {
            for (int j = 0; j < ShadowTexture.GetLength(1); j++) 
            {
                ShadowTexture[i,j] = 0;
            }
        }

        //Marking all drawn pixels that miss at least one visible neighbour
        for (int i = 0; i < ShadowTexture.GetLength(0); i++) 
        {
            for (int j = 0; j < ShadowTexture.GetLength(1); j++) 
            {
                if (texture.GetPixel(j,i).a != 0 && !(texture.GetPixel(j+1,i).a != 0 && texture.GetPixel(j-1,i).a != 0 && texture.GetPixel(j,i+1).a != 0 && texture.GetPixel(j,i-1).a != 0)) 
                {
                    ShadowTexture[i,j] = 2;
                }               
            }
        }

        //marking all pixels that have not been marked yet that are neighbours to the 2 marked
        for (int i = 0; i < ShadowTexture.GetLength(0); i++) 
        {
            for (int j = 0; j < ShadowTexture.GetLength(1); j++) 
            {
                // Only pixels still at 0 are raised to 1, so an edge pixel keeps its 2.
                if (ShadowTexture[i,j] == 2) 
                {
                    if (texture.GetPixel(j+1,i).a != 0 && ShadowTexture[i,j+1] == 0) 
                    {
                        ShadowTexture[i,j+1] = 1;
                    }

                    if (texture.GetPixel(j-1,i).a != 0 && ShadowTexture[i,j-1] == 0) 
                    {
                        ShadowTexture[i,j-1] = 1;
                    }

                    if (texture.GetPixel(j,i+1).a != 0 && ShadowTexture[i+1,j] == 0) 
                    {
                        ShadowTexture[i+1,j] = 1;
                    }

                    if (texture.GetPixel(j,i-1).a != 0 && ShadowTexture[i-1,j] == 0) 
                    {
                        ShadowTexture[i-1,j] = 1;
                    }
                }

            }
        }

        //Shading the textures proportional to their shadow count
        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {
                    // Interior pixels keep value 0 and so get a zero shade amount.
                    texture.SetPixel(j,i, PixelTool.Shade(texture.GetPixel(j,i),(ShadowTexture[i,j]/15f)));
                }
            }
        }
    }

    //Draws a black pixel behind every filled pixel that does not have a valid neighbour in the up/down/left/right fields.
    void DrawOutline() 
    {
        //Getting a copy of our texture
        Color32[] pixels = texture.GetPixels32();
        // Reads from a snapshot so newly drawn outline pixels are not treated as body pixels in
        // later iterations.
        Texture2D copy = new Texture2D(texture.width,texture.height);
        copy.SetPixels32(pixels);                    

        for (int y = 0; y < texture.height; y++) 
        {
            for (int x = 0; x < texture.width; x++) 
            {
                //if our pixel is drawn
                if (copy.GetPixel(x,y).a != 0) 
                {
                    //and it has a neighbour that is not
                    if (copy.GetPixel(x+1,y).a == 0) 
                    {
                        //then draw an outline on texture, if we used the copy the outline would overlap.
                        texture.SetPixel(x+1,y,Color.black);
                    }


                    if (copy.GetPixel(x-1,y).a == 0) 
                    {
                        texture.SetPixel(x-1,y,Color.black);
                    }


                    if (copy.GetPixel(x,y+1).a == 0) 
                    {
                        texture.SetPixel(x,y+1,Color.black);
                    }


                    if (copy.GetPixel(x,y-1).a == 0) 
                    {
                        texture.SetPixel(x,y-1,Color.black);
                    }
                }
            }
        }

        //freeing the copy
        DestroyImmediate(copy);
    }
}
