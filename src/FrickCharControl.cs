using UnityEngine;

/// <summary>
/// Lets an animation event on a child animator step the parent's pop-up queue.
/// </summary>
public class FrickCharControl : MonoBehaviour
{
    [SerializeField] private FrickCharAnimation m_ParentControl = default;

    public void End() 
    {
        m_ParentControl.NextAnimation();
    }
}
