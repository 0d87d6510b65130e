/*
 * Turns the player car's trigger contacts into pickups, crashes and combo rewards. Results go into
 * CarPlayer's static counters and speed state, and GamePlayerUIManager handles the combo sound and
 * display. OnTriggerEnter sorts each contact by layer; a layer 15 hit or a normal-speed NPC
 * contact clears IsTrigger, and Update sets it again after 0.3 seconds. ComboTrigger schedules
 * CarIsCombo 0.15 seconds ahead, and CarIsCombo pays out only if IsTrigger is true by then. Start
 * publishes the instance through the static carController that GetInstance returns.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	public static bool IsCollisionMove;
	public ParticleSystem GoldEffect;
	public CarPlayer carplayer;

	public  AudioSource CollisioSource;
	public  AudioSource GoldSource;

	/// <summary>
	/// Seconds since IsTrigger was cleared; Update resets it to 0 once it reaches 0.3.
	/// </summary>
	private float TriggerProtectionTime;

	public GameObject ComboObj;

	/// <summary>
	/// While false, layer 15 hits, normal-speed NPC crashes and pending combos are all ignored.
	/// </summary>
	private bool IsTrigger;

	public static CarController carController;
	// Use this for initialization
	void Start ()
	{
		carController = this;
		IsCollisionMove = false;
		IsTrigger = true;
		TriggerProtectionTime = 0;
	}
	
	public static  CarController GetInstance ()
	{
		return carController;
	}

	public void ComboTrigger ()
	{
		// Invoke finds CarIsCombo by its string name. The 0.15 second delay means a crash in that
		// gap clears IsTrigger and cancels this combo.
		Invoke ("CarIsCombo", 0.15f);
	}

	private void CarIsCombo ()
	{
		if (IsTrigger) {
			// Counters change only while TuiTuIsOver is false, but the sound, UI, anger and speed
			// boost below still apply after it turns true.
			if (!CarPlayer.TuiTuIsOver) {
				CarPlayer.ComboNumber++;
			}
			if (SetupInfo.IsPlay) {
				GamePlayerUIManager.GetInstance ().ComboAudioClip.Play ();
			}
			// Example: ComboNumber rising to 7 while MaxComboNumber is 5 makes the record 7.
			if (CarPlayer.ComboNumber >= CarPlayer.MaxComboNumber) {
				CarPlayer.MaxComboNumber = CarPlayer.ComboNumber;
			}
			GamePlayerUIManager.GetInstance ().ShowComboReward ();
			if (!CarPlayer.TuiTuIsOver) {
				CarPlayer.AllComboNumber++;
			}
			GamePlayerUIManager.GetInstance ().SetComboScale ();
			CarPlayer.AngerValue += CarPlayer.ComboGrowth;
			CarPlayer.SetComboTime ();
			CarPlayer.IsAddSpeed = true;
			CarPlayer.AddSpeedTime = 0.3f;
			CarPlayer.SetCarSpeedType(0,2);
		}
		
		
	}
	// Update is called once per frame
	void Update ()
	{
		if (!IsTrigger) {
			TriggerProtectionTime += Time.deltaTime;
			if (TriggerProtectionTime >= 0.3f) {
				TriggerProtectionTime = 0;
				IsTrigger = true;
			}
			
		}
	}

	void OnTriggerEnter (Collider other)
	{

		//吃金币
		if ((other.gameObject.layer == 10)) {
			if(SetupInfo.IsPlay)
			{
				GoldSource.Play();
			}
			GoldEffect.gameObject.SetActive(true);
			if(!GoldEffect.isPlaying)
			{
				GoldEffect.Play();
			}
			Destroy(other.gameObject);
			if(!CarPlayer.TuiTuIsOver)
			{
				CarPlayer.GoldNumber++;
			}
		}

		if ((other.gameObject.layer == 13)) {
			if(SetupInfo.IsPlay)
			{
				GoldSource.Play();
			}
			GoldEffect.gameObject.SetActive(true);
			if(!GoldEffect.isPlaying)
			{
				GoldEffect.Play();
			}
			Destroy(other.gameObject);
			// Adds 50 per object and, unlike layer 10, ignores TuiTuIsOver.
			CarPlayer.GoldNumber+=50;
		}
		//吃勋章
		if ((other.gameObject.layer == 16)) {
			CollectionInfo.SetMedal (CollectionInfo.GetMedal () + 1);
			GamePlayerUIManager.MedalNumber++;
			if(SetupInfo.IsPlay)
			{
				// The sound comes from an AudioSource on the object named daoju, looked up on each
				// pickup and skipped if either is missing.
				GameObject go = GameObject.Find ("daoju");
				if(go != null)
				{
					AudioSource source1 = go.GetComponent<AudioSource>();
					
					
					if(source1 != null)
					{
						source1.Play();
					}
				}
			}
			Destroy(other.gameObject);
		}

		//碰撞监听（包括：NPC碰撞，墙壁碰撞）
		if ((other.gameObject.layer == 15) && IsTrigger) {
			if((!CarPlayer.IsInvincible)){
				if(SetupInfo.IsPlay)
				{
					if(!CollisioSource.isPlaying)
					{
						CollisioSource.Play();
					}
				}
			}
			carplayer.CarRotationType = 0;

			CarPlayer.CurrentMaxSpeed = CarPlayer.CarMovespeed;
			CarPlayer.SetCarSpeedType(1,0);

			IsTrigger = false;
		}
		//npc车碰撞监听（分为直行碰撞，曲线碰撞）
		if ((other.gameObject.layer == 8)) {
			// Objects tagged MonsterCar must carry CarNPCMove, which every branch below reads
			// without a null check.
			if (other.gameObject.tag == "MonsterCar") {



				if (!CarPlayer.IsInvincible) {
					if(SetupInfo.IsPlay)
					{
						if(!CollisioSource.isPlaying)
						{
							CollisioSource.Play();
						}
					}
				}
				// Under either invincibility, an NPC still at type 0 is moved to type 1 and no
				// crash is counted.
				if (CarPlayer.IsInvincible || CarPlayer.IsInvincible1) {
				
					CarNPCMove npcmove1 = other.gameObject.GetComponent<CarNPCMove> ();
					if (npcmove1.NPC_CarType == 0) {
						npcmove1.NPC_CarType = 1;
					}
				} else {
					// Speed type 2 knocks NPCs still at type 0 away instead of crashing, without
					// consulting IsTrigger.
					if (CarPlayer.CarSpeedID == 2) {
						CarNPCMove npcmove = other.gameObject.GetComponent<CarNPCMove> ();
						if (npcmove.NPC_CarType == 0) {
							CarPlayer.ZFNumber++;
							if(UIManager.GameModel == 1)
							{
								// The NPC's world position is projected to the screen with the
								// main camera, its depth is zeroed, and it is mapped into UI
								// camera space, where SetPos places the +60 popup.
								Vector3 FirstVec3 = Camera.main.WorldToScreenPoint(other.gameObject.transform.position);
								FirstVec3.z = 0;
								
								Vector3 EndVec3 = UICamera.currentCamera.ScreenToWorldPoint(FirstVec3);
								
								GameObject zpscore = (GameObject)Instantiate(CarPlayer.InitCarPlayer().ZPScore3D, FirstVec3, CarPlayer.InitCarPlayer().ZPScore3D.transform.rotation);
								zpscore.transform.parent = UICamera.currentCamera.gameObject.transform;
								zpscore.GetComponent<PZScore>().ScoreLB.text = "+60";
								zpscore.GetComponent<PZScore>().SetPos(EndVec3);
							}

							// The push depends on direction: 0 or 3 pushes forward by
							// CarPlayer.speed, 1 along -x by 2000, and 2 along +x by 2000, each
							// with 1000 upward. A Rigidbody of mass 0.5 is added if absent.
							if (CarPlayer.PlayerDirection == 0 || CarPlayer.PlayerDirection == 3) {	

								if(other.gameObject.rigidbody == null){
									other.gameObject.AddComponent<Rigidbody>();
									Rigidbody rigid = other.gameObject.GetComponent<Rigidbody>();
									rigid.mass = 0.5f;
									rigid.angularDrag =0;

								}

								other.gameObject.rigidbody.AddForce(Vector3.up*1000);
								other.gameObject.rigidbody.AddForce(Vector3.forward*CarPlayer.speed);
								npcmove.NPC_CarType = 10;

								
							}else if(CarPlayer.PlayerDirection == 1)
							{
								if(other.gameObject.rigidbody == null){
									other.gameObject.AddComponent<Rigidbody>();
									Rigidbody rigid = other.gameObject.GetComponent<Rigidbody>();
									rigid.mass = 0.5f;
									rigid.angularDrag =0;
	
								}
								npcmove.NPC_CarType = 10;
								other.gameObject.rigidbody.AddForce(Vector3.up*1000);
								other.gameObject.rigidbody.AddForce(-Vector3.right*2000);
							}else if (CarPlayer.PlayerDirection == 2) {
								if(other.gameObject.rigidbody == null){
									other.gameObject.AddComponent<Rigidbody>();
									Rigidbody rigid = other.gameObject.GetComponent<Rigidbody>();
									rigid.mass = 0.5f;
									rigid.angularDrag =0;
	
								}
								other.gameObject.rigidbody.AddForce(Vector3.up*1000);
								other.gameObject.rigidbody.AddForce(Vector3.right*2000);
								npcmove.NPC_CarType = 10;
							}

							// Runs for any direction value, so the NPC is removed 1.5 seconds
							// later even if no force was applied.
							Destroy (other.gameObject, 1.5f);
						}
					} else {

						if (IsTrigger) {
							ComboObj.SetActive (false);
							CarNPCMove npcmove = other.gameObject.GetComponent<CarNPCMove> ();
							// An NPC in rotation type 3 switches track and records the player's
							// direction at impact, which the check below reads.
							if (npcmove.CarRotationType == 3) {
								npcmove.IsChangeTrack = true;
								npcmove.PlayerCarDirection = CarPlayer.PlayerDirection;
								npcmove.CarRotationType = 0;
							}

							// With a recorded direction of 1 or 2, the contact is a crash unless
							// the NPC's track is 0 or 3 and the player's last track is not. That
							// case scores like a knock, with no penalty.
							if (npcmove.PlayerCarDirection == 1 || npcmove.PlayerCarDirection == 2) {
								if (npcmove.NPCTrack != 0 && npcmove.NPCTrack != 3) {
									if (!CarPlayer.TuiTuIsOver) {
										CarPlayer.CarCrashNumber++;
									}
									// Crash penalty: count it, record statistics, reset the speed
									// cap and type, zero the combo, and reset its reward UI and
									// timer.
									CarPlayer.CollisionStatistics ();
									CarPlayer.CurrentMaxSpeed = CarPlayer.CarMovespeed;
									CarPlayer.SetCarSpeedType (1, 0);
									//碰撞一次连击清0.
									CarPlayer.ComboNumber = 0;
									GamePlayerUIManager.GetInstance ().InitComboReward ();
									CarPlayer.SetComboTime ();
								} else {
									if (carplayer.LastTrackID == 0 || carplayer.LastTrackID == 3) {
										if (!CarPlayer.TuiTuIsOver) {
											CarPlayer.CarCrashNumber++;
										}
										CarPlayer.CollisionStatistics ();
										CarPlayer.CurrentMaxSpeed = CarPlayer.CarMovespeed;
										CarPlayer.SetCarSpeedType (1, 0);
										//碰撞一次连击清0.
										CarPlayer.ComboNumber = 0;
										GamePlayerUIManager.GetInstance ().InitComboReward ();
										CarPlayer.SetComboTime ();
									}else
									{
										CarPlayer.ZFNumber++;
										if(UIManager.GameModel == 1)
										{
											Vector3 FirstVec3 = Camera.main.WorldToScreenPoint(other.gameObject.transform.position);
											FirstVec3.z = 0;
											
											Vector3 EndVec3 = UICamera.currentCamera.ScreenToWorldPoint(FirstVec3);
											
											GameObject zpscore = (GameObject)Instantiate(CarPlayer.InitCarPlayer().ZPScore3D, FirstVec3, CarPlayer.InitCarPlayer().ZPScore3D.transform.rotation);
											zpscore.transform.parent = UICamera.currentCamera.gameObject.transform;
											zpscore.GetComponent<PZScore>().ScoreLB.text = "+60";
											zpscore.GetComponent<PZScore>().SetPos(EndVec3);
										}

									}
								}
							} else {
							
								// Any other recorded direction is a crash and also resets the
								// player's rotation type.
								if (!CarPlayer.TuiTuIsOver) {
									CarPlayer.CarCrashNumber++;

								}
								CarPlayer.CollisionStatistics ();
								CarPlayer.CurrentMaxSpeed = CarPlayer.CarMovespeed;
								CarPlayer.SetCarSpeedType (1, 0);
								carplayer.CarRotationType = 0;

								CarPlayer.ComboNumber = 0;
								GamePlayerUIManager.GetInstance ().InitComboReward ();
								CarPlayer.SetComboTime ();
							}

							IsTrigger = false;
						}
					}
				}
			}

		
		}
	}

	void OnCollisionExit (Collision collisionInfo)
	{
		if ((collisionInfo.gameObject.layer == 8)) {
			IsCollisionMove = false;
		}
	}

}
