using UnityEngine;

/// <summary>
/// Keeps the crystal label current every frame, so purchases show at once.
/// </summary>
public class ChooseMyPanel : MonoBehaviour {
	public UILabel myMoney;
	// Update is called once per frame
	void Update () {
		myMoney.text = "$:"+PersistValues.self.CryStal;
	}
}
