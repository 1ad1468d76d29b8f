/*
 * Caps the fullscreen height at 1024 and keeps the aspect ratio, so 2048×1536 becomes 1365×1024
 * and smaller screens stay unchanged.
 */
using UnityEngine;

public static class ScreenResolution {
	public static void SetResolution() {
		float t_rate = 1024.0f / Screen.height;
		if(t_rate > 1.0f) { t_rate = 1.0f; }
		int t_width = (int)(Screen.width * t_rate);
		int t_height = (int)(Screen.height * t_rate);
		Screen.SetResolution(t_width,t_height,true,15);
	}
}
