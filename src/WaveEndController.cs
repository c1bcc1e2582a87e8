/*
 * Buttons on the end-of-wave screen. Next advances the wave manager and resumes the helicopter,
 * but only while another wave exists; Restart reloads the game scene and Home loads the main menu
 * scene. WaveNum is copied from WaveManager's static counter every frame, so the Next check uses
 * the current wave.
 */
using System;
using UnityEngine;
using System.Collections;
 
[System.Serializable]
public  class WaveEndController :MonoBehaviour 
{
	public string btn_type; 
 	public GUITexture BtnGuiTexture ; 
 	public Texture2D normalBtnImage ; 
 	public Texture2D SelecterBtnImage ; 
	public GameObject bg; 
	public GameObject btn_home; 
 	public GameObject btn_next; 
 	public GameObject btn_restart; 
 	public GameObject WaveManagerObj; 
 
 	int WaveNum; 
 	int TotalWaves; 
	
	public void  Start ()
	{ 
		WaveNum = WaveManager.WaveNum; 
		// TotalWaves is the highest wave index: four entries give 3.
		TotalWaves = WaveManagerObj.GetComponent<WaveManager>().Waves.Length - 1; 
	}

	 
	public void  Update ()
	{ 
		WaveNum = WaveManager.WaveNum; 
	} 
	
	/// <summary>
	/// This hides the restart and home buttons, then waits one second with nothing after it.
	/// </summary>
	public IEnumerator HideObjectsIfWaveZero ()
	{ 
		btn_restart.SetActive(false); 
		btn_home.SetActive(false); 
		yield return new WaitForSeconds(1);
	} 
	
	public void  OnCompleteAction ()
	{ 
		 
	} 
	
	public void  ShowEndText ()
	{ 
		 
	} 
	
	public void  OnMouseDown ()
	{ 
		BtnGuiTexture.texture = SelecterBtnImage; 
	} 
 	
	public void  OnMouseUp ()
	{ 
 		action_perform_on_btns(); 
 		BtnGuiTexture.texture = normalBtnImage; 
	} 
	
	public void  action_perform_on_btns ()
	{
		// With TotalWaves 3, Next works from wave 2 (2+1 <= 3) but not from wave 3.
		if (btn_type == "NextBtn" && FindObjectOfType<WaveManager>()  && WaveNum + 1 <= TotalWaves)
	{ 
			FindObjectOfType<WaveManager>().NextWave(); 
            GameObject.FindGameObjectWithTag("Helicopter").SendMessage("Resume", true, SendMessageOptions.DontRequireReceiver);
            
		} 
		if (btn_type == "RestartBtn")
		Application.LoadLevel("HelicopterShooting"); 
		if (btn_type == "HomeBtn")
		Application.LoadLevel("Main Menu HelicopterShooting"); 
	} 
	
	public void  UnlockNextMap ()
	{
		 
	} 
	
	void Main(){}
}
