/*
 * Moves one NPC car along a road of four lanes spaced 3.2 apart. Start finds the car's lane index
 * from its spawn x. Each frame, Update moves the car forward in z and plays a short wobble, then
 * does one of two things by NPC_CarType: it runs lane changes in NpcMove, or it launches the car
 * with physics forces. A car that is launched or pushed off the road gets a Rigidbody when first
 * needed and is destroyed 1.5 s later through DesCar. A car that the player passes by more than
 * 100 in z is destroyed at once.
 */
using UnityEngine;

public class CarNPCMove : MonoBehaviour
{
	private float Speed;
	private GameObject PlayerCar;
	/// <summary>
	/// Lane index from 0 to 3, for x of -3.2, 0, 3.2 and 6.4. It goes up or down by one when a lane
	/// change snaps into place.
	/// </summary>
	public int NPCTrack;
	/// <summary>
	/// NpcMove does nothing while this is false. It is cleared when a change finishes or 0.3 s
	/// after SetIsChangeTrack is invoked.
	/// </summary>
	public bool IsChangeTrack;
	private float ChangeTrackSpeed;
	/// <summary>
	/// X of the car's current lane. A change ends at this value plus or minus 3.2, and the value
	/// then moves by the same step.
	/// </summary>
	private float StartPos_x;
	/// <summary>
	/// 0 runs NpcMove, while 1 and 3 launch the car once and then become 2. Any nonzero value makes
	/// the car spin.
	/// </summary>
	public int NPC_CarType;
	public int PlayerCarDirection;
	
	/// <summary>
	/// State of the wobble in CarRotation: 3 is idle and 0 starts it.
	/// </summary>
	public int CarRotationType;
	public float CarRotationTime;
	// Use this for initialization
	void  Start ()
	{
		
		IsChangeTrack = false;
		Speed = 20;
		ChangeTrackSpeed = 10;
		PlayerCar = GameObject.FindGameObjectWithTag ("Player");
		StartPos_x = this.transform.position.x;
		CarRotationType = 3;
		CarRotationTime = 0;
		
		this.transform.position = new Vector3 (this.transform.position.x, 0.4f, this.transform.position.z);
		
		// These are exact float comparisons, so a spawn x that matches none of the four values
		// leaves NPCTrack at its serialized value.
		if (this.transform.position.x == -3.2f) {
			NPCTrack = 0;	
		} else if (this.transform.position.x == 0) {
			NPCTrack = 1;
		} else if (this.transform.position.x == 3.2f) {
			NPCTrack = 2;	
		} else if (this.transform.position.x == 6.4f) {
			NPCTrack = 3;	
		}
	}
	/// <summary>
	/// At 150 degrees per second the car turns about +15 degrees for 0.1 s, then about -30 degrees
	/// for 0.2 s, then about +15 degrees for 0.1 s. It then resets all rotation to zero, so
	/// frame-time rounding leaves no tilt.
	/// </summary>
	public void CarRotation ()
	{
		if (CarRotationType == 0) {
			CarRotationTime += Time.deltaTime;	
		
			this.transform.Rotate (Vector3.up, Time.deltaTime * 150, Space.World);	
			if (CarRotationTime >= 0.1f) {
				CarRotationType = 1;
				CarRotationTime = 0;
			}
		} else if (CarRotationType == 1) {
			CarRotationTime += Time.deltaTime;	
		
			this.transform.Rotate (-Vector3.up, Time.deltaTime * 150, Space.World);
			if (CarRotationTime >= 0.2f) {
				CarRotationType = 2;
				CarRotationTime = 0;
			}
		} else if (CarRotationType == 2) {
			CarRotationTime += Time.deltaTime;	
		
			this.transform.Rotate (Vector3.up, Time.deltaTime * 150, Space.World);
			if (CarRotationTime >= 0.1f) {
				CarRotationType = 3;
				CarRotationTime = 0;
				this.transform.eulerAngles = Vector3.zero;
			}
		}
	}
	// Update is called once per frame
	void  Update ()
	{
		// In game model 3, or while CarPlayer.GameStop is set, the car freezes in place.
		if (UIManager.GameModel == 3) {
			return;	
		}
		if (CarPlayer.GameStop) {
			return;	
		}
		CarRotation ();
		
		// Base forward motion of 20 units per second, applied in every mode. NpcMove adds more on
		// top.
		float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed; 
		
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
		
		
		
		if (NPC_CarType == 0) {
			NpcMove ();	
		} else if (NPC_CarType == 1) {
			// The Rigidbody is added only on first need, with mass 0.5 and no angular drag.
			if (this.gameObject.rigidbody == null) {
				var rigidbody = this.gameObject.AddComponent<Rigidbody> ();
				rigidbody.mass = 0.5f;
				rigidbody.angularDrag = 0;
			}
			this.gameObject.rigidbody.AddForce (Vector3.up * 500);
			if (NPCTrack <= 1) {
				this.gameObject.rigidbody.AddForce (-Vector3.right * 100);
			} else {
				this.gameObject.rigidbody.AddForce (Vector3.right * 100);	
			}
			
			this.gameObject.rigidbody.AddForce (-Vector3.forward * 1500);
			
			
			// Switching to type 2 stops this branch from adding forces and scheduling DesCar again
			// on the next frame. The trigger collider stops the car from physically blocking other
			// colliders.
			this.Invoke ("DesCar", 1.5f);
			
			NPC_CarType = 2;
			this.gameObject.GetComponent<BoxCollider> ().isTrigger = true;
		}else if (NPC_CarType == 3) {
			if (this.gameObject.rigidbody == null) {
				var rigidbody = this.gameObject.AddComponent<Rigidbody> ();
				rigidbody.mass = 0.5f;
				rigidbody.angularDrag = 0;
			}
			// Same launch as type 1, but with four times the upward force and a forward push of
			// 3000 instead of a backward 1500.
			this.gameObject.rigidbody.AddForce (Vector3.up * 2000);
			if (NPCTrack <= 1) {
				this.gameObject.rigidbody.AddForce (-Vector3.right * 100);
			} else {
				this.gameObject.rigidbody.AddForce (Vector3.right * 100);	
			}
			
			this.gameObject.rigidbody.AddForce (Vector3.forward * 3000);
			
			
			this.Invoke ("DesCar", 1.5f);
			
			NPC_CarType = 2;
			this.gameObject.GetComponent<BoxCollider> ().isTrigger = true;
		}
		if (NPC_CarType != 0) {
			// Launched cars tumble at 500 degrees per second about the world z and x axes.
			this.transform.Rotate (Vector3.forward * Time.deltaTime * 500, Space.World);	
			this.transform.Rotate (Vector3.right * Time.deltaTime * 500, Space.World);
		}
		// For example, with the player at z 250 and the car at 149, the car is destroyed.
		if (PlayerCar.transform.position.z > this.transform.position.z + 100) {
			Destroy (this.gameObject);	
		}
	}
	
	
	
