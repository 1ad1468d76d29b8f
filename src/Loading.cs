/*
 * Provides a Load method for calling from Unity; its body is empty.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	//#Unityから呼び出す用
	public void Load()
	{


	}

}
