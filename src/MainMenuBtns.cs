/*
 * Main-menu button that shows its click texture on press and restores the normal one on release or
 * mouse exit. On release it acts by btnName: it loads the game scene, opens a store page, or
 * deactivates MusicObj. Start asks an object named Ads to show an ad.
 */
using UnityEngine;
[System.Serializable]
public class MainMenuBtns  : MonoBehaviour
{
	public Texture2D OnNorml;
	public Texture2D OnClick;
	public BtnNames btnName=BtnNames.PlayBtn;
	public GameObject MusicObj;
    public GameObject MainMenuBtn;
	public virtual void  Start (){
        Debug.Log("show ads");		
        GameObject.Find("Ads").SendMessage("ShowHeyZap", SendMessageOptions.DontRequireReceiver);
    }
	public virtual void  OnMouseExit (){ 
			guiTexture.texture=OnNorml;

	}
    public virtual void OnMouseDown (){ 
			guiTexture.texture=OnClick;

	}
    public virtual void OnMouseUp (){

		guiTexture.texture=OnNorml;

		ActionContorl();

	}
	public virtual void  ActionContorl (){
		if(btnName==BtnNames.PlayBtn)
		{
            // Hides the banner before loading the scene; a missing receiver is skipped, but Find
            // needs an object named Ads to exist.
            GameObject.Find("Ads").SendMessage("HideAdmobBanner", SendMessageOptions.DontRequireReceiver);
			Application.LoadLevel("HelicopterShooting");
		} 
		else if(btnName==BtnNames.RateBtn)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunshipsniper");
		}
		else if(btnName==BtnNames.MusicBtn)
		{ MusicObj.SetActive(false);

		}
        else if(btnName==BtnNames.MoreBtn)
		{ 
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}
	public virtual void  Main (){}
}
