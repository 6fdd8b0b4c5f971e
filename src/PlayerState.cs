using UnityEngine;

/// <summary>
/// Player lifecycle states; PanelManager allows pausing only in normal.
/// </summary>
public enum PlayerState{
	initing,
	normal,
	idle,
	dead,
	pause
}
