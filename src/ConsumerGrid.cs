using UnityEngine;

/// <summary>
/// Component holding a prefab field, with empty callbacks.
/// </summary>
public class ConsumerGrid : MonoBehaviour {
  public GameObject prefab;
	
  // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
