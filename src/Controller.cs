/*
 * Turns a GUITexture into a button whose job is picked by the btn_type string. Pressing it shows
 * the selected image, and releasing it restores the normal image and runs the action. "Fire" and
 * "Change" only set static flags that other scripts read. "Pause" slows time, swaps the gameplay
 * objects for the pause menu and mutes the sounds.
 */
using UnityEngine;

[System.Serializable]
public class Controller : MonoBehaviour
{
 public string btn_type ;
 public  GUITexture BtnGuiTexture;
 public Texture2D normalBtnImage;
 public Texture2D SelecterBtnImage;

 public GameObject ZoomGUIObj;
 public Texture2D ZoomBtnImage;

 public GameObject pauseMenu;
 public GameObject GamePlay;
 bool pauseController;
 public GameObject Wavemanager;
 public WeaponScript reloadWeapon;
 public GameObject PlayerObj;
 public GameObject contorlsObj;
 public GameObject PlayDataObj;

 [System.NonSerialized]
 public static bool soundOn;

 //This script detects the button tapped and calls a function 
 public void OnMouseEnter  (){
 }
 public void OnMouseExit  (){
 }
 public void OnMouseDown (){
 	BtnGuiTexture.texture = SelecterBtnImage ;
 }
 public void OnMouseUp (){
 	BtnGuiTexture.texture = normalBtnImage;
 	action_perform_on_btns();
 }

 public void action_perform_on_btns(){

 	// The matches are exact and case-sensitive, and any other btn_type does nothing.
 	if(btn_type == "Fire"){
 		WeaponScript.firePressed= true;
 	}
 	if(btn_type == "Change"){
 		WeaponManager.changePressed = true;
 		
 		ZoomGUIObj.guiTexture.texture = ZoomBtnImage;
 		GamePlayZoomController.zoomFlag=1;
 	}
 	if(btn_type == "Pause"){
 		GameObject.Find("Ads").SendMessage("AdmobInterShow",SendMessageOptions.DontRequireReceiver);
 		// Time runs at a thousandth of normal speed here rather than fully stopping.
 		Time.timeScale = 0.001f;
 		pauseMenu.SetActive(true);
 		PlayerObj.SetActive(false);
        contorlsObj.SetActive(false);
        PlayDataObj.SetActive(false);
 		Wavemanager.SetActive(false);
 		soundOn = true;
 		SoundPlay();

 	}
 }
 public void SoundPlay(){
	GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
	// soundOn false sets the volume of every object tagged "Sound" to 0.6, and true sets it to 0.
	// Each of these objects must have an AudioSource.
	if(!soundOn){
		for(int i=0; i<soundObjects.Length; i++){
			soundObjects[i].GetComponent<AudioSource>().volume= 0.6f;
		}
	}
	else{
		for(int j=0; j<soundObjects.Length; j++){
			soundObjects[j].GetComponent<AudioSource>().volume=0;
		}
	}
}
}
