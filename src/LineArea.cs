/*
 * Picks a random point on a vertical segment.
 */
using UnityEngine;

public class LineArea : MonoBehaviour
{
    //線
    public Transform m_minLimitPoint;
    public Transform m_maxLimitPoint;

    public Vector2 RandomPoint()
    {
        // y is drawn between the two limit points; x always comes from the max point alone.
        float y = Random.Range(m_minLimitPoint.position.y, m_maxLimitPoint.position.y);
        //xはランダムと関係なくmaxLimitPointのx
        Vector2 vec = new Vector2(m_maxLimitPoint.position.x, y);

        return vec;


    }
}
