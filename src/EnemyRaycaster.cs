/*
 * Watches target each frame. Inside Range it turns the enemy toward the target and casts a ray; a
 * hit on a Player-tagged collider sends Firing, true shooting availability and the range up the
 * hierarchy. Outside Range it sends Idle and false instead. Each message is optional, so a missing
 * handler is skipped.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class EnemyRaycaster  : MonoBehaviour
{
    public GameObject target = null;
    public int Range;
    public int layerMask;
    public bool isRayhit=false;
    public float speed=50;
    public RaycastHit hit;
    public RaycastHit hitt;
	public virtual void  Start (){}
	public virtual void  Update (){
		float distance = Vector3.Distance(target.transform.position, gameObject.transform.position);
		if (distance < Range) {
			transform.LookAt (target.transform);
			gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation,Quaternion.LookRotation(target.transform.position - gameObject.transform.position), 3* Time.deltaTime);
			MoveRay();
		} else {
			transform.SendMessageUpwards("ApplyAnimation", "Idle", SendMessageOptions.DontRequireReceiver);    
			transform.SendMessageUpwards("ShootingAvailable", false, SendMessageOptions.DontRequireReceiver);    
		}
	}
	public virtual void  MoveRay (){
		Vector3 Direction= target.transform.position-transform.position;
		// Only colliders on layers in layerMask within 1000 units count, and the first one hit
		// must be tagged Player, so anything in between stops the firing messages.
		if (Physics.Raycast (transform.position, Direction, out hitt, 1000, layerMask)) {
			        Debug.DrawRay (transform.position, Direction);
			if (hitt.collider.gameObject.tag == "Player") {
				StartCoroutine(WaitForRayCast());
          	    transform.SendMessageUpwards("ApplyAnimation", "Firing", SendMessageOptions.DontRequireReceiver);    
         	    transform.SendMessageUpwards("ShootingAvailable", true, SendMessageOptions.DontRequireReceiver);    
				transform.SendMessageUpwards("takerange", Range, SendMessageOptions.DontRequireReceiver);    
			}
		}
	}
	public virtual IEnumerator  WaitForRayCast (){
		yield return new WaitForSeconds(2);
	}
	public virtual void  Main (){}
}
