using UnityEngine;
[System.Serializable]
public class EnemyAI  : MonoBehaviour
{
    public bool isChasing = false;
	public float seeDistance=50;
	public virtual void  Start (){}
	public virtual void  Update (){
		GameObject[] target = null;
		target = GameObject.FindGameObjectsWithTag("Player");
		// Uses the first object tagged Player. If there is none, indexing throws every frame.
		GameObject PlayerPrefab = target[(0)];
		float _distance = Vector3.Distance(PlayerPrefab.transform.position, transform.position);
		if (_distance < seeDistance) isChasing = true; else isChasing = false;
	}
	public virtual void  Main (){}
}
