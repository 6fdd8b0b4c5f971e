using UnityEngine;

/// <summary>
/// Component with empty Unity callbacks; it adds no behaviour.
/// </summary>
public class ChildPanelUtil : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
}
