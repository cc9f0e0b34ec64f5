/*
 * Drives a rocket-firing enemy by its distance to the Player-tagged object. Past 40 units it
 * idles, and within 40 it faces the player and walks toward it. Within 20 units it stops and fires
 * a rocket each time its shot timer passes four seconds. After the level ends it stands idle and
 * only turns toward the player. ShooterDead switches the script off, plays a short Death pulse and
 * reports the kill to the Hud's EventHandler. ReleaseGun drops the launcher as a loose physics
 * object.
 */
using UnityEngine;
using System;

public class BazookaManController : MonoBehaviour {

    [SerializeField]
    private GameObject rocketLauncher;
    [SerializeField]
    private GameObject rocket;
    [SerializeField]
    Transform launchPosition;
    [SerializeField]
    ParticleSystem rocketFireEffect;
    /// <summary>
    /// The isFire and isDead flags, and which Animator bools are set, decide what chasePlayer does
    /// on each physics step.
    /// </summary>
    Animator shooterAnimator;
    Transform player;
    Transform shooterTransform;
    Rigidbody shooterRigidbody;
    float shootInterval;
    float shootTimeStamp;
    bool isFire;
    bool isDead;
    /// <summary>
    /// Walking speed in units per second, applied through MovePosition in chasePlayer.
    /// </summary>
    float chaseMove = 2;
    
    void Awake()
    {
        shooterTransform = this.transform;
        shooterAnimator = GetComponent<Animator>();
        // The first Rigidbody on this object or its children is the one moved while chasing.
        shooterRigidbody = GetComponentInChildren<Rigidbody>();
        shootInterval = 4.0f;
    }
    void Start ()
    {
        // Start throws if no object is tagged Player, and every later distance check relies on
        // this reference.
        player = GameObject.FindWithTag("Player").transform;
        shooterAnimator.SetBool("IsIdle", true);
    }
	// Update is called once per frame
	void FixedUpdate ()
    {
        // The player's distance is measured twice per step. This 40-unit check picks between
        // chasing and idling, and the 20-unit check below decides whether to fire.
        if (Vector3.Distance(player.position, shooterTransform.position) < 40)
        {
            // LookAt runs first, so the forward vector used by the chase movement points at the
            // player.
            transform.LookAt(player);
            if(!Variables.isLevelEnd)
            {
                chasePlayer();
                
            }
            else
            {
                // The IsIdle guard writes the idle bools only once, not on every physics step.
                if (!shooterAnimator.GetBool("IsIdle"))
                {
                    shooterAnimator.SetBool("IsIdle", true);
                    shooterAnimator.SetBool("IsSitIdle", false);
                    shooterAnimator.SetBool("IsDetect", false);
                    shooterAnimator.SetBool("IsSit", false);
                }
            }
            // isFire is cleared on every in-range step and set again only by the 20-unit check
            // below. If the last step ended within 20 units, chasePlayer sees isFire as true and
            // counts toward a shot. At 30 units it stays false, so the enemy walks.
            if(isFire)
            {
                isFire = false;
            }
        }
        else
        {
            if(!shooterAnimator.GetBool("IsIdle"))
            {
                shooterAnimator.SetBool("IsIdle", true);
                shooterAnimator.SetBool("IsSitIdle", false);
                shooterAnimator.SetBool("IsDetect", false);
                shooterAnimator.SetBool("IsSit", false);
            }
        }
        // This check also runs after the level has ended. There isFire is set, but nothing
        // consumes it, because chasePlayer is skipped.
        if (Vector3.Distance(player.position, shooterTransform.position) < 20)
        {
            transform.LookAt(player);
            if (!isFire && !isDead)
            {
                shooterAnimator.SetBool("IsDetect", false);
                shooterAnimator.SetBool("IsSitIdle", true);
                isFire = true;
            }
        }
    }
    /// <summary>
    /// Only fires while isFire is set and the GameManager reports GAMEPLAY. It plays the launch
    /// effect from the start and spawns a rocket at launchPosition's position and rotation.
    /// </summary>
    void Fire()
    {
        
        if (isFire && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            // Switches to the sitting attack pose the first time. ResetAttackAnimation clears
            // IsSit half a second after the shot is scheduled.
            if (!shooterAnimator.GetBool("IsSit"))
            {
                shooterAnimator.SetBool("IsSit", true);
                shooterAnimator.SetBool("IsIdle", false);
            }
            rocketFireEffect.Stop();
            rocketFireEffect.Play();
            Instantiate(rocket, launchPosition.position, launchPosition.rotation);
        }
    }
    public void ShooterDead()
    {
        if(UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.playNPCSound(0);
        }
        isDead = true;
        // Disabling the component stops FixedUpdate, so the enemy no longer moves or fires.
        this.enabled = false;
        shooterAnimator.SetBool("IsSitIdle",false);
        shooterAnimator.SetBool("IsDetect", false);
        shooterAnimator.SetBool("IsSit", false);
        shooterAnimator.SetBool("Death", true);
        // Death is held true for 0.1 seconds and then cleared, so the Animator receives it as a
        // one-off signal.
        Invoke("ResetDeathState", 0.10f);
        GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().setPreyCount();
    }
    void ResetDeathState()
    {
        shooterAnimator.SetBool("Death", false);
    }
    public void ReleaseGun()
    {
        rocketLauncher.GetComponent<BoxCollider>().enabled = true;
        // The dropped launcher ignores the player's BoxCollider and this enemy's BoxCollider, so
        // it cannot push either of them while it falls.
        Physics.IgnoreCollision(rocketLauncher.GetComponent<BoxCollider>(), player.GetComponent<BoxCollider>());
        Physics.IgnoreCollision(rocketLauncher.GetComponent<BoxCollider>(), transform.GetComponent<BoxCollider>());
        // Unparenting the launcher and making it non-kinematic leaves it to physics.
        rocketLauncher.transform.parent = null;
        rocketLauncher.GetComponent<Rigidbody>().isKinematic = false;
    }

    void chasePlayer()
    {

        if (!isFire && !isDead)
        {
            shooterAnimator.SetBool("IsDetect", true);
            shooterAnimator.SetBool("IsSit", false);
            shooterAnimator.SetBool("IsSitIdle", false);
            shooterAnimator.SetBool("IsIdle", false);
            // Moves along forward at chaseMove times the step time. With a 0.02-second step that
            // is 2 × 0.02 = 0.04 units.
            shooterRigidbody.MovePosition(shooterTransform.position + shooterTransform.forward * Time.deltaTime * chaseMove);
        }
        if (isFire && !isDead)
        {
            shooterAnimator.SetBool("IsDetect", false);
            // Time.deltaTime inside FixedUpdate is the fixed step. The timer keeps its value when
            // the player leaves range, so a return can fire sooner than four seconds.
            shootTimeStamp += Time.deltaTime;
            if (shootTimeStamp > shootInterval)
            {
                Invoke("ResetAttackAnimation", 0.5f);
                shootTimeStamp = 0;
                Fire();
            }
        }
        
    }
    void ResetAttackAnimation()
    {

            shooterAnimator.SetBool("IsSit", false);

    }
    private void OnTriggerExit(Collider obj)
    {
        // Leaving an EnableDisable trigger puts the enemy back in the idle pose.
        if(obj.CompareTag("EnableDisable"))
        {
            shooterAnimator.SetBool("IsIdle", true);
            shooterAnimator.SetBool("IsSitIdle", false);
            shooterAnimator.SetBool("IsDetect", false);
            shooterAnimator.SetBool("IsSit", false);
        }
    }
    
}
