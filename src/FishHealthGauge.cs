/*
 * Shows a world-space health bar above its parent that animates from the old to the new health
 * fraction and then fades out. ChangeHealth restarts both phases: m_timer runs the fill from 0
 * past 1, and then m_inactiveTimer counts down from 1 and doubles as the images' alpha.
 * AttachObject lifts the gauge to the grandparent. Once the fade has finished, the gauge is
 * re-parented under the given object at a tenth of the scale.
 */
using UnityEngine.UI;
using UnityEngine;

public class FishHealthGauge : MonoBehaviour
{
    private Canvas m_Canvas = default;
    [SerializeField] private Image m_FishHealth = default;
    [SerializeField] private Image[] m_HealthImages = default;

    private float m_nowHealth = default;
    private float m_afterHealth = default;
    private float m_maxHealth = default;

    private float m_timer = default;
    private float m_inactiveTimer = default;

    private GameObject m_attachObject = null;

    /// <summary>
    /// Offset above the parent's position.
    /// </summary>
    private Vector3 m_addPosition = new Vector3(0, 0.75f, 0);

    private void Start()
    {
        m_timer = 1;
        m_inactiveTimer = 1;
        m_Canvas = GetComponent<Canvas>();
        // The canvas renders against the main camera.
        m_Canvas.worldCamera = Camera.main;
        m_attachObject = null;
    }

    private void Update()
    {
        UpdateTimer();
        UpdateGauge();
        UpdateInactive();
        UpdatePosition();
    }

    private bool IsTimer() 
    { 
        // A value past 1 means the fill animation has finished.
        return m_timer > 1;
    }

    private bool IsInactiveTimer() 
    { 
        // A negative value means the fade-out has finished.
        return m_inactiveTimer < 0;
    }

    private void UpdatePosition() 
    { 
        if(IsInactiveTimer())
        { 
            return; 
        }
        if(m_attachObject == null)
        { 
            transform.position = transform.parent.transform.position + m_addPosition;
        }
        // Keeps the bar level whatever the parent's rotation.
        transform.rotation = Quaternion.identity;
    }

    private void UpdateTimer() 
    {
        if (IsTimer() == false)
        {
            // Together with the extra step in UpdateGauge, the fill advances at 3.5 units per
            // second, so it completes in about 0.29 s.
            m_timer += Time.deltaTime * 2.5f;
        }
        else
        {
            // Holding the timer at 1 keeps the final fill in place while the fade runs at 2.5
            // alpha per second.
            m_timer = 1;
            if (IsInactiveTimer() == false)
            {
                    m_inactiveTimer -= Time.deltaTime * 2.5f;
            }
            else
            {
                m_inactiveTimer = 0;
                if (m_attachObject != null)
                {
                    // Re-parenting waits until the gauge is fully faded, so the move is not
                    // visible.
                    transform.parent = m_attachObject.transform;
                    transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    m_attachObject = null;
                }
            }
        }
    }

    private void UpdateGauge() 
    {
        if(IsTimer()) 
        { 
            return; 
        }
        // Example: ChangeHealth(80, 50, 100) slides the fill from 0.8 to 0.5.
        m_FishHealth.fillAmount = Mathf.Lerp(m_nowHealth / m_maxHealth, m_afterHealth / m_maxHealth, m_timer);
        m_timer += Time.deltaTime;
    }

    private void UpdateInactive() 
    {
        if(IsInactiveTimer())
        { 
            return; 
        }
        foreach (var image in m_HealthImages)
        {
            // Keeps each image's colour and sets only its alpha from the fade counter.
            image.color = new Color(image.color.r, image.color.g, image.color.b, m_inactiveTimer);
        }
    }

    public void ChangeHealth(int _nowHealth, int _afterHealth, int _maxHealth) 
    {
        // Every change gives full opacity and a fresh fill animation.
        m_inactiveTimer = 1;
        m_timer = 0;
        m_nowHealth = (float)_nowHealth;
        m_maxHealth = (float)_maxHealth;
        m_afterHealth = (float)_afterHealth;
    }

    public void AttachObject(GameObject _object) 
    {
        // Pins the position before detaching, because UpdatePosition stops following the parent
        // while an object is pending.
        transform.position = transform.parent.transform.position + m_addPosition;
        m_attachObject = _object;
        transform.parent = transform.parent.parent.transform;
    }
}
