/*
 * Shows the positions read from two SimpleTouchController components as text, and rewrites both
 * labels every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTouches : MonoBehaviour
{

    public Text leftText;
    public Text rightText;

    public SimpleTouchController leftController;
    public SimpleTouchController rightController;

    /// <summary>
    /// All four references must be assigned in the inspector, since this method reads each of them
    /// every frame.
    /// </summary>
    void Update()
    {
        leftText.text = "Left Touch:" + 
                       "\nx: " + leftController.GetTouchPosition.x + 
                       "\ny: " + leftController.GetTouchPosition.y;

        rightText.text = "Right Touch:" +
                       "\nx: " + rightController.GetTouchPosition.x +
                       "\ny: " + rightController.GetTouchPosition.y;

    }

}
