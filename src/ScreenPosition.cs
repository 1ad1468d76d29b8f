/*
 * Caches the main camera's four screen corners in world space at Start; until then every property
 * returns zero.
 */
using UnityEngine;

public class ScreenPosition : SingletonMonoBehaviour<ScreenPosition> {

	private Vector2 m_leftTop;
	private Vector2 m_leftBottom;
	private Vector2 m_rightTop;
	private Vector2 m_rightBottom;

	private Camera m_camera;

	private void Awake() {
		m_camera = Camera.main;
	}

	private void Start () {
		m_leftBottom = m_camera.ScreenToWorldPoint(Vector3.zero);
		// The other corners mirror the bottom-left one through the origin, which is correct only
		// for a view centered on world (0,0). For example, (-3,-5) gives a right top of (3,5), a
		// left top of (-3,5) and a right bottom of (3,-5).
		m_rightTop = Reverse(m_leftBottom);
		m_leftTop = VerticalReverse(m_leftBottom);
		m_rightBottom = VerticalReverse(m_rightTop);
	}

	private Vector2 VerticalReverse(Vector2 v) {
        v.y *= -1;
        return v;
    }

	private Vector2 Reverse(Vector2 v) {
        v *= -1;
        return v;
    }

	public Vector2 LeftTop {
		get {
			return m_leftTop;
		}
	}

	public Vector2 LeftBottom {
		get {
			return m_leftBottom;
		}
	}

	public Vector2 RightTop {
		get {
			return m_rightTop;
		}
	}

	public Vector2 RightBottom {
		get {
			return m_rightBottom;
		}
	}
}
