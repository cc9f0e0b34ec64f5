/*
 * Turns the player creature's attacks into effects on nearby objects, using Physics.OverlapSphere
 * to find colliders by tag and then scoring them through PointsManager, switching off their AI
 * components and playing deaths, ragdolls, sounds and impulses. AttackTarget is the entry point:
 * on level 0 it first advances a tutorial prompt sequence, then for a Grab it picks up one body or
 * car and schedules ThrowHuman or ThrowCar by Invoke, and then it sweeps a wide sphere for the
 * chosen attack type. A separate prey path keeps up to two held victims in col and colBackUp:
 * DisappearEnemyOrAnimal stores one, waits a fixed step and calls GrabObject to pose it, while
 * ThrowPrey and SetFree later let it go. GrabedObject, col, colBackUp and isStealthActive are the
 * state these methods share across the delayed calls.
 */
using UnityEngine;
using System.Collections;

public class NPCDetectorCougarEdition : MonoBehaviour
{
    [HideInInspector]
    public bool KillIt;
    /// <summary>
    /// Animator on the parent object, looked up in Awake; ResetMoveControl writes its parameters.
    /// </summary>
    Animator PlayerAnim;
    public Transform Jaw;
    /// <summary>
    /// Scene object named "DyingNPCPosition"; both shared-code methods move a victim onto its X and
    /// Z while keeping the victim's own height.
    /// </summary>
    Transform DyingNPCPosition;
    /// <summary>
    /// First held prey. DisappearEnemyOrAnimal fills it when empty, and SetFree releases it before
    /// colBackUp.
    /// </summary>
    Collider col;
    /// <summary>
    /// Second held prey, used only while col is taken; a later prey overwrites it.
    /// </summary>
    Collider colBackUp;
    /// <summary>
    /// Prefab loaded in Start; GrabObject instantiates copies of it into bloodEffectObject and
    /// parents each copy to the victim.
    /// </summary>
    GameObject bloodEffect;
    GameObject bloodEffectObject;
    int Male;
    int Female = 1;
    /// <summary>
    /// Set once the attack prompt has been shown, which stops the per-frame scan in Update.
    /// </summary>
    bool isTutorialDone = false;
    /// <summary>
    /// The next two flags order the follow-up tutorials: the first KILL or STOMP shows the stomp
    /// prompt and the second one shows the radar tutorial.
    /// </summary>
    bool isStompTutorialCalled = false;
    bool isAttackTutorialDone = false;
    /// <summary>
    /// Body or car held by the Grab path; it stays set until ThrowHuman or ActiveCollider clears
    /// it, and the 15-unit sweep skips it meanwhile.
    /// </summary>
    public GameObject GrabedObject;
    /// <summary>
    /// When true, GrabObject awards 20 coins and a comic effect; ResetStealthAttack clears it.
    /// </summary>
    public bool isStealthActive;
    PointsManager pointsManager;
    GameObject manager;

    // Use this for initialization
    void Awake()
    {
        // Needs a parent holding an Animator, so this component has to sit on a child of the
        // player creature.
        PlayerAnim = transform.parent.GetComponent<Animator>();
        // Needs an object tagged "Manager"; if none exists FindWithTag gives null and the next
        // line throws.
        manager = GameObject.FindWithTag("Manager");
        pointsManager = manager.GetComponent<PointsManager>();
        // The object is found by name once, so it must already exist when Awake runs.
        DyingNPCPosition = GameObject.Find("DyingNPCPosition").transform;
        isStealthActive = false;
        isTutorialDone = false;

    }
    void Start()
    {
        // The "as" cast leaves bloodEffect null if the resource is missing or isn't a GameObject,
        // and GrabObject's Instantiate depends on it.
        bloodEffect = Resources.Load("Effects/AttackEffect") as GameObject;
    }

    void Update()
    {
        // The attack prompt belongs to the level-0 tutorial only.
        if (UserPrefs.currentLevel == 0)
        {
            // Once isTutorialDone is set, the scan never runs again for this component.
            if (!isTutorialDone)
                checkEnableTutorialPopup();
        }
    }

