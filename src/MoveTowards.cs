/*
 * Slides this object toward a target point at a fixed speed each frame, then optionally retreats
 * toward a point 50 units further along z and destroys itself there. A flag can hold the first
 * move for six seconds, and another disables the component after a delay. On arrival, an enemy can
 * switch to a squatting combat idle and enable its raycaster.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveTowards : MonoBehaviour
{
    public Vector3 target; 
     float step;  
    public float speed;
    public bool willMoveBack=false;
    public bool isOnEnemy = false;
    public bool isOnControl = false;
    bool towardsTarget = true;
    bool towardsInitial = false;
    public bool TruckSoundController = false;
    public float timeToStop;
    void  Start ()
    {
        // The approach starts only once GivePauseForSound sets towardsTarget back to true after
        // six seconds.
        if(TruckSoundController)
        {
           towardsTarget = false;
           StartCoroutine(GivePauseForSound());
        }
    }
    public IEnumerator GivePauseForSound()
    {
          yield return new WaitForSeconds(6);
          towardsTarget = true;
    }

    void  Update ()
    {  
      step = speed * Time.deltaTime;
       if(towardsTarget)
       {
          Vector3 check = target - transform.position;
          // Arrival is checked before the step, so the switch happens on the frame after
          // MoveTowards lands on the target; this runs once, because towardsTarget is cleared.
          if (check==Vector3.zero)
          {
              towardsTarget = false;
              towardsInitial = true;
              if(isOnEnemy)ActivateComponents();

          }
         transform.position = Vector3.MoveTowards (transform.position, target, step);
       }
       if(isOnControl)
       {
          // A new StopMoving coroutine starts every frame while isOnControl is set, and the first
          // to finish disables the component.
          StartCoroutine(StopMoving());
       }
       if(willMoveBack && towardsInitial)
       {
           Vector3 check1 = target+new Vector3(0,0,50)- transform.position;
          if (check1==Vector3.zero)
          {
              Die();
          }
         // A new coroutine also starts every frame here, so the retreat begins three seconds after
         // arrival and then moves one step per frame, using the step value at the time each
         // coroutine wakes.
         StartCoroutine(MoveBackToInitial());
       }
     
      
       
    }
    public void Die()
    {
       Destroy(this.gameObject);
    }
    public IEnumerator MoveBackToInitial()
    {
        yield return new WaitForSeconds(3);
        transform.position = Vector3.MoveTowards(transform.position, target + new Vector3(0, 0, 50), step);
    }
    public void ActivateComponents()
    {
      gameObject.GetComponent<EnemyAnimationController>().idle = "MG_Combat_mode_squat";
     (gameObject.GetComponentInChildren(typeof(EnemyRaycaster)) as EnemyRaycaster).enabled = true;
       
    }
    public IEnumerator StopMoving()
    {
       yield return new WaitForSeconds(timeToStop);
       gameObject.GetComponent<MoveTowards>().enabled = false;
    }

    void Main(){}
}
