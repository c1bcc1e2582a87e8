/*
 * A two-state toggle button: zoomFlag is shared by every instance and reset to 1 on each Awake. It
 * picks the on or off textures, and every release flips it.
 */
using UnityEngine;
[System.Serializable]
public class GamePlayZoomController  : MonoBehaviour
{  
	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D  onNorml;
	public Texture2D  onClick;
	public Texture2D  offNorml;
	public Texture2D  offClick;
	public static int zoomFlag=1;
	public virtual void  Awake (){
		zoomFlag=1;
		if(zoomFlag==1)
		guiTexture.texture=onNorml;
		else
		guiTexture.texture=offNorml;
	}
	public virtual void  OnMouseDown (){
		if(zoomFlag==1)
		guiTexture.texture=onClick;
		else
		guiTexture.texture=offClick;
	}
	public virtual void  OnMouseUp (){
		if(zoomFlag==0){
			guiTexture.texture=onNorml;
			zoomFlag=1;
		}else{
			guiTexture.texture=offNorml;
			zoomFlag=0;	
		}
		action_perform_on_btns();
	}
	public virtual void  action_perform_on_btns (){
		if(btn_type=="Zoom"){
			// Only a button whose btn_type is Zoom flips the weapon's shared aim flag, once per
			// release.
			WeaponScript.aimPressed=!WeaponScript.aimPressed;
		}
	}
	public virtual void  Main (){}
}
