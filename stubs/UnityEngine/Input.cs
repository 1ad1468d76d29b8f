// Stand-in for Unity's Input, Camera and RectTransformUtility. Input has no device: the host sets
// the mouse (one finger) and keys through Press/Move/Release/PressKey, and a press or release is
// seen for one frame, as Unity reports it. A press on a collider sends it OnMouseDown. The camera
// is orthographic: screen pixels map to world units through orthographicSize.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Space = 32, Alpha9 = 57, A = 97, D = 100, I = 105, J = 106, O = 111, P = 112, U = 117, V = 118 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool s_Held, s_Down, s_Up, s_PendingDown, s_PendingUp;
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return s_Held || s_Up ? 1 : 0; } }

        /// <summary> Host: the finger goes down at a screen position (seen from the next frame). </summary>
        public static void Press(Vector2 screen) { mousePosition = screen; s_PendingDown = true; }
        /// <summary> Host: the finger moves. </summary>
        public static void Move(Vector2 screen) { mousePosition = screen; }
        /// <summary> Host: the finger lifts (seen from the next frame). </summary>
        public static void Release() { s_PendingUp = true; }
        /// <summary> Host: a key is pressed for one frame. </summary>
        public static void PressKey(KeyCode key) { s_PendingKeys.Add(key); }

        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) { throw new ArgumentException("Index out of bounds."); }
            return new Touch { fingerId = 0, position = mousePosition, phase = s_Down ? TouchPhase.Began : s_Up ? TouchPhase.Ended : TouchPhase.Moved };
        }

        internal static void FrameMessages()
        {
            if (s_PendingDown) { s_Down = s_Held = true; s_PendingDown = false; }
            else if (s_PendingUp) { s_Up = true; s_Held = false; s_PendingUp = false; }
            s_Keys.UnionWith(s_PendingKeys);
            s_PendingKeys.Clear();
            if (s_Down && Camera.main != null)
            {
                var hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(mousePosition));
                if (hit != null) { Engine.Send(hit.gameObject, "OnMouseDown", null); }
            }
        }

        internal static void EndFrame()
        {
            s_Down = s_Up = false;
            s_Keys.Clear();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        /// <summary> The viewport part of the screen, kept as set. </summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        /// <summary> The first enabled camera tagged MainCamera. </summary>
        public static Camera main
        {
            get { return Engine.LiveObjects().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            var p = transform.position;
            return new Vector3(p.x + (screen.x - Screen.width / 2f) * UnitsPerPixel, p.y + (screen.y - Screen.height / 2f) * UnitsPerPixel, p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var p = transform.position;
            return new Vector3((world.x - p.x) / UnitsPerPixel + Screen.width / 2f, (world.y - p.y) / UnitsPerPixel + Screen.height / 2f, world.z - p.z);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
