/*
 * Slides two gun children between anchor children, driven by the static dir. When dir is 1, both
 * move to their pos1 anchors, then set ShootingManager.IsEmission and drop to the idle state 0.
 * When dir is 2, both move to their pos2 anchors, then this object deactivates itself. Since dir
 * is static, other scripts can set it. Start sets it to 1, so the first run opens with the pos1
 * move.
 */
using UnityEngine;

public class GunAnimation : MonoBehaviour {

	Transform Gun_Right;
	Transform Gun_Left;

	Transform Gun_Right_pos1;
	Transform Gun_Right_pos2;
	Transform Gun_Left_pos1;
	Transform Gun_Left_pos2;

	public static int dir;
	// Use this for initialization
	void Start () {
		
		dir = 1;

		// With no path separator, Find looks only at direct children, so these objects must sit
		// directly under this one.
		Gun_Right = transform.Find ("hybrid_right");
		Gun_Left = transform.Find ("hybrid_left");

		Gun_Right_pos1 = transform.Find ("hybrid_right_pos1");
		Gun_Right_pos2 = transform.Find ("hybrid_right_pos2");

		Gun_Left_pos1 = transform.Find ("hybrid_left_pos1");
		Gun_Left_pos2 = transform.Find ("hybrid_left_pos2");
	}
	
	// Update is called once per frame
	void Update () {


		if (dir == 1) {

			Gun_Right.position = Vector3.MoveTowards(Gun_Right.position, Gun_Right_pos1.position, Time.deltaTime* 20);
			Gun_Left.position = Vector3.MoveTowards(Gun_Left.position, Gun_Left_pos1.position, Time.deltaTime* 20);

			// Each gun moves at most 20 units per second, and the state only changes once both are
			// within 0.1 units, when they snap exactly onto the anchors.
			if(Mathf.Abs(Vector3.Distance(Gun_Right.position, Gun_Right_pos1.position) ) <= 0.1F &&  Mathf.Abs(Vector3.Distance(Gun_Left.position, Gun_Left_pos1.position) ) <= 0.1F ){

				Gun_Right.position = Gun_Right_pos1.position;
				Gun_Left.position = Gun_Left_pos1.position;

				ShootingManager.IsEmission = true;
				dir = 0;
			}

		} 
		else if (dir == 2) {
			
			Gun_Right.position = Vector3.MoveTowards(Gun_Right.position, Gun_Right_pos2.position, Time.deltaTime * 20 );
			Gun_Left.position = Vector3.MoveTowards(Gun_Left.position, Gun_Left_pos2.position, Time.deltaTime * 20 );

			if(Mathf.Abs(Vector3.Distance(Gun_Right.position, Gun_Right_pos2.position) ) <= 0.1F &&  Mathf.Abs(Vector3.Distance(Gun_Left.position, Gun_Left_pos2.position) ) <= 0.1F ){

				Gun_Right.position = Gun_Right_pos2.position;
				Gun_Left.position = Gun_Left_pos2.position;
				dir = 0;

				gameObject.SetActive(false);
			}
			
		}

	}
}
