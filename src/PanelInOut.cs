/*
 * Slides this object from one anchor transform to the other in about 0.2 s, and shows or hides
 * panel groups around each slide. MoveLeft and MoveRight stop any running slide first, so a new
 * request interrupts the old one, and both coroutines reuse startTime as the slide's progress.
 */
using UnityEngine;
using System.Collections;

public class PanelInOut : MonoBehaviour {

	public Transform left;
	public Transform right;

	public bool moveLeft;
	public bool moveRight;


	public float startTime;

	public GameObject leftPanels;
	public GameObject rightPanels;

	public GameObject backBookPanel;

	/// <summary>
	/// Starts with the right group and the back panel hidden.
	/// </summary>
	void Awake(){
		rightPanels.SetActiveRecursively (false);
		backBookPanel.SetActiveRecursively (false);
	}

	void DisablePanels(){
		int count = transform.GetChildCount ();
		for(int i = 0;i<count;i++){
			transform.GetChild (i).gameObject.SetActiveRecursively(false);
		}
	}

	void MoveLeft(){
		StopAllCoroutines ();
		StartCoroutine (ExecuteMoveLeft ());
	}

	IEnumerator ExecuteMoveLeft(){
		startTime = 0;
		backBookPanel.SetActiveRecursively (true);
		while(startTime <= 1){
			// Vector3.Lerp clamps t, so the last step past 1 still lands exactly on the target.
			startTime = startTime + Time.deltaTime * 5;
			transform.position = Vector3.Lerp (right.position,left.position,startTime);
			yield return 1;
		}
		leftPanels.SetActiveRecursively (false);
	}
	void MoveRight(){
		StopAllCoroutines ();
		StartCoroutine (ExecuteMoveRight ());
	}
	
	/// <summary>
	/// Reverse slide; hides the side screens and back panel only after the slide ends, so they stay
	/// visible during it, and leaves the left panels shown.
	/// </summary>
	IEnumerator ExecuteMoveRight(){
		startTime = 0;
		while(startTime <= 1){
			startTime = startTime + Time.deltaTime * 5;
			transform.position = Vector3.Lerp (left.position,right.position,startTime);
			yield return 1;
		}
		DisablePanels ();
		leftPanels.SetActiveRecursively (true);
	}
}
