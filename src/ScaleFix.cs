/*
 * Brings the object's world scale back to the value recorded at Start whenever Fix is called.
 */
using UnityEngine;

public class ScaleFix : MonoBehaviour
{
    public Vector3 defaultScale = Vector3.zero;

    private void Start()
    {
        defaultScale = transform.lossyScale;
    }

    private void Update()
    {
    }

    public void Fix()
    {
        Vector3 parentScale = transform.lossyScale;
        Vector3 childScale = transform.localScale;

        // Example: local 1, world 2 and recorded 1 give local 1 / 2 * 1 = 0.5, which returns the
        // world scale to 1.
        transform.localScale = new Vector3(childScale.x / parentScale.x * defaultScale.x, childScale.y / parentScale.y * defaultScale.y, childScale.z / parentScale.z * defaultScale.z);
    }
}
