/*
 * Makes an enemy fire at the player on a repeating timer, but only while it is alive, shooting is
 * allowed and doNothing is off. Other code changes its state through ShootingAvailable and
 * EnemyDied. Each shot spawns a bullet near the RayPoint child, plays the fire sound and flashes
 * the muzzle for a quarter second. Once dead, it shows a blood splash or a tank explosion and
 * destroys itself after dieInTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy : MonoBehaviour
{
    bool isEnemyAlive;
    [HideInInspector]
    public bool isShootingAvailable;
    public int shootingRate;
    float time;
    public float dieInTime;
    [HideInInspector]
    public Transform playerPosition;
    public bool doNothing;

    public GameObject bullet;
    public AudioClip fireSound;
    public GameObject Muzzle;
    [HideInInspector]
    public EnemyAnimationController animController;

    public GameObject bloodSplash;

    public GameObject tankExplsoion;

    

    


   public Enemy()
    {
        isEnemyAlive = true;
        shootingRate = 4;
    }

  public void Awake()
    {
        animController = GetComponent<EnemyAnimationController>();
    }

    // Use this for initialization
    public void Start()
    {
        // The first shot comes a full shootingRate after start, for example 4 seconds.
        time = shootingRate;

        // The player is looked up by tag only when no transform was assigned.
        if (!playerPosition)
        playerPosition = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    public void Update()
    {

        if(!doNothing && isShootingAvailable && isEnemyAlive)
            Shooting();

        // Die is called every frame while the enemy is not alive.
        if (!isEnemyAlive)
            Die();
    }

    /// <summary>
    /// Animation requests are ignored once the enemy is dead or has no controller.
    /// </summary>
    public void ApplyAnimation(string val)
    {
        //just call the function on the right animation script
        if (isEnemyAlive && animController!=null)
            StartCoroutine(animController.EnemyStateController(val));
    }

    public void ShootingAvailable(bool val)
    {
        isShootingAvailable = val;
    }

    /// <summary>
    /// The value is stored directly as the alive flag, so EnemyDied(false) marks the enemy dead.
    /// </summary>
    public void EnemyDied(bool val)
    {
        isEnemyAlive = val;
    }
    public void Shooting()
    {
        // With shootingRate 4, deltaTime is subtracted each frame until time drops below 0. Then
        // it fires and resets to 4, and any overshoot is dropped.
        time -= Time.deltaTime;

        if (time < 0)
        {
            StartCoroutine(FireBullet());
            time = shootingRate;
        }
    }
    public IEnumerator FireBullet()
    {
        // Needs a direct child named "RayPoint".
        Transform RayPoint = gameObject.transform.FindChild("RayPoint");
        // The direction is normalized, so the bullet appears one unit from RayPoint toward the
        // player.
        Instantiate(bullet,
            RayPoint.position + (playerPosition.position - RayPoint.position).normalized,
            RayPoint.rotation);
        
        audio.clip = fireSound;
        audio.Play();
		// Show the muzzle flash
		Muzzle.SetActive(true);
		// Wait a quarter of a second
		yield return new WaitForSeconds(0.25f);
		// Hide the muzzle flash
		Muzzle.SetActive(false);
	
    }



    public void Die()
    {

        if (bloodSplash != null)
        {
            StartCoroutine(BloodSplash());
            Destroy(gameObject,dieInTime);
        }

        // If both effects are assigned, both branches run.
        if (tankExplsoion != null)
        {   
            ExplodeTank();
            Destroy(gameObject, dieInTime);
        }
    }


    public IEnumerator BloodSplash()
    {

        bloodSplash.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        bloodSplash.SetActive(false);
    }


    public void ExplodeTank()
    {

        Instantiate(tankExplsoion, transform.position, transform.rotation);
        // Removing the tag keeps tag searches such as the radar's from finding this enemy.
        // Disabling the script stops Update, so Die is not called again.
        gameObject.tag = "Untagged";

        gameObject.GetComponent<Enemy>().enabled = false;

    }
}
