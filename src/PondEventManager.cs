/*
 * Empty component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class PondEventManager : MonoBehaviour
{
    void Start()
    {
            
    }

    void Update()
    {
        
    }
}
