/*
 * Story-scene buttons that either show the intro story or skip straight to the main menu buttons.
 * Start picks the view from the objSelect preference, and the static DisplayStory flag makes the
 * story show the first time the scene opens in a session. Music plays when the Music preference is
 * 0. Releasing the skip button hides the story and its camera fader and shows the menu button.
 */
using UnityEngine;

[System.Serializable]
public enum BtnN
{ 
 PlayBtn,
 SkipBtn,

}

[System.Serializable]
public  class SkipBtn :MonoBehaviour 
{
	public Texture2D OnNorml; 
	public Texture2D OnClick; 
 	public BtnN btnName =BtnN.SkipBtn; 
 	public GameObject skipBtnObj ; 
 	public GameObject Story ; 
 	public GameObject MainMenuBtn; 
	[System.NonSerialized]
	public static bool DisplayStory ;
	public GameObject music ; 
	/// <summary>
	/// A static field survives scene loads, so only the first Start after the game launches resets
	/// objSelect.
	/// </summary>
	static SkipBtn ()
	{ 
		DisplayStory = false; 
	}
	
	public void  Start ()
	{ 
		MusicPlay(); 
		if (!DisplayStory)
		{ 
			DisplayStory = true; 
			PlayerPrefs.SetInt("objSelect", 0);
		} 
		// Values other than 0 and 1 change neither object.
		if (PlayerPrefs.GetInt("objSelect") == 1)
	{ 
			skipBtnObj.SetActive(false); 
			Story.SetActive(false); 
			GameObject.Find("Camera").GetComponent<FaderCamera>().enabled = false; 
			MainMenuBtn.SetActive(true); 
		} 
		else if (PlayerPrefs.GetInt("objSelect") == 0)
	{ 
			MainMenuBtn.SetActive(false); 
			skipBtnObj.SetActive(true); 
			Story.SetActive(true); 
		} 
	} 
 	public void  MusicPlay ()
	{ 
		if (PlayerPrefs.GetInt("Music") == 0) {
			music.SetActive(true); 
		} else {
			music.SetActive(false); 
		} 
	}

	// Update is called once per frame
	public void  Update ()
	{ 
	}
 	
 	public void  OnMouseDown ()
	{ 
		guiTexture.texture = OnClick;

	} 
 	
 	public void  OnMouseUp ()
	{ 
		guiTexture.texture = OnNorml; 
		ActionContorl(); 
	}
 
	public void  ActionContorl ()
	{
		if (btnName == BtnN.PlayBtn)
			return;
		// The skip path matches what Start does when objSelect is 1.
		if (btnName == BtnN.SkipBtn)
	{ 
 			Story.SetActive(false); 
 			GameObject.Find("Camera").GetComponent<FaderCamera>().enabled = false; 
 			skipBtnObj.SetActive(false); 
			Debug.Log("skip"); 
			MainMenuBtn.SetActive(true); 
 
		} 
	 
	} 
	void Main(){}
}
