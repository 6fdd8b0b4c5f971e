/*
 * Scrolls the main texture of an object named Sphere003 vertically, or one named Sphere004
 * horizontally, by one seventieth every 0.1 s, so frame 7 gives an offset of 0.1; any other name
 * does nothing. The static field holds the last started instance.
 */
using UnityEngine;

public class uvRoate : MonoBehaviour {

	public static uvRoate uvroate;
	
	private float nowFrame;
	private float stepTime;
	
	private float totalFrames = 70;
	
	void Start () {
		uvroate = this;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(this.gameObject.name == "Sphere003")
		{
			stepTime += Time.deltaTime;
			if(stepTime >= 0.1)
			{
				gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(0,1/totalFrames*nowFrame));
				nowFrame++;
				stepTime = 0;
			}
		}
		else if(this.gameObject.name == "Sphere004")
		{
			stepTime += Time.deltaTime;
			if(stepTime >= 0.1)
			{
				gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(1/totalFrames*nowFrame,0));
				nowFrame++;
				stepTime = 0;
			}
			
		}
	
	}
}
