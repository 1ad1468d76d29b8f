using UnityEngine;

public class ToamiChild : MonoBehaviour
{
    public enum ToamiState
    {
        Idle,
        Open,
        Close
    }

    [SerializeField]
    private Vector3 m_TargetPosition;
    [SerializeField]
    private bool m_IsDelay;

    private Transform m_ParentTransform;

    ToamiState m_State;


    /// <summary>
    /// The authored local position, scaled by 1.5, becomes the open target, and the piece then
    /// starts collapsed at the parent's origin.
    /// </summary>
    private void Awake()
    {
        m_State = ToamiState.Idle;

        m_ParentTransform = transform.parent.transform;
        m_TargetPosition = (transform.localPosition * 1.5f);
        transform.localPosition = Vector3.zero;
    }

    private void Update()
    {
        Move();
    }

    public void SwitchAction(ToamiState _state) { m_State = _state; }

    /// <summary>
    /// The eases are per frame and so depend on frame rate. Idle snaps back at once because its
    /// factor is 1. Close settles at 20% of the open offset, not at zero. A delayed piece opens and
    /// closes at a tenth of the others' rate.
    /// </summary>
    private void Move()
    {
        float time = 1f;
        if (m_IsDelay) { time = 0.1f; }

        switch (m_State)
        {
            case ToamiState.Idle:
                transform.localPosition = Vector3.Lerp(
                    transform.localPosition,
                    Vector3.zero,1f);
                break;
            case ToamiState.Open:
                transform.localPosition = Vector3.Lerp(
                    transform.localPosition,
                    m_TargetPosition,0.035f * time);
                break;
            case ToamiState.Close:
                transform.localPosition = Vector3.Lerp(
                    transform.localPosition,
                    Vector3.Lerp(m_TargetPosition,Vector3.zero,0.8f),0.05f * time);
                break;
        }
    }
}
