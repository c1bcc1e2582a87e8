/*
 * On-screen touch buttons that fire or switch weapons by setting static flags while a finger rests
 * on the button's GUITexture. On Start it applies the stored Sound and Music preferences to tagged
 * sources, the two gun sounds and the music object. Pause and long-press fields exist, but nothing
 * here acts on them.
 */
using System;
using UnityEngine;

[System.Serializable]
public  class TouchButtons :MonoBehaviour 
{ 
	public string btn_type; 
	public Texture2D OnNorml; 
	public Texture2D OnClick; 
	public GameObject pauseMenu; 
	bool pauseController; 
	public GameObject sound;
	public GameObject music;
	public GameObject gun1sound;
	public GameObject gun2sound;

	public void  Start ()
	{ 

		SoundPlay();  // on Start
		MusicPlay();
	} 
	
	public void  SoundPlay ()
	{
	    GameObject[] soundObjs = GameObject.FindGameObjectsWithTag("Sound");
		// A Sound preference of 0 means on: tagged sources get 0.6, gun sounds 0.4.
		if (PlayerPrefs.GetInt("Sound") == 0) {
			for (int i = 0; i < soundObjs.Length; i++) {
				soundObjs[i].GetComponent<AudioSource>().volume = 0.6f;
			}
			// Both gun objects must carry an AudioSource in either branch.
			gun1sound.GetComponent<AudioSource>().volume = 0.4f;
			gun2sound.GetComponent<AudioSource>().volume = 0.4f;
		} else {
			for (int i = 0; i < soundObjs.Length; i++) {
				soundObjs[i].GetComponent<AudioSource>().volume = 0;

			}
			gun1sound.GetComponent<AudioSource>().volume = 0;
			gun2sound.GetComponent<AudioSource>().volume = 0;
		} 
	}
	
	public void MusicPlay ()
	{ 
		if (PlayerPrefs.GetInt("Music") == 0)
	{
 			music.SetActive(true);
		}
		else
	{ 
 			music.SetActive(false);
		} 
	} 
	
	public void  Update ()
	{ 
		if (Input.touches.Length <= 0)
	{
         return;
      }
       else
    { 
        // Each touch is tested on its own, so two fingers on the button can trigger the action
        // twice in one frame.
        for( int i = 0;i < Input.touchCount;i++)
      {
            if (guiTexture.HitTest(Input.GetTouch(i).position) )
           {
                	// Only a stationary touch triggers, and it does so on every frame the finger
                	// stays still; Began and Moved touches do nothing.
                	if (Input.GetTouch(i).phase == TouchPhase.Stationary)
               {
 
 					guiTexture.texture = OnClick;
                  	ActionContorlSinglePress();
   
                	}
               	 
                // Release restores the image without calling any action.
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
               {   
               		guiTexture.texture = OnNorml; 
               }
           }
      }
    }
}
	
	public void  ActionContorlOnLongPress ()
	{
	}
	
	public void  ActionContorlSinglePress ()
	{ 
	    // btn_type is compared exactly, so any other string does nothing.
	    if(btn_type == "Fire")
		{ 
			WeaponScript.firePressed = true;

		}
	    if(btn_type == "Change")
		{  
			WeaponManager.changePressed = true; 
		} 
	} 
	
	void Main(){}
}
