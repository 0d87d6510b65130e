/*
 * Pulls the object down through its CharacterController with speed growing each frame: at gravity
 * 20 and 0.02 s frames, speed rises 0.4 per frame.
 */
using UnityEngine;

public class WellController : MonoBehaviour {
	public  Transform CarObj;
	public float gravity=20;
	Vector3 moveDirection=Vector3.zero;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		CharacterController Cc=GetComponent<CharacterController>();
		moveDirection.y-=gravity*Time.deltaTime;
		Cc.Move(moveDirection*Time.deltaTime);
	
	}
}
