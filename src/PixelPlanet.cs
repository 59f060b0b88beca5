using UnityEngine;

/// <summary>
/// Base for all planet styles: draws a red disc as a mask, lets the subclass recolour it, then
/// outlines, shades, adds rings and builds the sprite.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public abstract class PixelPlanet : MonoBehaviour 
{
    [HideInInspector]
    public bool GenerateAtRuntime;

    [HideInInspector]
    public bool asRandom;
    
    //The Raw Texture
    [HideInInspector]
    public Texture2D texture;
    private Sprite sprite;

    //Enables the planet to draw with rings.
    public bool withRingsystem;
    /// <summary>
    /// Stays 0 when rings are off, so the texture adds no ring margin.
    /// </summary>
    private int numOfRings;

    //To be implemented by the planets.
    public abstract void DrawPlanet();
    public abstract void RandomPlanet();

    //Planet radius
    [Range(10,30)]
    public int radius = 15;

    [HideInInspector]
    public bool withOutline = true; 
    [HideInInspector]
    public Color outlineColor = Color.black;

    [HideInInspector]
    public int shadeType = 1;

    //The amount of shade to be used
    [HideInInspector]
    public float shadeVal = .6f;

    //How wide the shading needs to be, the bigger the more intense.
    [HideInInspector]
    public float shadeWidth = 1.5f;   

    /// <summary>
    /// asRandom only matters when generating at runtime; RandomPlanet runs before drawing so its
    /// values take effect.
    /// </summary>
    void Start () 
    {
        if (GenerateAtRuntime) 
        {
            if (asRandom) 
            {
                RandomPlanet();
            }

            GeneratePlanet();
        }     
    }

    void SetupTexture() 
    {
        if (GetComponent<SpriteRenderer>().sprite != null) 
        {
            DestroyImmediate(GetComponent<SpriteRenderer>().sprite.texture);
            DestroyImmediate(GetComponent<SpriteRenderer>().sprite);
        }

        //How many rings should be drawn if demand
        if (withRingsystem) 
        {
            // Picks 2 to 4 rings, since the integer Range excludes 5.
            numOfRings = Random.Range(2,5);
        }
        else 
        {
            numOfRings = 0;
        }

        //Redefining Texture attributes - symmetric, with space for the size of the radius
        texture = PixelTool.SetupTexture(radius*2+1+numOfRings*7,radius*2+1+numOfRings*7);
    }

    void GenerateSprite() 
    {
        //Removing unessesary pixels, applying it and creating a sprite.
        texture = PixelTool.ClampTexture(texture);
        ScanForRedundantPixels();
        texture.Apply();
        GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(new Vector2(0,0), new Vector2(texture.width, texture.height)), new Vector2(.5f,.5f));
    }

    /// <summary>
    /// Checks the top and bottom five rows and clears drawn pixels that have no diagonal
    /// neighbours.
    /// </summary>
    void ScanForRedundantPixels() 
    {
        //Running a very crude way of removing planet side rings.
        for (int x = 0; x < texture.width; x++) 
        {
            for (int j = 0; j < 5; j++) 
            {
                if (texture.GetPixel(x,j).a != 0 && !PixelHasNeighbors(x,j)) 
                {
                    texture.SetPixel(x,j,new Color(1,1,1,0));
                }

                if (texture.GetPixel(x,texture.height-1-j).a != 0 && !PixelHasNeighbors(x,texture.height-1-j)) 
                {
                    texture.SetPixel(x,texture.height-1-j, new Color(1,1,1,0));
                }                    
            }                        
        }
    }

    //Checks if the pixel has valid diagonal neighbours
    bool PixelHasNeighbors(int x, int y) 
    {
        for (int i = -1; i <= 1; i++) 
        {
            for (int j = -1; j <= 1; j++) 
            {
                // Both offsets must be nonzero, so only the four diagonal cells count; orthogonal
                // neighbours are ignored.
                if (i != 0 && j!= 0 && j + x >= 0 && j+x < texture.width && i + y >= 0 && i + y < texture.height) 
                {
                    if (texture.GetPixel(x+j, i+y).a != 0) 
                    {
                            return true;
                    }
                }
            }                
        }

        return false;
    }

    //Generates the texture if not working from a sprite and refreshes said sprite.
    public void GeneratePlanet() 
    {
        SetupTexture();

        //draw the base circle.
        PixelTool.DrawFilledCircle(texture, Color.red, new Vector2(texture.width/2,texture.height/2),radius);        
        // The red disc exists only so DrawPlanet can find planet pixels by alpha; subclasses
        // overwrite every drawn pixel.
        DrawPlanet();

        if (withOutline) 
        {
            //Draws a outline based on the drawn planet.
            PixelTool.DrawCircle(texture,outlineColor, new Vector2(texture.width/2,texture.height/2),radius);            
        }

        //shading depends on the attribute
        if (shadeType == 1) 
        {
            // shadeType 1 and 2 pick a shading mode; any other value leaves the planet unshaded.
            SphericalShade(); 
        }

        if (shadeType == 2) 
        {
            DynamicShade();
        }


        //Draws ring if it is to have some.
        if (withRingsystem) 
        {
            // Rings are drawn after shading so the shading passes do not darken them.
            DrawRingSystem();
        }

        //clears the corner pixel.
        texture.SetPixel(0,0,new Color(1,1,1,0));
        //Generate the Sprite
        GenerateSprite();

        //Update size of collider per request
        if (GetComponent<CircleCollider2D>() != null) 
        {
            // Uses radius at 100 pixels per unit, so rings do not enlarge the collider.
            GetComponent<CircleCollider2D>().radius = radius / 100f;
        }
    }

    /// <summary>
    /// The shade amount grows with the square of the distance from the centre; at half the radius
    /// it is a quarter of shadeVal.
    /// </summary>
    void SphericalShade() 
    {
        for (int x = 0; x < texture.height; x++) 
        {
            for (int y = 0; y < texture.width; y++) 
            {
                if (texture.GetPixel(y,x).a != 0) 
                {                    
                    //Calculate the distance from a point to the planet middle
                    float dist = Vector2.Distance(new Vector2(y,x),new Vector2(texture.width/2,texture.height/2));
                    //the shade value times the distance to middle/radius, 
                    //with the fraction squared, creating a sphere effect.
                    texture.SetPixel(y,x, PixelTool.Shade(texture.GetPixel(y,x) ,shadeVal*(dist/radius)*(dist/radius)));

                }
            }
        }       
    }

    /// <summary>
    /// Marks the right part of each row with full shade, fades pixels left of it by 0.1 per pixel
    /// of distance, then spreads full shade one pixel outward.
    /// </summary>
    void DynamicShade() 
    {
        int centerX = texture.width/2;
        int centerY = texture.height/2;

        float[,] shadeTexture = new float[texture.height, texture.width];

        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                shadeTexture[i,j] = 0;             
            }
        }

        for (int i = -radius; i <= radius; i++) 
        {
            //Getting the half width of the circle on this row
            int root;
            // Half-width of the disc on row i; radius 10 at i=6 gives sqrt(64) = 8.
            root = (int)Mathf.Sqrt(radius*radius - i*i);

            //Where the shaded side of the row begins
            float shadeStart = root*(2.01f - shadeWidth);

            for (int j = -root; j <= root; j++) 
            {
                if (shadeStart <= root+j) 
                {
                    //Marking the shaded side of the row
                    shadeTexture[i+centerY,j+centerX] = shadeVal;
                }
            }
        }        

        //Running through the texture thats supposed to be shaded
        for (int x = 0; x < texture.height; x++) 
        {
            for (int y = 0; y < texture.width; y++) 
            {
                //if the pixel is drawn and it didn't have a shade set already
                if (texture.GetPixel(y,x).a != 0 && shadeTexture[x,y] == 0) 
                {
                    int j = 1;
                    //Checking pixels to the right for info about shading
                    while (true) 
                    {
                        //If there is no pixel to check to the right, end
                        if (y + j >= texture.width)
                        {
                            break;
                        }

                        
                        // Exact float comparison works because marked cells hold shadeVal assigned
                        // directly.
                        if (shadeTexture[x,y+j] == shadeVal) 
                        {
                            //If we find a shaded one there, fade by the distance
                            shadeTexture[x,y] = shadeVal - .1f*j;

                            //Check for negative values
                            if (shadeTexture[x,y] < 0) 
                            {
                                shadeTexture[x,y] = 0;
                            }      

                            break;
                        }
                        j++;
                    }
                }
            }
        }

        // One pass of cardinal spreading; cells set in this pass can spread again later in the
        // same pass to the right and down.
        for (int x = 0; x < texture.height; x++) 
        {
            for (int y = 0; y < texture.width; y++) 
            {
                //If the pixel has the full shade
                if (shadeTexture[x,y] == shadeVal) 
                {
                    //then shade the unshaded neighbours too
                    if (x - 1 >= 0 && shadeTexture[x-1,y] == 0) 
                    {
                        shadeTexture[x-1,y] = shadeVal;
                    }

                    if (x + 1 < texture.height && shadeTexture[x+1,y] == 0) 
                    {
                        shadeTexture[x+1,y] = shadeVal;
                    }

                    if (y - 1 >= 0 && shadeTexture[x,y-1] == 0) 
                    {
                        shadeTexture[x,y-1] = shadeVal;
                    }

                    if (y + 1 < texture.width && shadeTexture[x,y+1] == 0) 
                    {
                        shadeTexture[x,y+1] = shadeVal;
                    }
                }
            }
        }

        for (int i = 0; i < texture.height; i++) 
        {
            for (int j = 0; j < texture.width; j++) 
            {
                if (texture.GetPixel(j,i).a != 0) 
                {                    
                    texture.SetPixel(j,i, PixelTool.Shade(texture.GetPixel(j,i), shadeTexture[i,j]));

                }
            }
        } 
    }

    void DrawRingSystem() 
    {
        // Each ring grows the diameter by one and moves one pixel, so the rings stack next to each
        // other.
        int diameter = 0;
                
        int yLine, xS, xE;        
        yLine = texture.height/2 - 5;
        xS = texture.width;
        xE = texture.height/2 + 5;


        for (int i = 0; i < numOfRings; i++) 
        {
            //will draw rings on each other with slight modifications to the shade and position
            PixelTool.DrawRing(texture,PixelTool.Shade(Color.gray,Random.Range(-.25f,.25f)),diameter,yLine,xS,xE);
            diameter++;
            yLine++;
            xS--;
            xE--;
    
        }
    }
}
