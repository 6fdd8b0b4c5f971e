using UnityEngine;

public class NotEnoughMoney : MonoBehaviour {

	private float myTime;
	
	// Update is called once per frame
	void Update () {
		myTime ++;
		if (myTime >= 100) {
			PanelManager.me.closeNotTime();
			myTime = 0;
		}
		
	}
}
