/*
 * Component whose Start and Update callbacks run no code.
 */
using UnityEngine;

public class LionMoveTemp : MonoBehaviour {

    void Start()
    {


	
	}


	void Update()
    {
       
    }
}
