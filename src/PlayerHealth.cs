/*
 * Tracks player health from 100 down, shows it on a health bar chosen from an array of textures,
 * and flashes blood effects on each hit. When health reaches zero it ends play, shows the
 * game-over object and an ad. Medicine restores full health, and PlayerDie tells the wave manager
 * the wave ended without a clear.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerHealth : MonoBehaviour  {


	float health = 100;
	public  GameObject healthBar;
	public  Texture[] healthBarList;
	public  GameObject bloodSplash;

	public bool showBloodSplash = false;
	public GameObject bloodScreen;
	public bool showBloodScreen = false;
	public GameObject GameOverObj;

	public GameObject MainPlayObj;
	public GameObject WaveManagerObj;
	
	void Start ()
	{
		// healthBarList needs at least 11 entries, because full health maps to index 10.
		healthBar.guiTexture.texture = healthBarList[10];
	}

	void Update()
	{
		if(health > 0)
		{
			ChangeHealthbarImage();
		}
		else if(health <= 0)
		{
			healthBar.guiTexture.texture = healthBarList[0];
		}
			
	}

	 public void ChangeHealthbarImage()
	{
		string intToStrHealth = health.ToString();
		// Dropping the last digit gives the tens: 100 becomes "10" for index 10, 55 becomes "5",
		// and 7 becomes "", which leaves the bar unchanged.
		intToStrHealth  = intToStrHealth.Remove(intToStrHealth.Length-1);

		if(intToStrHealth.Length > 0)
		{
            healthBar.guiTexture.texture = healthBarList[int.Parse(intToStrHealth)];
		}
	}

	public void Damage(int damageAmount)
	{
		health -= damageAmount;
		StartCoroutine(BloodSplash());
		// This block runs again on every hit taken while health is at or below zero.
		if (health <= 0)
		{
            MainPlayObj.SetActive(false);
			WaveManagerObj.SetActive(false);
			GameOverObj.SetActive(true);
            UnityAdsHelper.ShowAd();
		}
	}

	public void Medicine()
	{
		health = 100;
	}
	/// <summary>
	/// The splash shows for 1.5 s and then the screen effect for 0.5 s, one after the other when
	/// both are enabled.
	/// </summary>
	IEnumerator BloodSplash()
	{
		if(showBloodSplash)
		{
			bloodSplash.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			bloodSplash.SetActive(false);
		}
		if(showBloodScreen)
		{
			bloodScreen.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			bloodScreen.SetActive(false);
		}
		
		
	}

	public void PlayerDie()
	{
		if(FindObjectOfType<WaveManager>())
		{


			FindObjectOfType<WaveManager>().ActionToPerformAfterWaveOver(false);
		}
	}
    void Main() { }
}
