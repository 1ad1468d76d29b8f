using UnityEngine;

/// <summary>
/// サークルエフェクト
/// </summary>
public class CircleEffect : MonoBehaviour
{

    // Update is called once per frame
    void Update ()
    {
        // The object turns 1 degree per frame, so its speed depends on the frame rate.
        transform.Rotate(0, 0, -1);
	}
}
