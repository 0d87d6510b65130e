/*
 * Hides this object 1.5 seconds after it first starts.
 */
using UnityEngine;

public class RandomTaskYes : MonoBehaviour {

	void Start () 
	{
		Invoke("Close",1.5f);
	}
	
	private void Close(){
		gameObject.SetActive(false);
	}
}
