/*
 * Flies straight along its facing at speed units a second; on a trigger contact with a
 * Player-tagged object it sends Damage(damage) and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class EnemyBullet : MonoBehaviour
{
	public float speed = 40;
	public int damage = 10;

	public void Update ()
	{
		// Spawned facing the player, it flies straight on.
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
