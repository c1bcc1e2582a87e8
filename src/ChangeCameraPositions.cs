/*
 * Moves this camera through a fixed sequence of preset poses and then hands over to the player
 * controls. Each ChangePosition call advances the shared Position counter and applies the matching
 * entries of cameraPositions and cameraRotations. Once the counter passes the last index, the
 * controls are shown and the story objects and FaderCamera are turned off. EnableControlsDirect
 * goes straight to that final state.
 */
using UnityEngine;


[System.Serializable]
public class ChangeCameraPositions : MonoBehaviour
{
    [HideInInspector]
    public int Position;
    int TotalPositions;
    public GameObject[] envoirnments;
    public Vector3[] cameraPositions;
    public Vector3[] cameraRotations;
    public GameObject Controls;



    public ChangeCameraPositions()
    {
        // TotalPositions is the last valid index, so each array needs at least three entries
        // (indices 0 to 2).
        TotalPositions = 2;
    }

	
	// Use this for initialization
	void Start () 
    {
	
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
            Application.Quit();
    }
	

    public void ChangePosition()
    {
        // Position starts at 0, so the first and second calls move the camera to poses 1 and 2.
        // The third call makes it 3, which is greater than 2, so the controls are enabled instead.
        Position++;

        if (Position > TotalPositions)
            EnableControls();

        if (Position <= TotalPositions)
        {
            ChangeCameraPosition(Position);
            ChangeCameraRotation(Position);
        }
    }


    public void ActivateEnvoirnments(int position)
    {
        // The loop includes TotalPositions, so only the matching index is switched on. A position
        // outside 0 to 2 switches every environment off.
        for (int i=0;i<=TotalPositions;i++)
        {
            if (i == position)
                envoirnments[i].SetActive(true);
            else
                envoirnments[i].SetActive(false);
        }
    }

    public void ChangeCameraPosition(int position)
    {

        this.gameObject.transform.position = cameraPositions[position];

    }

    public void ChangeCameraRotation(int position)
    {
        this.gameObject.transform.eulerAngles = cameraRotations[position];

    }


    public void EnableControls()
    {
        Controls.SetActive(true);
        GameObject.Find("SkipBtn").active=false;
        GameObject.Find("Story").active = false;
             GetComponent<FaderCamera>().enabled=false;
        HideLastStory();
        
    }


     public void EnableControlsDirect()
    {
        Controls.SetActive(true);
        GetComponent<FaderCamera>().enabled=false;
        HideLastStory();
        // Places the camera at the last pose, the same one the final ChangePosition step reaches.
        this.gameObject.transform.position = cameraPositions[TotalPositions];
        this.gameObject.transform.eulerAngles = cameraRotations[TotalPositions];

    }
    public void HideLastStory()
    {
    }
}
