/*
 * Lets a UI image be dragged by showing a copy of it on a canvas, following the pointer while the
 * original is dimmed. OnBeginDrag creates the copy, OnDrag moves it, and OnEndDrag restores the
 * original's colour and destroys the copy. The drop itself is handled by the receiver, such as
 * ItemDrop.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(Image))]
public class ItemDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private GameObject draggingObject;
    private Canvas m_canvas;

    private void Start()
    {
        // When both windows exist, FrickWindow's canvas wins because it is assigned second; with
        // neither, m_canvas stays null.
        if(ItemWindow.main != null)
        {
            m_canvas = ItemWindow.main.GetComponent<Canvas>();
        }

        if(FrickWindow.main != null)
        {
            m_canvas = FrickWindow.main.m_ItemWindowCanvas;
        }
    }

    public void OnBeginDrag(PointerEventData pointerEventData)
    {
        CreateDragObject();

        draggingObject.transform.position = pointerEventData.position;
    }

    public void OnDrag(PointerEventData pointerEventData)
    {
        Vector2 position = Vector2.zero;

        Camera gui = Camera.main;
        Camera main = Camera.main;

        RectTransform CanvasRect = m_canvas.GetComponent<RectTransform>();

        // The mouse position is taken to world space and back to screen space with Camera.main,
        // then into the canvas rect's local space, which becomes the copy's localPosition.
        Vector3 ray = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector2 ViewportPosition = RectTransformUtility.WorldToScreenPoint(main, ray);

        RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasRect, ViewportPosition, gui, out position);
        draggingObject.GetComponent<RectTransform>().localPosition = position;
    }

    public void OnEndDrag(PointerEventData pointerEventData)
    {
        // Sets plain white, not the colour the image had before it was dimmed.
        this.gameObject.GetComponent<Image>().color = Vector4.one;
        Destroy(draggingObject);
    }

    private void CreateDragObject()
    {
        // Clones the whole object with its components, then puts it under the canvas as last
        // sibling so it draws above the other children.
        draggingObject = Instantiate(this.gameObject, transform.position, Quaternion.identity);
        draggingObject.transform.SetParent(m_canvas.transform);
        draggingObject.transform.SetAsLastSibling();
        draggingObject.transform.localScale = Vector3.one;

        var canvasGroup = draggingObject.AddComponent<CanvasGroup>();
        // Lets raycasts pass through the copy to the slot beneath it, so that slot receives the
        // enter, exit and drop events.
        canvasGroup.blocksRaycasts = false;

        var draggingObjectImage = draggingObject.GetComponent<Image>();
        var orisinalObjectImage = GetComponent<Image>();

        draggingObjectImage.sprite = orisinalObjectImage.sprite;
        draggingObjectImage.rectTransform.sizeDelta = orisinalObjectImage.rectTransform.sizeDelta;
        draggingObjectImage.color = orisinalObjectImage.color;
        draggingObjectImage.material = orisinalObjectImage.material;

        // 元の画像を半透明にして位置を把握しやすくする
        this.gameObject.GetComponent<Image>().color = Vector4.one * 0.6f;
    }
}
