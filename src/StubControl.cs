/*
 * Once Active runs, tilts the object about local x back and forth between 0 and -180 degrees at
 * 100 degrees per second; each enable makes it idle and upright again.
 */
using UnityEngine;

public class StubControl : MonoBehaviour {
    bool actived = false;
    float startTime;

    void OnEnable()
    {
        this.actived = false;
        this.transform.localRotation = Quaternion.identity;
    }

	void Update () {
        if (!actived)
        {
            return;
        }
        startTime += Time.deltaTime * 100;

        this.transform.localRotation = Quaternion.Euler(-Mathf.PingPong(startTime, 180), 0, 0);
	}

    public void Active()
    {
        this.actived = true;
        this.startTime = 0;
    }
}
