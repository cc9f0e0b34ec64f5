/*
 * Runs a head-butt attack for the parent player. attackObjects finds the first Enemy within 4
 * units or Tree within 3 units and fires the ButHead trigger. It then stops collision between that
 * target's solid box colliders and the parent's collider, and scores the hit through the Manager
 * object's PointsManager. An enemy is frozen and passed to a coroutine that stores it; a tree gets
 * an impulse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ElephantController : MonoBehaviour {

    Animator PlayerAnim;
    Collider col;
    Collider colBackUp;
	Transform DyingNPCPosition;
	public bool isStealthActive;
	PointsManager updatePoints;

	void Awake () {
        PlayerAnim = transform.parent.GetComponent<Animator>();
		updatePoints = GameObject.FindWithTag("Manager").GetComponent<PointsManager>();
        DyingNPCPosition = GameObject.Find("DyingNPCPosition").transform;
		isStealthActive = false;
	}
	void Start () {
	}

	void Update () {
	}

	public void attackObjects() {
		// The sphere is centred one unit ahead with radius 8. The distance checks below measure
		// from this object itself, so only closer targets count.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position+transform.forward, 8f);
		bool isPoints=false;
        for (int i = 0; i < hitColliders.Length; i++) {
			if ((hitColliders [i].CompareTag ("Enemy") && Vector3.Distance(transform.position,hitColliders[i].transform.position) < 4f) || (hitColliders [i].CompareTag ("Tree") && Vector3.Distance(transform.position,hitColliders[i].transform.position) < 3f)) {
				PlayerAnim.SetTrigger ("ButHead");
				Invoke ("ResetMoveControl", 3.2f);
				// On level 0, the attack prompt image and text are hidden once a hit lands.
				if (UserPrefs.currentLevel == 0) {
					GameObject.Find ("AttackNowImage").GetComponent<Image> ().enabled = false;
					GameObject.Find ("AttackNowText").GetComponent<Text> ().enabled = false;
				}
                //Disable box colliders which are not trigger
				BoxCollider[] boxColl = hitColliders[i].GetComponents<BoxCollider>();
				for (int j = 0; j < boxColl.Length; j++)
				{
					if (!boxColl[j].isTrigger)
					{
						Physics.IgnoreCollision(boxColl[j], transform.parent.GetComponent<Collider>());
					}
				}
			} else {
				continue;
			}

			// Only the first target in reach is scored, since every branch breaks.
			if (hitColliders [i].CompareTag ("Enemy")) {
				updatePoints.updateScore(PointsManager.ScoreID.Human);
				isPoints = true;
				hitColliders[i].GetComponent<PerformanceOptimization>().enabled=false;
				hitColliders[i].GetComponent<Rigidbody>().isKinematic=true;
				StartCoroutine (DisappearEnemyOrAnimal (hitColliders [i]));
				break;
			} else if (hitColliders [i].CompareTag ("Tree")) {
				updatePoints.updateScore(PointsManager.ScoreID.Tree);
				isPoints = true;
				hitColliders [i].GetComponent<Rigidbody> ().AddForce (-transform.forward * 30f, ForceMode.Impulse);
				break;
			} else {
				break;
			}
		}
		
    }

    /// <summary>
    /// Keeps the first collider in col and each later one in colBackUp, overwriting it each time,
    /// then waits one fixed step.
    /// </summary>
    IEnumerator DisappearEnemyOrAnimal(Collider collide) {
        if (!col)
        {
            col = collide;
        }
        else {
            colBackUp = collide;
        }

        yield return new WaitForFixedUpdate();
    }

	// Ends the head-butt attack, 3.2 s after it started.
	void ResetMoveControl() {
		Variables.isAttack = false;
	}
}
