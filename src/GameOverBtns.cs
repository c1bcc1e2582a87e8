/*
 * Swaps the button texture on press and release, and on release acts by btnName. It restores
 * normal time scale and reloads the game scene, or sets objSelect to 1 and loads the story scene,
 * or quits.
 */
using UnityEngine;
[System.Serializable]
public class GameOverBtns  : MonoBehaviour
{
	public Texture2D norml;
	public Texture2D click;
	public BtnName btnName=BtnName.ReplayBtn;
	public GameObject gameObj;
	public GameObject curGameObj;
	public virtual void  Start (){	
	}
    public virtual void OnMouseDown (){ 
			guiTexture.texture=click;
	}
    public virtual void OnMouseUp (){
		guiTexture.texture=norml;
		ActionContorl();
	}
	public virtual void  ActionContorl (){
		if(btnName==BtnName.ReplayBtn)
		{
			Time.timeScale=1;
			Application.LoadLevel("HelicopterShooting");
		}
		else if(btnName==BtnName.MenuBtn)
		{
			Time.timeScale=1;
			PlayerPrefs.SetInt("objSelect",1);
			Application.LoadLevel("Storyscene");
		}
		else if(btnName==BtnName.ExitBtn)
		{
            Debug.Log("OffBtn");			
			Application.Quit();
		}	
	}
	public virtual void  Main (){}
}
