/*
 * Each frame, sets isChasing when the first object tagged Player is closer than seeDistance and
 * clears it otherwise; at least one such object must exist.
 */
using UnityEngine;
[System.Serializable]
public class EnemyAI  : MonoBehaviour
{
    public bool isChasing = false;
	public float seeDistance=50;
	public virtual void  Start (){}
	public virtual void  Update (){
		GameObject[] target = GameObject.FindGameObjectsWithTag("Player");
		GameObject player = target[0];
		float distance = Vector3.Distance(player.transform.position, transform.position);
		if (distance < seeDistance) isChasing = true; else isChasing = false;
	}
	public virtual void  Main (){}
}
