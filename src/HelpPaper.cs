/*
 * Help sheet that hides itself, with its children, when clicked.
 */
using UnityEngine;

public class HelpPaper : MonoBehaviour {
  void OnClick() {
    gameObject.SetActiveRecursively(false);
  }
}
