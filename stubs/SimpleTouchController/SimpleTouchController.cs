// Stand-in for the Simple Touch Controller package: an on-screen joystick, a MonoBehaviour on a
// UI RectTransform. It reads UnityEngine.Input's mouse (one finger): a press that begins inside
// its rect takes the stick; while the finger is held, GetTouchPosition is the finger's offset from
// the rect's centre divided by the half size, kept within the unit circle (-1..1 on each axis);
// it is zero when the stick is not touched. Screen points map to the rect as on an overlay canvas.
using UnityEngine;

public class SimpleTouchController : MonoBehaviour
{
    bool m_Touched;
    Vector2 m_Position;

    public Vector2 GetTouchPosition
    {
        get
        {
            Refresh();
            return m_Touched ? m_Position : Vector2.zero;
        }
    }

    void Update() { Refresh(); }

    // Reads the input state of this frame; calling it again in the same frame gives the same state.
    void Refresh()
    {
        var rect = transform as RectTransform;
        if (rect == null || !Input.GetMouseButton(0))
        {
            m_Touched = false;
            return;
        }
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, Input.mousePosition, null, out local);
        var r = rect.rect;
        float halfWidth = r.width / 2f, halfHeight = r.height / 2f;
        if (halfWidth <= 0f || halfHeight <= 0f)
        {
            m_Touched = false;
            return;
        }
        var offset = new Vector2((local.x - (r.x + halfWidth)) / halfWidth, (local.y - (r.y + halfHeight)) / halfHeight);
        if (Input.GetMouseButtonDown(0)) { m_Touched = Mathf.Abs(offset.x) <= 1f && Mathf.Abs(offset.y) <= 1f; }
        if (m_Touched) { m_Position = offset.magnitude > 1f ? offset.normalized : offset; }
    }
}
