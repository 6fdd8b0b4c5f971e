/*
 * On the first trigger entry it starts its StubControl and eases itself toward local (0, 0.3, 0).
 * Later entries are ignored until the object is enabled again, which puts it back at its local
 * origin.
 */
using UnityEngine;

public class StubTrigger : MonoBehaviour
{

    public StubControl stubController;

    bool actived;
    float startTime;
    Vector3 targetPos = new Vector3(0, 0.3f,0);

    void OnEnable() 
    {
        this.transform.localPosition = Vector3.zero;
        this.actived = false;
    }

    void Update()
    {
        if (!this.actived)
        {
            return;
        }
        startTime += Time.deltaTime * 5;

        // Lerping from the current position with a factor that grows by 5 per second makes the
        // motion ease and settle on targetPos within 0.2 seconds.
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, targetPos, startTime);

    }

    void OnTriggerEnter()
    {
        if (this.actived)
        {
            return;
        }
        this.actived = true;
        startTime = 0;
        this.stubController.Active();
    }
}
