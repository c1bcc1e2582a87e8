/*
 * Pause-menu buttons drawn as GUITextures: pressing shows the click image, and releasing restores
 * the normal image and runs the button's action. Retry reloads the game scene and Menu loads the
 * story scene, both after restoring normal time scale. Resume hides the pause menu, reactivates
 * the wave manager, player, controls and player data, and raises volume on every Sound-tagged
 * source.
 */
using UnityEngine;
[System.Serializable]
public enum names
{
    RetryBtn,
    MenuBtn,
    ResumeBtn,
}
[System.Serializable]
public  class PauseMenuBtn :MonoBehaviour 
{
    public Texture2D norml;
    public Texture2D click;
    public names btnName =names.RetryBtn;
    public GameObject gameObj;
    public GameObject curGameObj;
    public GameObject Wavemanager;
    public GameObject PlayerObj;
    public GameObject contorlsObj;
    public GameObject PlayDataObj;

    public bool soundOn = false;
    // Use this for initialization
    void  Start ()
    {
		
    }

    public void  OnMouseDown ()
    {
        guiTexture.texture = click;
           

    }
    public void  OnMouseUp ()
    {
        // The action runs on release, after the normal texture is back.
        guiTexture.texture = norml;
        ActionContorl();


    }
    public void  ActionContorl ()
    {
        if (btnName == names.RetryBtn)
        {
            Time.timeScale = 1;
            Application.LoadLevel("HelicopterShooting");
          
        }

        if (btnName == names.MenuBtn)
        {
            Time.timeScale = 1;
            // Setting objSelect to 1 makes SkipBtn.Start hide the story and show the main menu
            // buttons in the loaded scene.
            PlayerPrefs.SetInt("objSelect", 1);
            Application.LoadLevel("Storyscene");
             
        }

        if (btnName == names.ResumeBtn)
        {

             Time.timeScale = 1;

             // The menu is hidden before the gameplay objects are turned back on.
             curGameObj.SetActive(false);

             Wavemanager.SetActive(true);
            PlayerObj.SetActive(true);
            contorlsObj.SetActive(true);
            PlayDataObj.SetActive(true);
            // Here false means sound on, so SoundPlay sets each Sound-tagged source to 0.6
            // whatever the stored Sound preference is.
            soundOn = false;
            SoundPlay();
        }


    }
    public void SoundPlay()
    {
        GameObject[] soundObjs = GameObject.FindGameObjectsWithTag("Sound");

        if (soundOn == false)
        {

            for (int i = 0; i < soundObjs.Length; i++)
            {

                soundObjs[i].GetComponent<AudioSource>().volume = 0.6f;

            }
        }
        else
        {

            for (int i = 0; i < soundObjs.Length; i++)
            {

                soundObjs[i].GetComponent<AudioSource>().volume = 0f;
            }

        }
    }

    void Main(){}
}
