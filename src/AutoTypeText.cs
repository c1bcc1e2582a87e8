using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoTypeText : MonoBehaviour
{
	/// <summary>
	/// Pauses for the specified time between letters
	/// </summary>
	public float letterPause;
	
	/// <summary>
	/// Plays the specified sound when a new letter is drawn
	/// </summary>	
	public AudioClip sound;
	
	private string word;
	
	public AutoTypeText(){
		letterPause = 0.2f;
	}
	
	// Use this for initialization
	public void Start () 
	{
		//Store the text as word and then clear the text of the gui component
		word = guiText.text;
		// The text is cleared before the coroutine starts so it grows one letter per letterPause.
		// Ten letters at 0.2 s take 2 s.
		guiText.text = string.Empty;
		
		//Start displaying the letters
		StartCoroutine(TypeText());
	}
	
	// Take one letter after another from the
	// string word and then add it to the textfield
	public IEnumerator TypeText () 
	{
		foreach (char letter in word.ToCharArray()) 
		{
			guiText.text += letter;
			// GetInt returns 0 when "Music" was never saved, so the sound plays by default if a
			// clip is assigned.
			if (PlayerPrefs.GetInt("Music") == 0 && sound) 
				audio.PlayOneShot(sound);
			yield return new WaitForSeconds (letterPause);
		}
	}
}
