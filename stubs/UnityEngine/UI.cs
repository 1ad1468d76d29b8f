// Stand-in for Unity's uGUI (UnityEngine.UI) and UnityEngine.EventSystems: graphics that keep the
// values set on them, and an event system that, from the host's pointer (UnityEngine.Input),
// finds the UI graphic under it (its RectTransform's rect around its position) and sends the
// pointer, click, drag and drop events; a button runs its onClick when clicked.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public GameObject pointerDrag { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerEnter { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        PointerEventData m_Pointer;
        bool m_Dragging;

        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) { current = null; } }

        /// <summary> Whether the pointer is over a UI graphic that takes raycasts. </summary>
        public bool IsPointerOverGameObject(int pointerId) { return RaycastUI(Input.mousePosition) != null; }
        public bool IsPointerOverGameObject() { return IsPointerOverGameObject(-1); }

        /// <summary> The topmost raycast-target graphic under a screen point (the last drawn wins). </summary>
        public static GameObject RaycastUI(Vector2 screen)
        {
            // When several graphics are hit, the one that comes last from Engine.LiveObjects and
            // GetComponents wins; nothing is sorted by canvas sorting order or hierarchy depth, as
            // Unity's GraphicRaycaster does.
            GameObject hit = null;
            foreach (var g in Engine.LiveObjects().SelectMany(o => o.GetComponents<UI.Graphic>()))
            {
                if (g.isActiveAndEnabled && g.raycastTarget && g.GetComponentInParent<CanvasGroup>()?.blocksRaycasts != false && g.Contains(screen))
                {
                    hit = g.gameObject;
                }
            }
            return hit;
        }

        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                if (t.GetComponent<T>() != null) { return t.gameObject; }
            }
            return null;
        }

        static void Execute<T>(GameObject go, System.Action<T> call)
        {
            var target = Handler<T>(go);
            if (target == null) { return; }
            foreach (var h in target.GetComponents<T>().ToList()) { call(h); }
        }

        void Update()
        {
            Vector2 pos = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                var under = RaycastUI(pos);
                m_Pointer = new PointerEventData { position = pos, pointerPress = under, pointerEnter = under };
                m_Dragging = false;
                Execute<IPointerEnterHandler>(under, h => h.OnPointerEnter(m_Pointer));
                return;
            }
            if (m_Pointer == null) { return; }
            // Any movement at all while the button is held starts a drag here, whereas Unity waits
            // until the pointer has moved past the event system's drag threshold.
            bool moved = (pos - m_Pointer.position).magnitude > 0f;
            m_Pointer.position = pos;
            // Enter and exit events are sent only on press, while dragging and on release; Unity
            // also sends them when the mouse merely hovers with no button down.
            if (Input.GetMouseButton(0) && moved)
            {
                if (!m_Dragging)
                {
                    m_Dragging = true;
                    m_Pointer.pointerDrag = Handler<IDragHandler>(m_Pointer.pointerPress) ?? Handler<IBeginDragHandler>(m_Pointer.pointerPress);
                    Execute<IBeginDragHandler>(m_Pointer.pointerDrag, h => h.OnBeginDrag(m_Pointer));
                }
                Execute<IDragHandler>(m_Pointer.pointerDrag, h => h.OnDrag(m_Pointer));
                var under = RaycastUI(pos);
                if (under != m_Pointer.pointerEnter)
                {
                    Execute<IPointerExitHandler>(m_Pointer.pointerEnter, h => h.OnPointerExit(m_Pointer));
                    m_Pointer.pointerEnter = under;
                    Execute<IPointerEnterHandler>(under, h => h.OnPointerEnter(m_Pointer));
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                var under = RaycastUI(pos);
                if (m_Dragging)
                {
                    if (m_Pointer.pointerDrag != null) { Execute<IDropHandler>(under, h => h.OnDrop(m_Pointer)); }
                    Execute<IEndDragHandler>(m_Pointer.pointerDrag, h => h.OnEndDrag(m_Pointer));
                }
                else if (Handler<IPointerClickHandler>(under) == Handler<IPointerClickHandler>(m_Pointer.pointerPress))
                {
                    Execute<IPointerClickHandler>(under, h => h.OnPointerClick(m_Pointer));
                }
                Execute<IPointerExitHandler>(m_Pointer.pointerEnter, h => h.OnPointerExit(m_Pointer));
                m_Pointer = null;
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        static readonly Material s_DefaultMaterial = new Material("Default UI Material");
        Material m_Material;

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary> Unity hands out one shared default material where none is set. </summary>
        public Material material { get { return m_Material ?? s_DefaultMaterial; } set { m_Material = value; } }

        /// <summary> Whether a screen point lies in this graphic's rect (canvas units are screen pixels). </summary>
        internal bool Contains(Vector2 screen)
        {
            var r = rectTransform.rect;
            var min = transform.TransformPoint(new Vector3(r.x, r.y, 0f));
            var max = transform.TransformPoint(new Vector3(r.x + r.width, r.y + r.height, 0f));
            return screen.x >= Mathf.Min(min.x, max.x) && screen.x <= Mathf.Max(min.x, max.x)
                && screen.y >= Mathf.Min(min.y, max.y) && screen.y <= Mathf.Max(min.y, max.y);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginVertical { Bottom, Top }

        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public int fillOrigin { get; set; }
        public float fillAmount { get { return m_Fill; } set { m_Fill = Mathf.Clamp01(value); } }
        float m_Fill = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public void SetNativeSize()
        {
            if (texture != null) { rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [System.Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) { onClick.Invoke(); }
        }
    }

    public class Slider : Selectable
    {
        [System.Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Value;
        /// <summary>
        /// Changing minValue or maxValue does not re-clamp the current value here, unlike Unity's
        /// Slider, which clamps the value again when a bound changes.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get { return m_Value; }
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value) { return; }
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        [System.Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool m_IsOn;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (value == m_IsOn) { return; }
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