	public void  DesCar ()
	{
		Destroy (this.gameObject);	
	}
	
	void SetIsChangeTrack ()
	{
		IsChangeTrack = false;	
	}
	/// <summary>
	/// Each change moves x at 10 units per second, so crossing one lane takes about 0.32 s. Moving
	/// cars here also gain extra z speed of Speed times CarMovespeed/13. For example, CarMovespeed
	/// 26 gives 20 × 2 = 40 more units per second.
	/// </summary>
	public void  NpcMove ()
	{
		if (IsChangeTrack == false) {
			return;
		}
		float NowPosition_x = 0;
		
		if (NPCTrack == 0) {
			// On lane 0, direction 1 pushes the car left off the road and schedules its removal.
			if (PlayerCarDirection == 1) {
				if (this.gameObject.rigidbody == null) {
					var rigidbody = this.gameObject.AddComponent<Rigidbody> ();
					rigidbody.mass = 0.5f;
					rigidbody.angularDrag = 0;
				}
				this.gameObject.rigidbody.AddForce (-Vector3.right * 500);
				this.gameObject.rigidbody.AddForce (Vector3.forward * 1500);
				this.Invoke ("DesCar", 1.5f);
			}else if (PlayerCarDirection == 0) {
				NowPosition_x = this.transform.position.x + Time.deltaTime * ChangeTrackSpeed;	
				this.transform.position = new Vector3 (NowPosition_x, this.transform.position.y, this.transform.position.z);
				
				float speedFactor = CarPlayer.CarMovespeed / 13;
				
				float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed * speedFactor; 
		
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
				
				// The car snaps exactly onto the next lane so overshoot from a long frame does not
				// build up.
				if (this.transform.position.x >= (StartPos_x + 3.2f)) {
					this.transform.position = new Vector3 ((StartPos_x + 3.2f), this.transform.position.y, this.transform.position.z);	
					IsChangeTrack = false;	
					NPCTrack += 1;
					StartPos_x += 3.2f;
				}
			} else {
				// Any other direction only adds forward speed, and IsChangeTrack is cleared 0.3 s
				// later without a lane move.
				float speedFactor = CarPlayer.CarMovespeed / 13;	
				
				float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed * speedFactor; 
		
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
				this.Invoke ("SetIsChangeTrack", 0.3f);
			}
			
		} else if (NPCTrack == 3) { //最右邊軌道 
			// Mirror of lane 0: direction 2 pushes the car right off the road, and direction 0
			// moves it one lane left.
			if (PlayerCarDirection == 2) { //想再往右邊變道
				if (this.gameObject.rigidbody == null) {
					var rigidbody = this.gameObject.AddComponent<Rigidbody> ();
					rigidbody.mass = 0.5f;
					rigidbody.angularDrag = 0;
				}
				this.gameObject.rigidbody.AddForce (Vector3.right * 500);
				this.gameObject.rigidbody.AddForce (Vector3.forward * 1500);
				this.Invoke ("DesCar", 1.5f);
			}else if (PlayerCarDirection == 0) {
				NowPosition_x = this.transform.position.x - Time.deltaTime * ChangeTrackSpeed;	
				this.transform.position = new Vector3 (NowPosition_x, this.transform.position.y, this.transform.position.z);
				
				float speedFactor = CarPlayer.CarMovespeed / 13;
				
				float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed * speedFactor; 
		
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
				
				if (this.transform.position.x <= (StartPos_x - 3.2f)) {
					this.transform.position = new Vector3 ((StartPos_x - 3.2f), this.transform.position.y, this.transform.position.z);	
					IsChangeTrack = false;	
					NPCTrack -= 1;
					StartPos_x -= 3.2f;
				}
			} else {
				float speedFactor = CarPlayer.CarMovespeed / 13;	
				
				float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed * speedFactor; 
		
				this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
				this.Invoke ("SetIsChangeTrack", 0.3f);
			}
			
		} else { //中間的軌道
			// Middle lanes always add the extra forward speed first. Direction 2 then moves left,
			// and any other direction moves right.
			float speedFactor = CarPlayer.CarMovespeed / 13;
			float NowPosition_z = this.transform.position.z + Time.deltaTime * Speed * speedFactor;
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, NowPosition_z);
			
			if (PlayerCarDirection == 1) {//向右邊變
				NowPosition_x = this.transform.position.x + Time.deltaTime * ChangeTrackSpeed;	
				// Reuses NowPosition_z from above, so this write keeps the extra forward step.
				this.transform.position = new Vector3 (this.transform.position.x + (Time.deltaTime * ChangeTrackSpeed), this.transform.position.y, NowPosition_z);
				
				if (this.transform.position.x >= (StartPos_x + 3.2f)) {
					this.transform.position = new Vector3 ((StartPos_x + 3.2f), this.transform.position.y, this.transform.position.z);	
					IsChangeTrack = false;	
					NPCTrack += 1;
					StartPos_x += 3.2f;
				}
			}else if (PlayerCarDirection == 2) {//向左邊變
				NowPosition_x = this.transform.position.x - Time.deltaTime * ChangeTrackSpeed;	
				this.transform.position = new Vector3 (NowPosition_x, this.transform.position.y, this.transform.position.z);
				
				if (this.transform.position.x <= (StartPos_x - 3.2f)) {
					this.transform.position = new Vector3 ((StartPos_x - 3.2f), this.transform.position.y, this.transform.position.z);	
					IsChangeTrack = false;	
					NPCTrack -= 1;
					StartPos_x -= 3.2f;
				}
			}  else {//向右邊邊變
				NowPosition_x = this.transform.position.x + Time.deltaTime * ChangeTrackSpeed;	
				this.transform.position = new Vector3 (NowPosition_x, this.transform.position.y, this.transform.position.z);
				if (this.transform.position.x >= (StartPos_x + 3.2f)) {
					this.transform.position = new Vector3 ((StartPos_x + 3.2f), this.transform.position.y, this.transform.position.z);	
					IsChangeTrack = false;	
					NPCTrack += 1;
					StartPos_x += 3.2f;
				}
			}
		}
	}
}
