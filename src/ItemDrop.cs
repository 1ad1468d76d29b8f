/*
 * Acts as a drop slot. While something is dragged over it, the slot previews the dragged image
 * half-transparent, and on exit it restores whatever sprite was placed. On drop it keeps the
 * sprite and hands off to the dropped object's PullOutNode or CaptureNode. main points to the last
 * instance that ran Awake, and Reset returns the slot to its starting sprite.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class ItemDrop : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public static ItemDrop main;

    public Image iconImage;
    /// <summary>
    /// Sprite actually placed; null until a drop, and what OnPointerExit falls back to.
    /// </summary>
    Sprite nowSprite;

    Sprite m_DefaultSprite;

    bool IsPut = false;

    void Awake()
    {
        main = this;
    }

    void Start()
    {
        m_DefaultSprite = iconImage.sprite;
        nowSprite = null;
        IsPut = false;
    }

    public void Reset()
    {
        // Does nothing until a drop has set IsPut.
        if (!IsPut)
        {
            return;
        }

        IsPut = false;
        iconImage.sprite = m_DefaultSprite;
        nowSprite = null;
    }

    public void OnPointerEnter(PointerEventData pointerEventData)
    {
        // Hovering without a drag changes nothing.
        if (pointerEventData.pointerDrag == null)
        {
            return;
        }

        var draggedItem = pointerEventData.pointerDrag.GetComponent<Image>();

        iconImage.sprite = draggedItem.sprite;
        iconImage.color = Vector4.one * 0.6f;
    }

    public void OnPointerExit(PointerEventData pointerEventData)
    {
        if (pointerEventData.pointerDrag == null)
        {
            return;
        }

        iconImage.sprite = nowSprite;

        if(nowSprite == null)
        {
            // With nothing placed the sprite is null and the image is made fully transparent.
            iconImage.color = Vector4.zero;
        }
        else
        {
            iconImage.color = Vector4.one;
        }
    }

    public void OnDrop(PointerEventData pointerEventData)
    {
        var draggedItem = pointerEventData.pointerDrag.GetComponent<Image>();

        iconImage.sprite = draggedItem.sprite;
        nowSprite = draggedItem.sprite;

        iconImage.color = Vector4.one;
        IsPut = true;

        // pointerDrag is the object the drag began on, not the copy ItemDrag makes, so its node
        // components are found here; an object with both node types runs both hand-offs.
        if (pointerEventData.pointerDrag.GetComponent<PullOutNode>())
        {
            pointerEventData.pointerDrag.GetComponent<PullOutNode>().SetItemBase();
            // アクションログ
            SoundVoiceManager.Instance.PlaySe("60");
            ActionLogCore.Instance.LatestAction("PondSetPump");
        }

        if (pointerEventData.pointerDrag.GetComponent<CaptureNode>())
        {
            pointerEventData.pointerDrag.GetComponent<CaptureNode>().SetItemBase();
            // アクションログ
            SoundVoiceManager.Instance.PlaySe("60");
            ActionLogCore.Instance.LatestAction("FrickSetCapture");
        }
    }
}
