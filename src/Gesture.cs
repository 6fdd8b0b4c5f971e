/// <summary>
/// Five gesture kinds, plus none for the absence of one.
/// </summary>
public enum Gesture{
	none,
	up,
	down,
	left,
	right,
	click
}
