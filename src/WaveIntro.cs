/*
 * Hides the enemies under this object at Start; Proceed then hides every other direct child, tells
 * this object and its parents to keep only playing objects, and shows the enemies.
 */
using UnityEngine;

[System.Serializable]
public  class WaveIntro :MonoBehaviour 
{


	public void  Start ()
	{ 
		setEnemies(false);
	} 
	
	public void  setEnemies (bool val)
	{ 
		// Iterating the transform visits only direct children, so enemies nested deeper are not
		// touched.
		foreach ( Transform f in transform  )
		{ 
			if (f.gameObject.tag == "Enemy")
				f.gameObject.SetActive(val);
		} 
	} 
	
	public void  setAllOtherFalse ()
	{ 
		foreach ( Transform f in transform  )
		{ 
			if (f.gameObject.tag != "Enemy")
				f.gameObject.SetActive(false); 
		} 
	} 
	
	public void  Proceed ()
	{ 
		setAllOtherFalse(); 
		// The message goes out before the enemies are reactivated.
		transform.SendMessageUpwards("SetOnlyPlayingObjects", true, SendMessageOptions.DontRequireReceiver); 
		setEnemies(true); 
	} 
	 
	 

public void Update()
	{ 
	}

    void Main() { }

}
