/*
 * Each frame, places this object a quarter of the way from m_Point toward (0, -4, -1).
 */
using UnityEngine;

public class ToamiRealyPoint : MonoBehaviour
{
    [SerializeField]
    private Transform m_Point;

    private void Update()
    {
        LerpMove();
    }

    private void LerpMove()
    {
        Vector3 pos = Vector3.Lerp(m_Point.position, new Vector3(0, -4f, -1f), 0.25f); 
        transform.position = pos;
    }
}
