/*
 * Moves its object every frame by a fixed velocity in its own axes while movement is on. In
 * SinCurve mode it also adds a sideways sine sway.
 */
using UnityEngine;

/// <summary>
/// 単純オブジェクト移動スクリプト
/// </summary>
public class ObjectMover2D : MonoBehaviour
{
    [SerializeField]
    private MoveMode m_mode;
    [SerializeField]
    private bool m_moveOnAwake;
    [SerializeField]
    [Tooltip("this is normalized in this script")]
    private Vector2 m_direction;
    [SerializeField]
    private float m_speed;
    [SerializeField]
    private SinParameter m_sinParam;

    private bool m_canMoving;

    private void Awake()
    {
        // Movement only starts by itself when m_moveOnAwake is set; otherwise MoveStart has to be
        // called.
        m_canMoving = m_moveOnAwake;
    }

    private void Update()
    {
        if (m_canMoving)
        {
            Move(m_direction, m_speed);
        }
    }

    public void Move(Vector2 _dir, float _speed)
    {
        Move(_dir * _speed);
    }

    public void Move(Vector2 _velocity)
    {
        // Translate with a Vector2 moves along the object's local axes, so a rotated object moves
        // in its rotated direction.
        transform.Translate(_velocity * Time.deltaTime);

        if (m_mode == MoveMode.SinCurve)
        {
            transform.Translate(Vector2.right * SinMove() * Time.deltaTime);
        }
    }

    public float SinMove()
    {
        // The phase grows by 2π·m_sinSpeed per second. With speed 1 and power 2 this gives one
        // full sway per second, with sideways speed between -2 and 2. Every call advances the
        // phase.
        m_sinParam.m_sinTime += Time.deltaTime * Mathf.PI * 2.0f * m_sinParam.m_sinSpeed;

        return Mathf.Sin(m_sinParam.m_sinTime) * m_sinParam.m_sinPower;
    }

    public void MoveStop()
    {
        m_canMoving = false;
    }

    public void MoveStart()
    {
        m_canMoving = true;
    }
}
