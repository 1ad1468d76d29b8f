/*
 * Narrows the camera to a 3:4 width-to-height viewport centered horizontally; on 1920×1080 the
 * viewport is about 0.42 wide and starts at x 0.29.
 */
using UnityEngine;

public class ScreenRate : MonoBehaviour {
	void Start() {
        Camera _camera = gameObject.GetComponent<Camera>();
        float targetRatio = 0.75f;
        float currentRatio = Screen.width * 1.0f / Screen.height;
        float changeRatio = targetRatio / currentRatio;
        float adjustmentValue = (1 - changeRatio) / 2;
        _camera.rect = new Rect(adjustmentValue, 0, changeRatio, 1);
    }
	void Update () {
	
	}
}
