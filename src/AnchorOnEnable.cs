/*
 * Component whose OnEnable hook has an empty body, so enabling it changes nothing.
 */
using UnityEngine;

public class AnchorOnEnable : MonoBehaviour {

	void OnEnable () {
	
	}
}
