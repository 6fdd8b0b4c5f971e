/*
 * Turns keyboard keys and single-finger swipes into player gestures, plus a few debug actions.
 * Only one key is handled per frame, in the order checked. For a swipe, the dot product of the
 * unit swipe direction with screen up decides vertical or horizontal, and the swipe must cover at
 * least 10 pixels along that axis. Frames with two or more touches are ignored.
 */
using UnityEngine;

public class Scoll : MonoBehaviour 
{
    private Vector2 mouse = Vector2.zero;
    private Vector2 mouseUp = Vector2.up;  		//鼠标初始位置、滑动方向

    private float angleValue = 0.6f;			//角度常数，例如45度

    private float length = 10;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            Player.self.SetGestureId(Gesture.left);
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            Player.self.SetGestureId(Gesture.up);
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Player.self.SetGestureId(Gesture.down);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            Player.self.SetGestureId(Gesture.right);
        }else if(Input.GetKeyDown(KeyCode.F))
        {
            Player.self.SlowGameTime();
        }
        else if (Input.GetKeyDown(KeyCode.P))
        {
            // Sets the acceleration timer directly to one second.
            Player.self.accelerationLastTime = 1;
         
        }
        else if (Input.GetKeyDown(KeyCode.O))
        {
            // Writes level 0 for the three power-up upgrade keys.
            PlayerPrefs.SetInt("80000_level", 0);
            PlayerPrefs.SetInt("80001_level", 0);
            PlayerPrefs.SetInt("80002_level", 0);
        }
        else if (Input.GetKeyDown(KeyCode.I))
        {
            PersistValues.self.CryStal += 5000;
            Debug.Log(PersistValues.self.CryStal);
        }
        int _touchCount = Input.touchCount;
        if(_touchCount==0)
        {
            return;
        }
        else if (_touchCount == 1)
        {
            Touch touch1 = Input.GetTouch(0);

            // The swipe start is where the touch began; the start is cleared only when a gesture
            // is sent.
            if (touch1.phase == TouchPhase.Ended && mouse!=Vector2.zero)
            {

                Vector2 pos = touch1.position;
                // A dot of 0.6 or more means within about 53 degrees of straight up. Example: a
                // start of (100,100) and an end of (60,110) give a dot of about 0.24, so the swipe
                // is horizontal, and 40 pixels leftward sends left.
                float angle = Vector2.Dot(mouseUp, (pos - mouse).normalized);
                if (angle >= angleValue)
                {
                    if (pos.y-mouse.y>=length)
                    {

                        Player.self.SetGestureId(Gesture.up);
                        mouse = Vector2.zero;
                    }

                }
                else if (angle <= -angleValue)
                {
                    if (mouse.y-pos.y >= length)
                    {
                        Player.self.SetGestureId(Gesture.down);
                        mouse = Vector2.zero;
                    }
                }
                else if (angle > -angleValue && angle < angleValue)
                {
                    if (mouse.x-pos.x >= length)
                    {
                        Player.self.SetGestureId(Gesture.left);
                        mouse = Vector2.zero;
                    }else if (pos.x - mouse.x >= length )
                    {
                        Player.self.SetGestureId(Gesture.right);
                        mouse = Vector2.zero;
                    }
                }
                
                
                
                
            }
            else if (touch1.phase == TouchPhase.Began)
            {
                // A touch that starts exactly at (0,0) is treated as having no start, because zero
                // marks an empty start.
                mouse =  touch1.position;
            }
           
        }
    }
	
}
