/*
 * Pins the object to its parent's origin every frame through localPosition.
 */
using UnityEngine;

public class BodyLock : MonoBehaviour {

    public BodyLock()
    {
    }

    void Update()
    {
        transform.localPosition = Vector3.zero;
    }

}
