using UnityEngine;


[System.Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
    public Texture blip;
    public Texture blipChasing;
    public Texture radarBG;

    public Transform centerObject;

    public float mapScale = 0.3f;
    public int mapSizePercent = 15;

    public bool checkAIscript = true;

    public string enemyTag = "Enemy";



    public enum radarLocationValues {custom,topLeft,topCenter,topRight,middleLeft,middleCenter,middleRight,bottomLeft,bottomCenter,bottomRight};
    public radarLocationValues radarLocation = radarLocationValues.bottomLeft;

    float mapWidth;
    float mapHeight;
    Vector2 mapCenter;
    public Vector2 mapCenterCustom;



	 public void Start () 
     {
        setMapLocation();
    }
	

	
	public void OnGUI () 
    {
        float mapX = centerObject.transform.position.x * mapScale;
        float mapY = centerObject.transform.position.z * mapScale;


        // The background is drawn first so the blips sit on top of it.
        GUI.DrawTexture(new Rect(mapCenter.x-(mapWidth/2),mapCenter.y-(mapHeight/2),mapWidth,mapHeight),radarBG);
        DrawBlipsForEnemies();
    }

    public void DrawBlipsForEnemies()
    {
        // draws all the blips of enemies in the vicinity towards the minimap 


          //getting all the enemies in the map 
        GameObject  [] enemyList = GameObject.FindGameObjectsWithTag(enemyTag);

 
        Texture textureToUse;
        Enemy script;

        foreach (GameObject go in enemyList)
        {
            textureToUse = blip;
            if (checkAIscript)
            {
                //getting the script attached to the enemy to access its variables
                script = go.GetComponent<Enemy>();
                // With checkAIscript on, every tagged object must carry an Enemy component.
                // Enemies allowed to shoot get the chasing blip.
                if(script.isShootingAvailable)
                    textureToUse = blipChasing;
            }
           
            drawBlip(go, textureToUse);
        }
    }

    public void drawBlip(GameObject go,Texture aTexture)
    {
        // draws a blip for a given texture and game object as shown in the minimap
        // used inside the minimap drawing functions 

        Vector3 centerpos = centerObject.position; // this is the centre of the map mostly the player  or the local turret in case of a multileveled game

        Vector3 miniMapPos = go.transform.position;
        float intendedMarginInMap = Vector3.Distance(centerpos, miniMapPos);
        float x = centerpos.x - miniMapPos.x;
        float z = centerpos.z - miniMapPos.z;
        // Bearing in degrees from the center object to the enemy, minus the center object's yaw so
        // the radar turns with it.
        float statingDegree = Mathf.Atan2(x, z) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;
		float mx = intendedMarginInMap * Mathf.Cos(statingDegree * Mathf.Deg2Rad);
        float mz = intendedMarginInMap * Mathf.Sin(statingDegree * Mathf.Deg2Rad);

        // Converts the world offset to pixels using the same factor as the range test below.
        mx *= mapScale;
        mz *= mapScale;

        // Range is half the map width turned back into world units. With a 1000 px screen, 15
        // percent and scale 0.3, that is 75 / 0.3 = 250 units, and anything farther gets no blip.
        if (!(intendedMarginInMap > mapWidth * 0.5f / mapScale)) // only draw the blip if the player is in the radar range else hide it
            GUI.DrawTexture(new Rect(mapCenter.x + mx, mapCenter.y + mz, 15, 15), aTexture);

    }

    public  void setMapLocation()
    {
         // Computed only once, from Start, in pixels. Height equals width so the radar stays
         // square; 1280 px at 15 percent gives 192 x 192.
         mapWidth = Screen.width * mapSizePercent / 100f;
         mapHeight = mapWidth;

        // GUI coordinates run top-down, so bottom positions subtract half the map height from
        // Screen.height.
        if (radarLocation == radarLocationValues.topLeft) //set the central map location according to the selected radar location from inspector 
            mapCenter = new Vector2(mapWidth / 2, mapHeight / 2);

        else if (radarLocation == radarLocationValues.topCenter)
            mapCenter = new Vector2(Screen.width / 2, mapHeight / 2);

        else if (radarLocation == radarLocationValues.topRight)
            mapCenter = new Vector2(Screen.width - mapWidth / 2, mapHeight / 2);

        else if (radarLocation == radarLocationValues.middleLeft)
            mapCenter = new Vector2(mapWidth / 2, Screen.height / 2);

        else if (radarLocation == radarLocationValues.middleCenter)
            mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);

        else if (radarLocation == radarLocationValues.middleRight)
            mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height / 2);

        else if (radarLocation == radarLocationValues.bottomLeft)
            mapCenter = new Vector2(mapWidth / 2, Screen.height - mapHeight / 2);

        else if (radarLocation == radarLocationValues.bottomCenter)
            mapCenter = new Vector2(Screen.width / 2, Screen.height - mapHeight / 2);

        else if (radarLocation == radarLocationValues.bottomRight)
            mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height - mapHeight / 2);

        else if (radarLocation == radarLocationValues.custom)
            mapCenter = mapCenterCustom;

    }
}
