using UnityEngine;

[System.Serializable]
public class WeaponManager : MonoBehaviour
{
	// Set by the Change button.
	public static bool changePressed;

	public GameObject[] guns;
	public int index;

	public void Update ()
	{
		if (changePressed)
		{
			changePressed = false;
			// After the last gun comes the first; only the gun in hand is active.
			index = (index + 1) % guns.Length;
			for (int i = 0; i < guns.Length; i++)
				guns[i].SetActive(i == index);
			WeaponScript.aimPressed = false;
		}
	}
}
