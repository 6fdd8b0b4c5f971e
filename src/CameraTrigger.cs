/*
 * Per-level camera, fog and jump settings, and a trigger that, on any entry, makes the camera use
 * level toLevel's settings and records that level on the player.
 */
using UnityEngine;
[System.Serializable]
public class CameraAttribute
{
    public Color fogColor;
    public float fogStart;
    public float fogEnd;
    public float distance = 35f;
    public float height = 5f;
    public float heightDamping = 30f;
    public float rotationDamping = 4f;
    public float cameraFarValue = 600f;
    public float jumpSpeed = 10;
}
public class CameraTrigger : MonoBehaviour
{
    public int toLevel;
    public CameraAttribute attribute;
    void OnTriggerEnter()
    {
        smoothfollow.self.SetCurAttribute(toLevel);
        Player.self.curLevel = toLevel;
    }

}
