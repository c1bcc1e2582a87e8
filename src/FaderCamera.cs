/*
 * Draws fadeTexture over the whole screen in a repeating cycle. FadeOut lowers its alpha from 1 to
 * 0.3, then FadeIn raises a separate alpha from 0 to 0.85. At that point it calls ChangePosition
 * on the ChangeCameraPositions component of the same object and restarts the fade-out. Only one
 * controller flag is set at a time, so OnGUI runs one phase.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FaderCamera : MonoBehaviour
{
 
    public Texture2D fadeTexture;
    public float fadeSpeed=0.2f;
    public int drawDepth=-1000;
    
    private bool fadeOutController = true;
    private bool fadeInController = false;
    private float alphaOut = 1;
    private float alphaIn = 0;
    private int fadeDir = -1;
 
    public virtual void OnGUI (){
     
        if (fadeOutController)
            FadeOut();
 
        if (fadeInController)
            FadeIn();
    }
 
    public virtual void Start (){
     
    }
 
    public virtual void FadeOut (){
        // fadeDir is -1, so this lowers alpha; at fadeSpeed 0.2 the drop from 1 to 0.3 takes 3.5
        // seconds of deltaTime.
        alphaOut += fadeDir * fadeSpeed * Time.deltaTime;  
        alphaOut = Mathf.Clamp01(alphaOut);   
        GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alphaOut);
        GUI.depth = drawDepth;
     
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
     
        if (alphaOut <= 0.3f)
        {
            fadeOutController = false;
            fadeInController = true;
            alphaIn = 0;
        }
    }
 
    public virtual void FadeIn (){         
        // Subtracting fadeDir makes this rise; at 0.2 per second, going from 0 to 0.85 takes 4.25
        // seconds.
        alphaIn -= fadeDir * fadeSpeed * Time.deltaTime;  
        alphaIn = Mathf.Clamp01(alphaIn);   
        GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alphaIn);
        GUI.depth = drawDepth;     
     
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
     
        if (alphaIn >= 0.85f)
        {
            StartCoroutine_Auto(GivePauseAndChangeCamera());
            fadeInController = false;
            fadeOutController = true;
            alphaOut = 1;
        }
    }
    public virtual IEnumerator  GivePauseAndChangeCamera (){
		ChangeCameraPositions cameraChange = GetComponent<ChangeCameraPositions>();
		cameraChange.ChangePosition();
		yield return new WaitForSeconds(1);
	}
	public virtual void  Main (){}
}
