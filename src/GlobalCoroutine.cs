using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a coroutine on a throwaway GameObject so it does not depend on the caller staying alive.
/// </summary>
public class GlobalCoroutine : MonoBehaviour{

   // usage; StartCoroutine

  public static GameObject Go (IEnumerator coroutine)
  {
    GameObject ownerObject = new GameObject ();
    ownerObject.name = "GlobalCoroutine";

    GlobalCoroutine owner = ownerObject.AddComponent<GlobalCoroutine> ();
    if (owner != null)
    {
      // Do advances src by hand, so yields inside src all just wait a frame and nested yield
      // instructions are not honoured.
      owner.StartCoroutine (owner. Do (coroutine));
    }

    return ownerObject;
  }

  IEnumerator Do (IEnumerator src)
  {
    while (src.MoveNext ()) 
    {
      yield return null;  
    }
    // The owner object removes itself once the enumerator finishes.
    Destroy (this.gameObject);
  }
}
