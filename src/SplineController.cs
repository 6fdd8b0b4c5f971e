/*
 * Reads the children's positions into points once Setup is called, then getPoint walks the curve
 * between them; Setup must run before getPoint, and the default mode needs at least two children.
 */
using UnityEngine;

/// <summary>
/// A smooth path (Catmull-Rom) through the child transforms, in order.
/// </summary>
public class SplineController : MonoBehaviour
{
    public eEndPointsMode endPointsMode = eEndPointsMode.AUTO;

    private Vector3[] points;

    /// <summary>
    /// Reads the nodes, with the control points the end mode gives.
    /// </summary>
    public void Setup()
    {
        int count = this.transform.GetChildCount();
        Vector3[] nodes = new Vector3[count];
        for (int i = 0; i < count; i++)
        {
            nodes[i] = this.transform.GetChild(i).position;
        }
        switch (this.endPointsMode)
        {
            case eEndPointsMode.AUTOCLOSED:
                this.points = new Vector3[count + 3];
                for (int i = 0; i < count + 3; i++)
                {
                    // Wraps around so the loop closes: with three nodes this gives 2,0,1,2,0,1,
                    // three segments ending back at the first node.
                    this.points[i] = nodes[(i + count - 1) % count];
                }
                break;
            case eEndPointsMode.EXPLICIT:
                this.points = nodes;
                break;
            default:
                this.points = new Vector3[count + 2];
                nodes.CopyTo(this.points, 1);
                // Mirrors the second node through the first, e.g. (1,0,0) through (0,0,0) gives
                // (-1,0,0), so the curve starts exactly at the first node.
                this.points[0] = nodes[0] * 2 - nodes[1];
                this.points[count + 1] = nodes[count - 1] * 2 - nodes[count - 2];
                break;
        }
    }

    /// <summary>
    /// t from 0 to 1 runs over the whole path.
    /// </summary>
    public Vector3 getPoint(float t)
    {
        int segments = this.points.Length - 3;
        float u = Mathf.Clamp01(t) * segments;
        // At t=1, u equals segments; the cap keeps i in range, with s=1 landing on the last node.
        int i = Mathf.Min((int)u, segments - 1);
        float s = u - i;

        Vector3 p0 = this.points[i];
        Vector3 p1 = this.points[i + 1];
        Vector3 p2 = this.points[i + 2];
        Vector3 p3 = this.points[i + 3];
        // Gives p1 at s=0 and p2 at s=1.
        return 0.5f * (p1 * 2 + (p2 - p0) * s + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (s * s) + (p1 * 3 - p0 - p2 * 3 + p3) * (s * s * s));
    }
}
