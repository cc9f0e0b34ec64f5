/*
 * Sounds the main camera's AudioSource when a Car-tagged collider enters this trigger, unless
 * paused, muted or points are negative.
 */
using UnityEngine;

public class HornAlert : MonoBehaviour {

  private AudioSource source;

	public static bool gamePaused = false;


	// Use this for initialization
	void Start () {
	  source = Camera.main.GetComponent<AudioSource>();
		
	}



    void OnTriggerEnter(Collider collide)
    {
	     if(collide.CompareTag("Car") && !source.isPlaying && Variables.points >=0 && UserPrefs.isSound && !gamePaused)
       {		
				source.Play ();
       }

	if (gamePaused) {
			
				source.Stop();
			}



	// Runs after Play, so a horn started by this same entry is silenced once points reach the
	// level target.
	if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel]) {
			
			source.Stop();
		}
    }


}
