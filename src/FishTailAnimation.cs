using UnityEngine;

public class FishTailAnimation : MonoBehaviour
{
    public float m_rangeRotation = 9.0f;
    public float m_speed = 4.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void Move()
    {
        // Swings back and forth within plus or minus m_rangeRotation degrees; with speed 4 a full
        // swing takes about 1.57 seconds.
        float r = Mathf.Sin(Time.timeSinceLevelLoad * m_speed) * m_rangeRotation;

        var euler = transform.localEulerAngles;

        euler.z = r;

        // Only z is replaced, and the existing x and y tilt are kept.
        transform.localRotation = Quaternion.Euler(euler);


        
    }


}
