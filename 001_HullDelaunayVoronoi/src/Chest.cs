/*
 * Situation subclass whose own Unity callbacks are empty, so its behaviour comes from Situation.
 */
using UnityEngine;

public class Chest : Situation {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
