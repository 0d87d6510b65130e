/*
 * Empty component, since Start and Update do nothing.
 */
using UnityEngine;

public class UICarBuyInfo : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
