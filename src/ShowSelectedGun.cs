/*
 * Shows an icon for the weapon selected in the tagged WeaponManager, swapping the texture and
 * width scale every frame according to its index. Only indices 0 to 2 change the display; any
 * other index leaves the last icon in place.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShowSelectedGun : MonoBehaviour
{

    WeaponManager weaponManager;
    public GameObject GunDisplay;
    public Texture Weapon0;
    public Texture Weapon1;
    public Texture Weapon2;
    Texture currentWeapon;

    float fixSize;

    public void  Awake ()
    {
        // An object tagged WeaponManager must already exist when Awake runs, or the lookup fails.
        weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
    }
	// Use this for initialization
    public void  Start ()
    {
        // Integer division runs before the float assignment: a width of 1280 gives 1280/3 = 426,
        // then 426/100 = 4, so fixSize is 4.
        fixSize = Screen.width / 3/ 100  ;
       
	}
	
	// Update is called once per frame
    public void  Update ()
    {
		// Only the x scale differs between weapons, matching each icon's width.
		if (weaponManager.index == 0)
        {
            GunDisplay.guiTexture.texture = Weapon0;
            GunDisplay.transform.localScale = new Vector3(0.04573914f, 0.04009885f, 1.590164f);
        }
        else if (weaponManager.index == 1)
        {
            GunDisplay.guiTexture.texture = Weapon1;
            GunDisplay.transform.localScale = new Vector3(0.06198259f, 0.04009885f, 1.590164f);


        }
        else if (weaponManager.index == 2)
        {
            GunDisplay.guiTexture.texture = Weapon2;
            GunDisplay.transform.localScale = new Vector3(0.06051688f, 0.04009885f, 1.590164f);
        }
	}

    void Main() { }
}
