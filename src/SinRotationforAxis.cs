/*
 * Rocks this object about one axis for as long as it lives, either through
 * RotationController.SinRotate or by setting an angle that swings between 0 and the range. Start
 * picks the mode once, RotateEnd stops it for good and SetRotateMagni scales the speed.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(RotationController))]
public class SinRotationforAxis : MonoBehaviour
{
    [Header("回転軸")]
    public RotateAxis m_axis;
    [Header("回転の速さ")]
    public float m_speed = 10;
    [Header("±で回転する角度")]
    public float m_rotationRange = 10.0f;
    [Header("回転の角度を[０～１]にする")]
    [Tooltip("falseの場合は[-１～１]")]
    public bool m_isDefaultRotationStart = false;

    RotationController  m_rotationController = null;
	float m_rotateMagni = 0;

    void Awake()
    {
        m_rotationController = GetComponent<RotationController>();
		m_rotateMagni = 1;
    }

    void Start()
    {
        if( m_isDefaultRotationStart )
        {
            StartCoroutine( RotateStartRotationDefault() );
            return;
        }
        StartCoroutine( Rotate() );

    }
    IEnumerator Rotate()
    {
        while( true )
        {
            m_rotationController.SinRotate( m_axis, m_speed * m_rotateMagni, m_rotationRange );
            yield return null;
        }
    }

    IEnumerator RotateStartRotationDefault()
    {
        while( true )
        {
			// The sine is mapped from -1..1 to 0..1 and then scaled, so with a range of 10 the
			// angle runs from 0 to 10 rather than from -10 to 10. Because magni multiplies the
			// time value, changing it makes the phase jump.
			float angle = ( 1f + Mathf.Sin( Time.timeSinceLevelLoad * m_speed * m_rotateMagni ) ) / 2f * m_rotationRange;
            m_rotationController.Rotate( m_axis, angle );
            yield return null;
        }
    }

    public void RotateEnd()
    {
        StopAllCoroutines();
    }

	public void SetRotateMagni( float _magni )
	{
		m_rotateMagni = _magni;
	}
}
