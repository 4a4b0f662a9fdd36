/*
 * Turns the first touch into a left or right press by setting StaticCollection flags that
 * PlayerControls consumes. The screen is split at half its width.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour
{
    float screenWidthHalf;

    void OnEnable()
    {
        // Integer half of the width, taken once on enable; a width of 1080 gives 540, so touches
        // with x below 540 count as left.
        screenWidthHalf = Screen.width / 2;
    }

    //InputKeydown left or right -> update -> lateupdate
    void Update()
    {
        // ArgumentException raised while reading touch 0 is caught and ignored below, so such
        // frames set no flag.
        try
        {
            if (StaticCollection._allowPlayerMovement)
            {
                //check whether player pressed left or right side of screen
                if ((Input.GetTouch(0)).position.x < screenWidthHalf)
                {
                    // Only a touch in its Began phase sets the flag, so holding a finger down
                    // yields a single press.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        StaticCollection._leftTouchInput = true;
                    }
                }
                else if ((Input.GetTouch(0).position.x >= screenWidthHalf))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        StaticCollection._rightTouchInput = true;
                    }
                }
            }

        }
        catch (System.ArgumentException)
        {
        }
    }
}
