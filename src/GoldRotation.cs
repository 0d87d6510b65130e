/*
 * Spins a pickup around world up at 100 degrees per second and, when isMove is set, pulls it
 * toward the player car, pausing while the game is stopped.
 */
using UnityEngine;

public class GoldRotation : MonoBehaviour {
	
	public bool isRotate = true;
	
	private float Speed;
	
	public bool isMove;
	
	// Use this for initialization
	void Start () {
	
		Speed = 100;
	
	}
	
	// Update is called once per frame
	void Update () {

		if(CarPlayer.GameStop){
		
			return;
		
		}

		if(isRotate){
		
			transform.Rotate(Vector3.up*Time.deltaTime*Speed, Space.World);
		
		}
		
		if(isMove){
			
			transform.position = Vector3.MoveTowards(transform.position,CarPlayer.MyPlayerObj.position,Time.deltaTime*180);
			
		}
	
	}
}
