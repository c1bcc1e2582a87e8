/*
 * Each frame, rotates this object part of the way toward Target, by a fraction of RotationSpeed
 * times deltaTime. StopLooking disables the component, so Update stops running.
 */
using UnityEngine;
[System.Serializable]
public class LookTowards  : MonoBehaviour
{
    public GameObject Target;
    public float RotationSpeed;
    public Quaternion _lookRotation;
    public Vector3 _direction;
	public virtual void  Update (){
		_direction = (Target.transform.position - transform.position).normalized;
		_lookRotation = Quaternion.LookRotation(_direction);
		transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime*RotationSpeed);
	}
	public virtual void  StopLooking (){
		gameObject.GetComponent<LookTowards>().enabled=false;
		Debug.Log("Stopped");
	}
	public virtual void  Main (){}
}