    private void checkEnableTutorialPopup()
    {
        // Sphere of radius 6 centred one unit ahead of this transform, so it reaches further in
        // front than behind.
        Collider[] cols = Physics.OverlapSphere(transform.position + transform.forward, 6);
        for (int i = 0; i < cols.Length; i++)
        {
            if (cols[i].CompareTag("Enemy") || cols[i].CompareTag("Human"))
            {
                // Trigger colliders are ignored, so only a solid body collider of an Enemy or
                // Human shows the prompt.
                if (!cols[i].isTrigger)
                {
                    GameObject.Find("AttackNowImage").GetComponent<UnityEngine.UI.Image>().enabled = true;
                    GameObject.Find("AttackNowText").GetComponent<UnityEngine.UI.Text>().enabled = true;
                    isTutorialDone = true;
                    // One match is enough; stop scanning.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Order matters: tutorial bookkeeping, then the Grab path, then the 15-unit sweep. The sweep
    /// runs for every attack type, Grab included, so a grab also scores and kills any other soldier
    /// in the wider sphere; the held body is left to its throw.
    /// </summary>
    public void AttackTarget(Constants.AttackType attackType)
    {
        if (UserPrefs.currentLevel == 0)
        {
            // Only KILL and STOMP hide the prompts and advance the tutorial; HIT and Grab leave
            // them alone.
            if (attackType.Equals(Constants.AttackType.KILL) || attackType.Equals(Constants.AttackType.STOMP))
            {
                // Each Find needs the named UI object to exist; with a missing name it returns
                // null and the GetComponent call throws.
                GameObject.Find("AttackNowImage").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("AttackNowText").GetComponent<UnityEngine.UI.Text>().enabled = false;
                GameObject.Find("StompAttackImage").GetComponent<UnityEngine.UI.Image>().enabled = false;
                GameObject.Find("StompAttackText").GetComponent<UnityEngine.UI.Text>().enabled = false;
                // The order of these two checks matters. First tutorial attack: this check fails,
                // and the next one sets isStompTutorialCalled and schedules the stomp prompt after
                // 1 s. Second attack: this check passes and schedules the radar tutorial. Later
                // attacks do nothing. If the checks were swapped, the first attack would set the
                // flag and then pass this check in the same call.
                if (isStompTutorialCalled && !isAttackTutorialDone)
                {
                    isAttackTutorialDone = true;
                    Invoke("showRadarTutorial", 1);
                }
                if (!isStompTutorialCalled)
                {
                    isStompTutorialCalled = true;
                    Invoke("showSmashButtonTutorial", 1);
                }
            }
        }
        if (attackType.Equals(Constants.AttackType.Grab))
        {

            // The player is marked busy before the search, so this happens even when nothing
            // grabbable is in range.
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().CallSetFreeInvoke();
            // Grab reach is a 2-unit sphere around this transform itself, much smaller and with no
            // forward offset, unlike the 15-unit sweep.
            Collider[] cols = Physics.OverlapSphere(transform.position, 2f);
            for (int i = 0; i < cols.Length; i++)
            {
                // Only the first solid Human, Enemy or TrafficCar found is taken; the break below
                // ends the search.
                if (cols[i].CompareTag("Human") || cols[i].CompareTag("Enemy") || cols[i].CompareTag("TrafficCar"))
                {
                    if (!cols[i].isTrigger)
                    {
                        // ThrowCar, ThrowHuman and ActiveCollider all act on this field after a
                        // delay; the HUD's grab button waits until the player is no longer busy.
                        GrabedObject = cols[i].gameObject;
                        // Switching these components off stops their per-frame work on the held
                        // object.
                        if (cols[i].GetComponent<PerformanceOptimization>())
                        {
                            cols[i].GetComponent<PerformanceOptimization>().enabled = false;
                        }
                        if (cols[i].GetComponent<RandomTargetSelection>())
                        {
                            cols[i].GetComponent<RandomTargetSelection>().enabled = false;
                        }
                        // A soldier is scored here at grab time; if it's later thrown by
                        // ThrowHuman, the Human score is added as well.
                        if (cols[i].GetComponent<ShooterController>())
                        {
                            cols[i].GetComponent<ShooterController>().ShooterDead();
                            pointsManager.updateScore(PointsManager.ScoreID.ArmyMan);
                        }
                        if (cols[i].GetComponent<BazookaManController>())
                        {
                            cols[i].GetComponent<BazookaManController>().ShooterDead();
                            pointsManager.updateScore(PointsManager.ScoreID.BazookaSoldier);
                        }
                        if (cols[i].GetComponent<PerformanceOptimization>())
                        {
                            cols[i].GetComponent<PerformanceOptimization>().enabled = false;
                        }
                        // The agent is stopped and disabled so navigation no longer moves the body
                        // once it is parented to the grab point.
                        if (cols[i].GetComponent<NavMeshAgent>())
                        {
                            cols[i].GetComponent<NavMeshAgent>().Stop();
                            cols[i].GetComponent<NavMeshAgent>().enabled = false;
                        }
                        if (cols[i].GetComponent<ShooterController>())
                        {
                            cols[i].GetComponent<ShooterController>().enabled = false;
                        }
                        if (cols[i].GetComponent<BazookaManController>())
                        {
                            cols[i].GetComponent<BazookaManController>().enabled = false;
                        }
                        if (cols[i].GetComponent<NPCAnimationController>())
                        {
                            // The held body's box colliders are turned off so it doesn't collide
                            // with the creature while carried.
                            foreach (BoxCollider coll in GrabedObject.GetComponents<BoxCollider>())
                            {
                                coll.enabled = false;
                            }
                            cols[i].GetComponent<NPCAnimationController>().disableAI();
                            cols[i].GetComponent<NPCAnimationController>().PlayGrabAnimation();
                            cols[i].GetComponent<NPCAnimationController>().enabled = false;
                        }
                        // A car's traffic logic is stopped and its velocity zeroed before it is
                        // moved; this assumes the car has a Rigidbody.
                        if (cols[i].GetComponent<TrafficAI>())
                        {
                            cols[i].GetComponent<TrafficAI>().active = false;
                            cols[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
                        }

                        if (cols[i].CompareTag("TrafficCar"))
                        {
                            foreach (BoxCollider coll in GrabedObject.GetComponents<BoxCollider>())
                            {
                                coll.enabled = false;
                            }
                            // The car is snapped to CarGrabPoint and made kinematic so physics
                            // doesn't pull it away from its new parent, then ThrowCar runs 0.75 s
                            // later.
                            cols[i].transform.position = GameObject.Find("CarGrabPoint").transform.position;
                            cols[i].GetComponent<Rigidbody>().isKinematic = true;
                            cols[i].transform.parent = GameObject.Find("CarGrabPoint").transform;
                            Invoke("ThrowCar", 0.75f);
                        }
                        else if (cols[i].CompareTag("Human") || cols[i].CompareTag("Enemy"))
                        {
                            // Invoke only schedules the throw, so placing it before the parenting
                            // makes no difference; zeroed local position and rotation line the
                            // body up exactly with GrabPoint.
                            cols[i].transform.position = GameObject.Find("GrabPoint").transform.position;
                            Invoke("ThrowHuman", 0.75f);
                            cols[i].transform.parent = GameObject.Find("GrabPoint").transform;
                            cols[i].transform.localPosition = Vector3.zero;
                            cols[i].transform.localEulerAngles = Vector3.zero;
                        }
                        // The attack flag is cleared only when something was actually grabbed.
                        Variables.isAttack = false;
                        break;
                    }
                }
            }
        }
        // Radius 15 centred one unit ahead; this sweep runs for every attack type, and what
        // happens to each collider depends on its tag and the type.
        Collider[] cols2 = Physics.OverlapSphere(transform.position + transform.forward, 15);
        for (int i = 0; i < cols2.Length; i++)
        {
            if (cols2[i].CompareTag("Enemy") || cols2[i].CompareTag("Human") || cols2[i].CompareTag("Bench"))
            {
                // Skipping GrabedObject keeps the body just grabbed, or one still waiting to be
                // thrown, out of the sweep.
                if (!cols2[i].isTrigger && cols2[i].gameObject != GrabedObject)
                {
                    if (cols2[i].GetComponent<PerformanceOptimization>())
                    {
                        cols2[i].GetComponent<PerformanceOptimization>().enabled = false;
                    }

                    if (cols2[i].GetComponent<RandomTargetSelection>())
                    {
                        cols2[i].GetComponent<RandomTargetSelection>().enabled = false;
                    }
                    // Soldier scoring comes before the type checks, so HIT and Grab also call
                    // ShooterDead and score. The else-if gives each collider at most one soldier
                    // score.
                    if (cols2[i].GetComponent<ShooterController>())
                    {
                        cols2[i].GetComponent<ShooterController>().ShooterDead();
                        pointsManager.updateScore(PointsManager.ScoreID.ArmyMan);
                    }
                    else if (cols2[i].GetComponent<BazookaManController>())
                    {
                        cols2[i].GetComponent<BazookaManController>().ShooterDead();
                        pointsManager.updateScore(PointsManager.ScoreID.BazookaSoldier);
                    }
                    // HIT stops the shooter components and plays a hit animation but keeps the
                    // tag, so a later sweep can find the same NPC again.
                    if (attackType.Equals(Constants.AttackType.HIT))
                    {
                        if (cols2[i].GetComponent<ShooterController>())
                        {
                            cols2[i].GetComponent<ShooterController>().enabled = false;
                        }
                        if (cols2[i].GetComponent<BazookaManController>())
                        {
                            cols2[i].GetComponent<BazookaManController>().enabled = false;
                        }
                        if (cols2[i].GetComponent<NPCAnimationController>())
                        {
                            cols2[i].GetComponent<NPCAnimationController>().disableAI();
                            cols2[i].GetComponent<NPCAnimationController>().playHitAnimation();
                        }
                    }
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {

                        // The delayed Destroy happens only for an NPC with NPCAnimationController,
                        // but the Human score below is added either way.
                        if (cols2[i].GetComponent<NPCAnimationController>())
                        {
                            cols2[i].GetComponent<NPCAnimationController>().disableAI();
                            cols2[i].GetComponent<NPCAnimationController>().playDeathAnimation();
                            Destroy(cols2[i].gameObject, 3.0f);
                        }
                        pointsManager.updateScore(PointsManager.ScoreID.Human);
                        cols2[i].tag = "Untagged";
                        // This break ends the whole sweep, so KILL handles only the first eligible
                        // Enemy, Human or Bench. Colliders before it in other branches act only on
                        // STOMP, so KILL changes nothing else.
                        break;
                    }
                    if (attackType.Equals(Constants.AttackType.STOMP))
                    {
                        // For a ragdoll NPC the sound depends on the name: "FemaleCitizen"
                        // contains "Female" and plays sound 1, and every other name plays sound 2.
                        // Only this ragdoll case scores and destroys here.
                        if (cols2[i].GetComponent<RagdollSetter>())
                        {
                            if (cols2[i].name.Contains("Female")) /* checking for NPC name and playing sound */
                                SingeltonBase<SoundManager>.Instance.playNPCSound(1); /* female NPC sound */
                            else
                                SingeltonBase<SoundManager>.Instance.playNPCSound(2); /* male and other NPC sound */

                            cols2[i].GetComponent<RagdollSetter>().Kill();
                            pointsManager.updateScore(PointsManager.ScoreID.Human);
                            Destroy(cols2[i].gameObject, 6.0f);
                        }
                        else if (cols2[i].GetComponent<NPCAnimationController>())
                        {
                            cols2[i].GetComponent<NPCAnimationController>().disableAI();
                            cols2[i].GetComponent<NPCAnimationController>().playDeathAnimation();
                        }
                        // Breaking a prop is checked on its own, so one object can both die and
                        // shatter.
                        if (cols2[i].GetComponent<ShatterScatterScript>())
                        {
                            cols2[i].GetComponent<ShatterScatterScript>().breakProp();
                        }
                        // Untagging keeps the object out of the tag checks in later sweeps, so it
                        // can't be scored again.
                        cols2[i].tag = "Untagged";
                    }
                }
            }
            else if (cols2[i].CompareTag("Tree") || cols2[i].CompareTag("TrafficLights") || cols2[i].CompareTag("Lights") ||
                    cols2[i].CompareTag("BusStop") || cols2[i].CompareTag("MailBox") || cols2[i].CompareTag("Hydrant"))
            {
                // Street props react only to STOMP. A Rigidbody is added when missing so the
                // impulse below has a body to push, and drag 1 slows it down afterwards.
                if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    if (!cols2[i].gameObject.GetComponent<Rigidbody>())
                    {
                        cols2[i].gameObject.AddComponent<Rigidbody>();
                    }
                    cols2[i].GetComponent<Rigidbody>().drag = 1f;
                    SingeltonBase<SoundManager>.Instance.playOtherSound(8); // Trees break sound
                    if (cols2[i].CompareTag("Tree"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.Tree);
                    }
                    if (cols2[i].CompareTag("TrafficLights"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.TrafficLight);
                    }
                    if (cols2[i].CompareTag("Lights"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.Light);
                    }
                    if (cols2[i].CompareTag("BusStop"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.BusStop);
                    }
                    if (cols2[i].CompareTag("MailBox"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.MailBox);
                    }
                    if (cols2[i].CompareTag("Hydrant"))
                    {
                        pointsManager.updateScore(PointsManager.ScoreID.Hydrant);
                    }
                    // An impulse of 25 along the negative forward axis of this transform, the same
                    // push that stomped cars get.
                    cols2[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 25f, ForceMode.Impulse);
                    cols2[i].tag = "Untagged";
                    Destroy(cols2[i], 5);
                }
            }
            else if (cols2[i].CompareTag("TrafficCar"))
            {
                // This branch reads the car's Rigidbody directly, so every TrafficCar must have
                // one.
                if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    SingeltonBase<SoundManager>.Instance.playOtherSound(11); // Explosion sound
                    SingeltonBase<SoundManager>.Instance.playOtherSound(5); // Car horn (Waa... wa.. waa)
                    pointsManager.updateScore(PointsManager.ScoreID.TrafficCar);
                    cols2[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 25f, ForceMode.Impulse);
                    // FindChild looks only at direct children named "Fire", and the fire is shown
                    // only when that child exists.
                    if (cols2[i].transform.FindChild("Fire")) // only if the car has a child named "Fire"
                    {
                        cols2[i].transform.FindChild("Fire").gameObject.SetActive(true);
                    }
                    // A delayed Destroy leaves the car alive for 5 s, so the tag change after it
                    // still takes effect.
                    Destroy(cols2[i].gameObject, 5);

                    cols2[i].tag = "Untagged";
                }
            }
            else if (cols2[i].CompareTag("Obstacle"))
            {
                if (attackType.Equals(Constants.AttackType.STOMP))
                {
                    RaycastHit rayOutPut;
                    // The cast starts at the creature and goes along world -Z, whatever way it
                    // faces. The effect spawns only when the first hit is itself an Obstacle.
                    if (Physics.SphereCast(transform.position, 1f, -Vector3.forward, out rayOutPut))
                    {
                        // The brick sound plays whenever the cast hits anything, but the effect
                        // needs the first hit to be an Obstacle.
                        SingeltonBase<SoundManager>.Instance.playOtherSound(10); // Bricks Stomp sound

                        if (rayOutPut.collider.CompareTag("Obstacle"))
                        {
                            Instantiate(Resources.Load("Effects/BrickExplosionEffect"), rayOutPut.point, Quaternion.identity);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by Invoke 1 s after the first tutorial attack and shows the stomp prompt.
    /// </summary>
    private void showSmashButtonTutorial()
    {
        GameObject.Find("StompAttackImage").GetComponent<UnityEngine.UI.Image>().enabled = true;
        GameObject.Find("StompAttackText").GetComponent<UnityEngine.UI.Text>().enabled = true;
    }

    /// <summary>
    /// Called by Invoke 1 s after the second tutorial attack.
    /// </summary>
    private void showRadarTutorial()
    {
        // Showing radar tutorial after tutorial attack.
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().EnableRadarTutorial();
    }

    /// <summary>
    /// Makes the target kinematic so physics doesn't drag it off its new parent, then parents it to
    /// the object tagged "Jaw" (found by tag, not through the Jaw field) at zero local offset.
    /// </summary>
    void GetTarget(Collider col)
    {
        if (col.GetComponent<Rigidbody>())
        {
            col.GetComponent<Rigidbody>().isKinematic = true;
        }
        col.transform.parent = GameObject.FindWithTag("Jaw").transform;
        col.transform.localPosition = Vector3.zero;
    }

    public void playHitAnimation()
    {
    }

    public void GetEnemyCollider()
    {
    }

    /// <summary>
    /// Clears the attack flag and returns the parent Animator to rest; the three parameter names
    /// must exist in its controller.
    /// </summary>
    public void ResetMoveControl()
    {
        Variables.isAttack = false;
        PlayerAnim.SetBool("NormalAttack", false);
        PlayerAnim.SetBool("IsMove", false);
        PlayerAnim.SetFloat("MovementFactor", 0);
    }

    /// <summary>
    /// Waits 1.1 s and spawns a splat 0.2 units in front of the victim. Only splats for names
    /// exactly "Duck", "Eagle" or "Sparrow" are destroyed, after 1.5 s; all others stay.
    /// </summary>
    IEnumerator AnimalBlood(Collider collide)
    {
        yield return new WaitForSeconds(1.1f);
        GameObject obj = Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * .2f, Quaternion.identity) as GameObject;
        if (collide.gameObject.name.Equals("Duck") || collide.gameObject.name.Equals("Eagle") || collide.gameObject.name.Equals("Sparrow"))
        {
            Destroy(obj, 1.5f);
        }
    }
    /// <summary>
    /// After 0.1 s it sets the victim's local X angle to 354 and keeps Y and Z, then after 0.8 s
    /// more it spawns a splat 0.4 units in front.
    /// </summary>
    IEnumerator AssignRotation(Collider collide)
    {
        yield return new WaitForSeconds(0.1f);
        collide.transform.localEulerAngles = new Vector3(354, collide.transform.localEulerAngles.y, collide.transform.localEulerAngles.z);
        yield return new WaitForSeconds(0.8f);
        Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * .4f, Quaternion.identity);
    }

    /// <summary>
    /// Clears the stealth flag so later grabs stop giving the coin bonus.
    /// </summary>
    void ResetStealthAttack()
    {
        isStealthActive = false;
    }

    /// <summary>
    /// Runs one fixed step after DisappearEnemyOrAnimal stored the target in col or colBackUp.
    /// </summary>
    void GrabObject(Collider collide)
    {
        if (!isStealthActive)
        {

        }
        else if (isStealthActive)
        {
            // The coin bonus is saved at once, and the comic effect appears 1.2 above and 1 unit
            // along +Z from the player and lasts 2 s.
            UserPrefs.totalCoins += 20;
            UserPrefs.Save();
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            GameObject go = Instantiate(Resources.Load("ComicEffect"), new Vector3(player.transform.position.x, player.transform.position.y + 1.2f, player.transform.position.z + 1f), Quaternion.identity) as GameObject;
            Destroy(go, 2f);
        }

        // The check is on col, not collide: if col was released during the fixed-step wait, no
        // pose is applied, even for a colBackUp prey.
        if (!col)
            return;

        // Branches are picked by name. The checks are case-sensitive, so a name like "FemaleA"
        // fails the "Male" test and falls to the Female sound.
        if (collide.gameObject.name.Equals("PetCat"))
        {
            collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            collide.gameObject.transform.localPosition = new Vector3(-0.517f, 0.131f, 0.023f);
            collide.gameObject.transform.localRotation = Quaternion.Euler(296.925f, 160.0515f, 187.822f);

        }
        else if (collide.name.Contains("Male") || collide.name.Contains("Female"))
        {
            // Marks the NPC as attached rather than dead and heals the player by 0.1.
            collide.gameObject.GetComponent<Animator>().SetBool("IsAttached", true);
            collide.gameObject.GetComponent<Animator>().SetBool("Death", false);
            transform.parent.GetComponent<PlayerController>().regenerateHealth(0.1f);

            /* sound for attached */
            if (UserPrefs.isSound == true)
            {
                if (collide.name.Contains("Male"))
                {
                    SingeltonBase<SoundManager>.Instance.playNPCSound(0);
                }
                else if (collide.name.Contains("Female"))
                {
                    SingeltonBase<SoundManager>.Instance.playNPCSound(1);
                }
            }


            // The blood copy is parented to the victim so it moves with the held body.
            bloodEffectObject = (GameObject)Instantiate(bloodEffect);
            bloodEffectObject.transform.position = collide.gameObject.transform.position;
            bloodEffectObject.transform.parent = collide.gameObject.transform;
            // The local pose depends on the player creature; a playerID outside 0–2 leaves the
            // victim's current local pose as it is.
            if (UserPrefs.playerID.Equals(0))
            {
                collide.transform.localPosition = new Vector3(-0.59f, 0.79f, 0.32f);
                collide.transform.localRotation = Quaternion.Euler(309.45f, 167.32f, 180.69f);
            }
            else if (UserPrefs.playerID.Equals(1))
            {
                collide.transform.localPosition = new Vector3(-0.06f, -0.11f, 0.14f);
                collide.transform.localRotation = Quaternion.Euler(273.22f, 160.05f, 187.82f);
            }
            else if (UserPrefs.playerID.Equals(2))
            {
                collide.transform.localPosition = new Vector3(-0.55f, -0.06f, 0.95f);
                collide.transform.localRotation = Quaternion.Euler(273.2199f, 160.0522f, 187.8229f);
            }
        }
        else if (collide.transform.root.name.Contains("ArmyManRagdoll"))
        {
            collide.GetComponent<Animator>().SetBool("IsAttached", true);
            collide.GetComponent<RagdollSetter>().Kill();
            transform.parent.GetComponent<PlayerController>().regenerateHealth(0.15f);
            bloodEffectObject = (GameObject)Instantiate(bloodEffect);
            bloodEffectObject.transform.position = collide.gameObject.transform.position;
            bloodEffectObject.transform.parent = collide.gameObject.transform;
            if (UserPrefs.isSound == true)
            {
                SingeltonBase<SoundManager>.Instance.playNPCSound(0);
            }
        }
        else if (collide.name.Contains("ArmyMan"))
        {
            collide.GetComponent<Animator>().SetBool("IsAttached", true);
            // The soldier drops its gun and becomes kinematic so it stays where it is posed.
            // Players 0 and 2 use the same pose.
            collide.GetComponent<ShooterController>().ReleaseGun();
            collide.GetComponent<Rigidbody>().isKinematic = true;
            transform.parent.GetComponent<PlayerController>().regenerateHealth(0.15f);
            bloodEffectObject = (GameObject)Instantiate(bloodEffect);
            bloodEffectObject.transform.position = collide.gameObject.transform.position;
            bloodEffectObject.transform.parent = collide.gameObject.transform;
            if (UserPrefs.playerID.Equals(0))
            {
                collide.transform.localPosition = new Vector3(-0.42f, 0.12f, 0.96f);
                collide.transform.localRotation = Quaternion.Euler(85.37462f, 130.9958f, 323.8658f);
            }
            else if (UserPrefs.playerID.Equals(1))
            {
                collide.transform.localPosition = new Vector3(-0.12f, -0.1f, -0.11f);
                collide.transform.localRotation = Quaternion.Euler(7.89f, 301.05f, 261.95f);
            }
            else if (UserPrefs.playerID.Equals(2))
            {
                collide.transform.localPosition = new Vector3(-0.42f, 0.12f, 0.96f);
                collide.transform.localRotation = Quaternion.Euler(85.37462f, 130.9958f, 323.8658f);
            }
        }
        else if (collide.transform.root.name.Contains("BazookaSoldierRagdoll"))
        {
            // A bazooka ragdoll heals the most, 0.2, and is killed without being posed.
            collide.GetComponent<RagdollSetter>().Kill();
            transform.parent.GetComponent<PlayerController>().regenerateHealth(0.2f);
            bloodEffectObject = (GameObject)Instantiate(bloodEffect);
            bloodEffectObject.transform.position = collide.gameObject.transform.position;
            bloodEffectObject.transform.parent = collide.gameObject.transform;
        }
    }
    public void ThrowPrey()
    {
        // Each held prey is thrown only while it is within 4 units of the player. col and
        // colBackUp keep their values here; SetFree is what clears them.
        if (col && Vector3.Distance(col.gameObject.transform.position, GameObject.FindWithTag("Player").transform.position) < 4)
        {
            col.transform.parent = null;
            Rigidbody rigidbody = col.GetComponent<Rigidbody>();
            rigidbody.isKinematic = false;
            // Impulse of 80 to 150 toward this transform's left (negative right axis). Turning the
            // Animator off afterwards stops animation from driving the body. Each prey needs a
            // Rigidbody and an Animator.
            rigidbody.AddForce(-transform.right * Random.Range(80f, 150f), ForceMode.Impulse);
            col.gameObject.GetComponent<Animator>().enabled = false;
        }
        if (colBackUp && Vector3.Distance(colBackUp.gameObject.transform.position, GameObject.FindWithTag("Player").transform.position) < 4)
        {
            colBackUp.transform.parent = null;
            Rigidbody rigidbody = colBackUp.GetComponent<Rigidbody>();
            rigidbody.isKinematic = false;
            rigidbody.AddForce(-transform.right * Random.Range(80f, 150f), ForceMode.Impulse);
            colBackUp.gameObject.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// Releases one prey per call, col first. With both slots filled, the first call frees col and
    /// a second call frees colBackUp.
    /// </summary>
    void SetFree()
    {
        if (col != null)
        {
            ReleaseEnemy(col);
            col = null;
        }
        else if (colBackUp != null)
        {
            ReleaseEnemy(colBackUp);
            colBackUp = null;
        }
    }
    /// <summary>
    /// Restores gravity and free physics, unparents the body and destroys it after 1.5 s; the
    /// collider needs a Rigidbody.
    /// </summary>
    void ReleaseEnemy(Collider objCollider)
    {
        Rigidbody rigidbody = objCollider.GetComponent<Rigidbody>();
        rigidbody.isKinematic = false;
        rigidbody.useGravity = true;
        rigidbody.constraints = RigidbodyConstraints.None;
        objCollider.transform.parent = null;
        Destroy(objCollider.gameObject, 1.5f);
    }
    /// <summary>
    /// Fills col when empty and otherwise overwrites colBackUp, so a third prey replaces the
    /// second. It waits one fixed step before posing the prey in GrabObject.
    /// </summary>
    IEnumerator DisappearEnemyOrAnimal(Collider collide)
    {
        if (!col)
        {
            col = collide;
        }
        else
        {
            colBackUp = collide;
        }
        yield return new WaitForFixedUpdate();
        GrabObject(collide);
    }

    void ShortAttack()
    {

    }

    void LongAttack()
    {

    }

    /// <summary>
    /// Hit effect 0.5 above the victim, then it moves the victim to the dying spot's X and Z, keeps
    /// its height, and switches off the AI rig's GameObject.
    /// </summary>
    void sharedCodewithoutMissionCount(Collider collide)
    {
        Vector3 temPos = new Vector3(collide.transform.position.x,
                                        collide.transform.position.y + 0.5f,
                                        collide.transform.position.z);
        Instantiate(Resources.Load("Effects/AttackEffect"), temPos, Quaternion.identity);
        collide.transform.position = new Vector3(DyingNPCPosition.position.x,
                                                 collide.transform.position.y,
                                                 DyingNPCPosition.transform.position.z);
        if (collide.GetComponentInChildren<RAIN.Core.AIRig>())
        {
            collide.GetComponentInChildren<RAIN.Core.AIRig>().transform.gameObject.SetActive(false);
        }
        // "ArmyManRagdoll" is tested before "ArmyMan", but both branches call ShooterDead on a
        // ShooterController, which must exist for either name.
        if (collide.name.Contains("ArmyManRagdoll"))
        {

            collide.GetComponent<ShooterController>().ShooterDead();
        }
        else if (collide.name.Contains("ArmyMan"))
        {

            collide.GetComponent<ShooterController>().ShooterDead();
        }
        else if (collide.name.Contains("BazookaSoldier"))
        {

            collide.GetComponent<BazookaManController>().ShooterDead();
        }

        // The death animation is set only when an Animator exists, and untagging keeps later scans
        // from picking the body up.
        if (collide.GetComponent<Animator>())
        {
            collide.GetComponent<Animator>().SetBool("Death", true);
        }
        collide.tag = "Untagged";

    }

    /// <summary>
    /// Counts mission progress and then does the same death handling as
    /// sharedCodewithoutMissionCount.
    /// </summary>
    void SharedCodeAnimalHuman(Collider collide)
    {
        // Trees count only in TREE_HIT levels, and the HUD updates only in that case.
        if (collide.CompareTag("Tree") && Constants.currentLevelType == Constants.LevelType.TREE_HIT)
        {
            Variables.currentMissionCount--;
            GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().setPreyCount();
        }
        else if (collide.CompareTag("Enemy"))
        {
            // In CAPTURE_PREY the two inner checks together cover soldiers and everyone else, so
            // every Enemy decrements the count exactly once. "BazookaSoldier2" matches the first
            // check and fails the second. The HUD refresh below runs for an Enemy whatever the
            // level type.
            if (Constants.currentLevelType == Constants.LevelType.CAPTURE_PREY)
            {
                if (collide.name.Contains("ArmyMan") || collide.name.Contains("BazookaSoldier"))
                {
                    Variables.currentMissionCount--;

                }
                if (Constants.currentLevelType == Constants.LevelType.CAPTURE_PREY)
                {
                    if (!collide.name.Contains("ArmyMan") && !collide.name.Contains("BazookaSoldier"))
                    {
                        Variables.currentMissionCount--;
                    }
                }
            }
            GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().setPreyCount();
        }


        Vector3 temPos = new Vector3(collide.transform.position.x,
                                        collide.transform.position.y + 0.5f,
                                        collide.transform.position.z);
        Instantiate(Resources.Load("Effects/AttackEffect"), temPos, Quaternion.identity);
        collide.transform.position = new Vector3(DyingNPCPosition.position.x,
                                                 collide.transform.position.y,
                                                 DyingNPCPosition.transform.position.z);
        if (collide.transform.GetComponentInChildren<RAIN.Core.AIRig>())
        {
            collide.GetComponentInChildren<RAIN.Core.AIRig>().transform.gameObject.SetActive(false);
        }
        // Unlike the sibling method there is no separate ragdoll test; "ArmyManRagdoll" names also
        // match "ArmyMan" here.
        if (collide.name.Contains("ArmyMan"))
        {

            collide.GetComponent<ShooterController>().ShooterDead();
        }
        else if (collide.name.Contains("BazookaSoldier"))
        {

            collide.GetComponent<BazookaManController>().ShooterDead();
        }

        if (collide.GetComponent<Animator>())
        {
            collide.GetComponent<Animator>().SetBool("Death", true);
        }
        collide.tag = "Untagged";
    }

    /// <summary>
    /// Runs 0.75 s after a car grab and expects GrabedObject to still hold that car with its
    /// Rigidbody.
    /// </summary>
    public void ThrowCar()
    {
        GrabedObject.GetComponent<Rigidbody>().isKinematic = false;
        Debug.Log("INSIDE tHROW");
        SingeltonBase<SoundManager>.Instance.playOtherSound(11); // Explosion sound
        SingeltonBase<SoundManager>.Instance.playOtherSound(5); // Car horn (Waa... wa.. waa)
        GrabedObject.transform.parent = null;
        // Impulse 40 along negative forward, stronger than the 25 a stomp gives.
        GrabedObject.GetComponent<Rigidbody>().AddForce(-transform.forward * 40, ForceMode.Impulse);
        pointsManager.updateScore(PointsManager.ScoreID.TrafficCar);
        // Colliders return 0.3 s after the throw so the car clears the creature first.
        // ActiveCollider then clears GrabedObject, while the player is still busy.
        Invoke("ActiveCollider", 0.3f);
        if (GrabedObject.transform.FindChild("Fire")) // only if the car has a child named "Fire"
        {
            GrabedObject.transform.FindChild("Fire").gameObject.SetActive(true);
        }

        // The destroy is delayed, so ActiveCollider can still reach the car 0.3 s later.
        Destroy(GrabedObject, 5);
    }

    void ActiveCollider()
    {
        // GetComponent returns one BoxCollider, so on a car with several, only that one is
        // switched back on.
        GrabedObject.GetComponent<BoxCollider>().enabled = true;
        GrabedObject = null;
    }

    public void ThrowHuman()
    {
        // Nothing happens if the held body's tag has changed since the grab, and in that case
        // GrabedObject stays set.
        if (GrabedObject.CompareTag("Human") || GrabedObject.CompareTag("Enemy"))
        {
            GrabedObject.transform.parent = null;
            // The held body must have a RagdollSetter. It is unparented first so the ragdoll falls
            // free instead of following GrabPoint.
            GrabedObject.GetComponent<RagdollSetter>().Kill();
            pointsManager.updateScore(PointsManager.ScoreID.Human);
            Destroy(GrabedObject, 5);
            // Retagging after the delayed Destroy still applies, and clearing GrabedObject lets
            // later sweeps and grabs treat the body like any other.
            GrabedObject.tag = "Untagged";
            GrabedObject = null;

        }

    }

}
