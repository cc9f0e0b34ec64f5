/*
 * Makes a bird react to the player after the player enters its trigger. It turns away from the
 * player, walks off while the player is between 5 and 10 units away, and idles at other distances.
 * Once the player comes closer than 5 units, it flies forward and upward and is destroyed after
 * rising above a set height. SetDeath stops all of this and lets the bird fall under physics. Each
 * Set* helper writes the Animator bools only when switching state.
 */
using UnityEngine;

public class BirdsController : MonoBehaviour
{
    Animator anim;
    /// <summary>
    /// startCal is set by a Player trigger entry and cleared by SetDeath, or by the player leaving
    /// while the bird walks.
    /// </summary>
    bool startCal;
    /// <summary>
    /// Local y height above which a flying bird is scheduled for destruction two seconds later.
    /// </summary>
    float flyRange = 3.5f;
    bool isFly;
    bool changeRot;
    bool isDead;

    void Start()
    {
        anim = GetComponent<Animator>();
        startCal = false;
        isFly = false;
        changeRot = false;
        isDead = false;
    }

    void Update()
    {
        if (startCal && !isDead)
        {
            // The bird first faces the player in OnTriggerEnter, then turns 180 degrees here once
            // per entry, so it walks and flies away from the player.
            if (!changeRot)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180.0f, transform.eulerAngles.z);
                changeRot = true;
            }
            if (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) > 5 && Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) < 10 && !isFly)
            {
                SetWalk();

                // Translate is not scaled by frame time, so the bird moves 0.05 units every frame,
                // and its speed depends on frame rate.
                gameObject.transform.Translate(Vector3.forward *0.05f);

            }
            else if (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) < 5 || isFly)
            {
                if (!isFly)
                    isFly = true;
                // Kinematic mode keeps gravity and collisions from pulling the bird down while it
                // climbs 0.005 units per frame.
                gameObject.GetComponent<Rigidbody>().isKinematic = true;

                SetFly();
                gameObject.transform.Translate(Vector3.forward * 0.05f);
                gameObject.transform.Translate(Vector3.up * 0.005f);
                if (gameObject.transform.localPosition.y > flyRange)
                {
                    Destroy(gameObject, 2);
                }
            }
            else
            {
                SetIdle();
            }
        }
    }
    void SetWalk()
    {
        if (!anim.GetBool("IsWalk"))
        {
            anim.SetBool("IsWalk", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsFly", false);
            anim.SetBool("IsDeath",false);
        }
    }
    void SetFly()
    {

        if (!anim.GetBool("IsFly"))
        {
            anim.SetBool("IsFly", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsDeath", false);

        }
    }
    public void SetDeath()
    {
        // Turning kinematic off lets a flying or walking bird drop under physics after death.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        isDead = true;
        startCal = false;
        if (!anim.GetBool("IsDeath"))
        {
            anim.SetBool("IsDeath", true);
            anim.SetBool("IsIdle", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsFly", false);
        }
    }
    private void OnTriggerEnter(Collider obj)
    {
        // Any collider entering the trigger switches the Animator on, but only the Player starts
        // the reaction.
        anim.enabled = true;
        if (obj.gameObject.CompareTag("Player"))
        {

            startCal = true;
            // Resetting changeRot lets the 180-degree turn happen again on each entry.
            changeRot = false;

            anim.enabled = true;
            transform.LookAt(obj.transform);

        }
    }
    void SetIdle()
    {
        if (!anim.GetBool("IsIdle"))
        {
            anim.SetBool("IsIdle", true);
            anim.SetBool("IsFly", false);
            anim.SetBool("IsWalk", false);
            anim.SetBool("IsDeath",false);
        }
    }
    private void OnTriggerExit(Collider obj)
    {
        // The bird stops only if it is walking when the player leaves. An idle or flying bird
        // keeps running its update.
        if (obj.gameObject.CompareTag("Player") && anim.GetBool("IsWalk"))
        {
            startCal = false;
            SetIdle();
        }
    }
    void OnCollisionEnter(Collision obj)
    {
    }
}
