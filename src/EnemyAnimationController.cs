/*
 * Plays an enemy's animation clips by state name and, while isMoving is set, nudges the enemy
 * between intialPosition and targetPosition. setAnimation only records enemyState, and
 * EnemyStateController, run as a coroutine, does the playing. hasMove and stopMoving carry
 * progress from one call to the next, so a Firing call first advances and later calls fire, and an
 * Idle call after an advance steps back before idling.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class EnemyAnimationController  : MonoBehaviour
{
    public Animation anim;
    public bool isOnStart = false;
    public string before;
    public string idle;
    public string firing;
    public string dying;
    public bool isMoving = false;
    public string moveTo;
    public string moveBack;
    public Vector3 intialPosition;
	public Vector3 targetPosition;
	/// <summary>
	/// Set once a Firing call has stepped toward targetPosition, so the next Idle call plays
	/// moveBack and returns toward intialPosition before idling.
	/// </summary>
	private bool hasMove;
	private bool stopMoving;
	public string enemyState = "Idle";
    public virtual void  Awake (){
		anim = (Animation) GetComponent< Animation>();
	}
	public virtual void  Start (){
		if (isOnStart) {
			anim[before].wrapMode = WrapMode.Once;
			anim.Play(before);
		} else anim.Play(idle);
	}
	public virtual void  setAnimation ( string animationName  ){
		enemyState = animationName;
	}
	public virtual IEnumerator  EnemyStateController ( string animName  ){
		if (!isMoving) {
			if (animName == "Idle") {
				if (!isOnStart) {
					anim.Play(idle);
					animation["MRG_Fire_standing"].speed = 0.25f;
				}
			}
			else if (animName == "Firing") {
				anim.Play(firing);
				animation["MRG_Fire_standing"].speed = 0.25f;
			}
			else if (animName == "Dying") anim.Play(dying);
		} else if (animName == "Idle") {
			if (!isOnStart) {
				if (hasMove) {
					anim.Play(moveBack);
					this.transform.position = Vector3.Lerp(this.transform.position, intialPosition, Time.deltaTime * 1.5f);
					yield return new WaitForSeconds(2);
					anim.Play(idle);
					hasMove = false;
					stopMoving = false;
				} else {
					anim.Play(idle);
					stopMoving = false;
				}
			}
		} else if (animName == "Firing") {
			// The first Firing call plays moveTo and sets stopMoving after 2.2 seconds; from then
			// on, Firing calls just play the firing clip until an Idle call clears the flag.
			if (!stopMoving) {
				anim.Play(moveTo);
				this.transform.position = Vector3.Lerp(this.transform.position, targetPosition, Time.deltaTime * 1.5f);
				hasMove = true;
				yield return new WaitForSeconds(2.2f);
				stopMoving = true;
			} else anim.Play(firing);
		} else if (animName == "Dying") anim.Play(dying);
	}
	public virtual void  Main (){}
}
