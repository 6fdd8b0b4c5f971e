using UnityEngine;

/// <summary>
/// How an object following a curve is rotated.
/// </summary>
public enum eOrientationMode
{
	NODE,		//Node rotation (except rotation z)
	TANGENT		//Tangent to curve
}

public enum eWrapMode
{
	ONCE,		//Run once then stop
	LOOP        //Run once then go back to start
}
