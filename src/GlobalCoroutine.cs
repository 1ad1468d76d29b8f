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
      // Do advances src by hand and hands on each value src yields, so timed waits and nested
      // coroutines inside src are honoured.
      owner.StartCoroutine (owner. Do (coroutine));
    }

    return ownerObject;
  }

  IEnumerator Do (IEnumerator src)
  {
    while (src.MoveNext ()) 
    {
      yield return src.Current;
    }
    // The owner object removes itself once the enumerator finishes.
    Destroy (this.gameObject);
  }
}
