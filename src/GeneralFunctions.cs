/*
 * Provides a parameterless public method that destroys the GameObject this component is on.
 */
using UnityEngine;

public class GeneralFunctions : MonoBehaviour {
	
	public void Destroy() {
		Destroy(gameObject);
	}
	
}
