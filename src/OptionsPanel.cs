/*
 * Component whose OpenHomeWeb method opens a fixed web page in the platform browser.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour {

	void OpenHomeWeb(){
		Application.OpenURL ("http://home.example");
	}
}
