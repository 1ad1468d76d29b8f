using UnityEngine;

/// <summary>
/// Lets an animation event on a child animator close the parent's current pop-up; the parent's
/// own coroutine then steps the queue on to the next one.
/// </summary>
public class FrickCharControl : MonoBehaviour
{
    [SerializeField] private FrickCharAnimation m_ParentControl = default;

    public void End() 
    {
        m_ParentControl.CancelAnim();
    }
}
