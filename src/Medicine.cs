/*
 * A pickup: when a Player-tagged collider enters its trigger, it calls Medicine on that object's
 * PlayerHealth and then destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class Medicine  : MonoBehaviour
{
	private GameObject player;
	public virtual void  Start (){
		player = GameObject.FindWithTag("Player");
	}
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Player"){
			other.gameObject.GetComponent<PlayerHealth>().Medicine();
			Destroy(gameObject);
		}
	}
	public virtual void  Main (){}
}
