using UnityEngine;

/// <summary>
/// How curve end control points are obtained.
/// </summary>
public enum eEndPointsMode
{
	AUTO,		//Mirror point at the other end
	AUTOCLOSED,	//No end point needed
	EXPLICIT    //Use 2 last node (hull)
}
