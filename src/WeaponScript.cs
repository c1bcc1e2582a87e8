using UnityEngine;

[System.Serializable]
public class WeaponScript : MonoBehaviour
{
	// Set by the Fire and Zoom buttons; the gun in hand takes them.
	public static bool firePressed;
	public static bool aimPressed;

	public Camera weaponCamera;
	public float range = 1000;
	public float normalView = 60;
	public float zoomView = 20;

	public void Update ()
	{
		// The sniper zoom follows aimPressed.
		weaponCamera.fieldOfView = aimPressed ? zoomView : normalView;

		if (firePressed)
		{
			firePressed = false;
			RaycastHit hit;
			if (Physics.Raycast(transform.position, transform.forward, out hit, range))
			{
				hit.collider.gameObject.SendMessageUpwards("ApplyAnimation", "Dying", SendMessageOptions.DontRequireReceiver);
				hit.collider.gameObject.SendMessageUpwards("EnemyDied", false, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
