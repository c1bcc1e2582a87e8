/*
 * Runs the waves: wave 1 starts first, and each frame the tagged enemies are counted. When none is
 * left, the helicopter resumes its path and, after half a second, the player, controls and player
 * data are reactivated and the next wave object is enabled. WaveNum and isWaveComplete are static,
 * so other scripts read them directly. Health is restored when waves 2 and 3 start.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class WaveManager :MonoBehaviour 
{
	public GameObject[] gos; 
	[System.NonSerialized]
	public static int WaveNum ;
	public GameObject[] Waves; 
	public string[] WaveEndMessages; 
	public int[] NumEenemyWave; 
	public int NumEnemyInWave; 
	public float TimeBeforeStartWave = 7; 
    
	public GameObject player ; 
 	public GameObject WaveEndMenu ; 
 	public GameObject WaveEndCamera ; 
 	public GameObject controls ; 
 	
 	public GameObject PlayerData ; 
 	PlayerHealth phealth = new PlayerHealth() ; 
 	 
	private bool spawnenable ; 

 	[System.NonSerialized]
	public static bool isWaveComplete ;  
	public bool nextwave; 
	
 	public void  Start ()
	{ 
 		spawnenable = true; 
		// Counting starts at 1, so Waves[0] is never enabled here.
		WaveNum = 1;
		Waves[WaveNum].SetActive(true);
		phealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
	} 

 		 
		
	public void  Update ()
	{ 
		if (spawnenable)
		{
			
			if (WaveNum < NumEenemyWave.Length)
				NumEnemyInWave = NumEenemyWave[WaveNum];
			
			// This finds only active objects tagged Enemy, so disabled enemies count as gone.
			gos = GameObject.FindGameObjectsWithTag("Enemy");
			
			if (gos.Length <= 0)
			{
                nextwave = true;
				StartCoroutine(AllEnemiesDied());
                GameObject.FindGameObjectWithTag("Helicopter").SendMessage("ResumeHoMovePath", true, SendMessageOptions.DontRequireReceiver);
 			} 
		} 
	} 
	
	public IEnumerator AllEnemiesDied ()
	{
		// This line runs before the first yield, so Update stops checking in the same frame and
		// the end of the wave is handled once.
		spawnenable = false; 
		
		yield return new WaitForSeconds(0.5f);
		
		ActionToPerformAfterWaveOver(true); 
	} 
	
	public void  ActionToPerformAfterWaveOver (bool waveStatus)
	{ 
		// True after a clear, and false when PlayerHealth.PlayerDie calls this.
		isWaveComplete = waveStatus; 
	 
		SetObjects(true); 
	} 
	
	public void  SetObjects (bool val)
	{ 
		player.SetActive(val); 
		controls.SetActive(val); 
		PlayerData.SetActive(val); 
		
		// Only an enemy clear sets nextwave; PlayerDie's false status just re-enables the objects.
		// After the last wave no next one is shown.
		if (nextwave)
		{
				Waves[WaveNum].SetActive(false); 
				if (WaveNum + 1 < Waves.Length)
					NextWave();
		}
	} 
	
	public void  NextWave ()
	{
		// Callers must make sure WaveNum+1 is a valid index in Waves; SetObjects and
		// WaveEndController both check this before calling.
		WaveNum++; 
		if (WaveNum < NumEenemyWave.Length)
			NumEnemyInWave = NumEenemyWave[WaveNum];
		Waves[WaveNum].SetActive(true);
		if (WaveNum == 2 || WaveNum == 3)
			phealth.Medicine();
	
		// Turning checks back on lets Update detect the end of the new wave.
		spawnenable = true; 
        nextwave = false;
	} 

	void Main(){}

}
