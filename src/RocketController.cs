/*
 * A homing rocket that accelerates toward the player and explodes on contact. Awake sets the
 * speed, acceleration and a strong turn rate, schedules StopSeeking to weaken turning after half a
 * second, and destroys the rocket after ten seconds in any case. Start finds the target, Update
 * steers and moves the rocket until it explodes, and OnTriggerEnter applies the hit.
 */
using UnityEngine;

public class RocketController : MonoBehaviour
{
	// Public Members
	[SerializeField]
	private GameObject rocketExplosionEffect;
	
	// Private Members
	private GameObject playerObject;
	private Transform playerTransform;
	private Transform rocketTransform;
	
	private float translateSpeed;
	private float accelerationRate;
	private float turnSpeed;
	
	private bool isExploded;
	
	void Awake()
	{
		this.rocketTransform = transform;
		
		this.translateSpeed = 20f; 
		this.accelerationRate = 5f;
		this.turnSpeed = 2f;
		
		this.isExploded = false;
		
		Invoke("StopSeeking", 0.5f);
		Destroy(this.gameObject, 10f);
	}
	
	// Use this for initialization
	void Start ()
	{
		this.playerObject = GameObject.FindWithTag("Player");
		// Aims at the player's first child transform rather than at the tagged root.
		this.playerTransform = playerObject.transform.GetChild(0);

		// Sound
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY) && UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.playOtherSound(7);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!this.isExploded)
		{
			// Speed grows linearly from 20 at launch; after 2 seconds it is 20 + 2 × 5 = 30 units
			// per second.
			this.translateSpeed += Time.deltaTime*this.accelerationRate;
			UtilityFunctions.lookAtTarget(this.rocketTransform, playerTransform, this.turnSpeed);
			this.rocketTransform.Translate(0, 0, Time.deltaTime*this.translateSpeed);
		}
	}
	
	void StopSeeking()
	{
		// Drops the turn rate from 2 to 0.1, so steering toward the player is much weaker after
		// the first half second.
		this.turnSpeed = 0.1f;
	}
	
	void OnTriggerEnter(Collider obj)
	{
		// Only the tagged player object counts as a hit. A player ID other than 0, 1 or 2 gets no
		// health change, but the hit animation and destruction still happen.
		if(obj.gameObject.Equals(this.playerObject))
		{
			isExploded = true;
			Instantiate(this.rocketExplosionEffect, transform.position, Quaternion.identity);
			// Hulk
			if (UserPrefs.playerID.Equals(0)) {
				obj.GetComponent<PlayerController>().setHealth(.1f);
			}
			// Iron
			else if (UserPrefs.playerID.Equals(1)) {
				obj.GetComponent<PlayerController>().setHealth(.075f);
			}
			// Thor
			else if (UserPrefs.playerID.Equals(2)) {
				obj.GetComponent<PlayerController>().setHealth(.05f);
			}


			// Sound
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY) && UserPrefs.isSound) {
				SingeltonBase<SoundManager>.Instance.playOtherSound(6);
			}
			

			obj.GetComponent<PlayerController>().playHitAnimation();
			Destroy(gameObject);
		}
	}
}
