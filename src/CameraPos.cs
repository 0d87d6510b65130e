using UnityEngine;

public class CameraPos : MonoBehaviour {

public Transform FollowPos;
	private float time;
	// Use this for initialization
	void Start () {
		transform.position=new Vector3(transform.position.x, transform.position.y,FollowPos.transform.position.z);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (CarPlayer.GameStop) {
			return;
				}
		transform.position=new Vector3(transform.position.x, transform.position.y,FollowPos.transform.position.z-CarPlayer.CarMovespeed/13+3);
	}
}
