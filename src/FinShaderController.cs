/*
 * Places and textures a fin sprite from fin data and, while its move flag is on, advances a time
 * value in its own material every frame.
 */
using UnityEngine;

public class FinShaderController : MonoBehaviour,IReferData<FinData>
{
    private Material m_mat;
    public bool m_IsMove;
    private const string TIME = "_Second";
    private float m_time = 0.5f;
    
    private void Awake()
    {
        // Reading material gives this renderer its own material instance, so the time set here
        // affects only this fin.
        m_mat = GetComponent<Renderer>().material;
    }
    private void Update()
    {
        if (m_IsMove)
        {
            m_time += Time.deltaTime;
            m_mat.SetFloat(TIME, m_time);
        }
    }

    public void ReferData(FinData _data)
    {
        var renderer = GetComponent<SpriteRenderer>();
        if (_data.m_sprite == null)
        {
            renderer.sprite = null;
            // With no sprite, the position and sorting order are left as they were.
            return;
        }
        transform.SetTransformLocalPosition(_data.m_transform);
        renderer.sprite = _data.m_sprite;
        renderer.sortingOrder = _data.m_orderinLayer;
    }
}
