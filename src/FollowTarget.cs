/*
 * Keeps this object at a fixed offset from a target on every frame and can also copy the target's
 * rotation; an object with a camera keeps its own z, so it stays at its depth.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
	[Tooltip( "追いかける対象" )]
	public Transform m_target;

	[Tooltip( "positionの補正" )]
	public Vector3 m_offset;

	[Tooltip( "回転も同期させるかどうか" )]
	public bool m_isRotateSync = false;

    public bool m_offsetStartDistance = false;

    bool m_isCamera = false;

    private void Start()
    {
        if( m_offsetStartDistance )
        {
            // Takes the offset from the starting layout and replaces the inspector value, so the
            // object keeps its initial distance from the target.
            m_offset = transform.position - m_target.position;
        }

        var cam = GetComponent<Camera>();
        if( cam != null )
        {
            m_isCamera = true;
        }
    }

    void Update()
	{
		RotateSync();
        if( m_isCamera )
        {
            transform.position = new Vector3( m_target.position.x + m_offset.x, m_target.position.y + m_offset.y, transform.position.z );
            return;
        }
        transform.position = m_target.position + m_offset;
    }

    void RotateSync()
	{
		if ( !m_isRotateSync )
		{
			return;
		}

		transform.rotation = m_target.rotation;
	}
}
