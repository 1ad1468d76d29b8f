/*
 * Exposes this point's position and a direction from it toward the world origin; the direction is
 * taken once, in Start, and is zero before then.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    Vector2 m_direction = Vector2.zero;

    void Start()
    {
        // Example: a position of (3, 4) gives a direction of (-3, -4). The vector is not
        // normalized and z is dropped.
        m_direction = Vector2.zero - (Vector2)transform.position;
    }

    public Vector3 Position
    {
        get
        {
            return transform.position;
        }
    }

    public Vector2 Direction
    {
        get
        {
            return m_direction;
        }
    }
}
