/*
 * Slides the object toward endPos at 1.5 units a second, then hides it and zeroes its local
 * position. A static state shared by every instance drives these steps.
 */
using UnityEngine;

public class AngerMove : MonoBehaviour {
	public static int AngerMoveType;
	public Transform endPos;

	// Use this for initialization
	void Start () {
		AngerMoveType = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (AngerMoveType == 0) {
			transform.position = Vector3.MoveTowards (transform.position, endPos.position, Time.deltaTime * 1.5f); 
		
			// Within 0.05 units it counts as arrived, which avoids waiting for an exact match.
			if(Mathf.Abs(Vector3.Distance(transform.position ,endPos.position))<=0.05f){
				AngerMoveType =1;
			}
		} else if (AngerMoveType == 1) {
			gameObject.SetActive(false);
			transform.localPosition = Vector3.zero;
			AngerMoveType =-1;
		}
	}
}
