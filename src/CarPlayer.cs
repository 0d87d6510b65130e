/*
 * Drives the player's car in a four-lane runner: it reads touch swipes, moves a
 * CharacterController forward and between lanes, handles acceleration and crash slowdown, times
 * power-ups and combos, and runs the tutorial steps. Start runs SetSkill, then Init, then reads
 * pilot and car upgrade tables to work out the speed caps and rates used each frame. Update first
 * checks for a tutorial pause and for GameStop, then branches on the static GameState (0 run-up, 1
 * play, 2 crash start, 3 crash slowdown). In play it calls PlayerMove, SetCarSpeed and the
 * power-up countdowns in a fixed order. Most state is static so other scripts can read and set
 * flags, speeds and counters, and MyPlayerCar holds the live instance.
 */
using System.Globalization;
using UnityEngine;

public class CarPlayer : MonoBehaviour {
	
	/// <summary>
	/// Each Is* power-up flag below starts a per-frame countdown in Update, and the matching time
	/// field is its limit: AddSpeedTime ends CarAddSpeed, MaxEatTime ends EatGold,
	/// MaxInvincibleTime and MaxInvincibleTime1 end the two invincibility modes, and MaxGunTime
	/// ends Shoot.
	/// </summary>
	public static float AddSpeedTime;
	public static float MaxEatTime;
	public static float MaxInvincibleTime;
	public static float MaxInvincibleTime1;
	public static float MaxGunTime;
	public static bool IsAddSpeed;
	public static bool IsEatGold;
	public static bool IsInvincible;
	public static bool IsInvincible1;
	public static bool IsGun;
	/// <summary>
	/// ShowPorpUI clears IsGold for type 2 and IsAddTime for type 3 once their reward is applied.
	/// </summary>
	public static bool IsGold;
	public static bool IsAddTime;
	
	public static int  MapLength;
	public GameObject CarAddSpeedEffect;
	public GameObject CarAddSpeedEffect1;
	public GameObject CarAddSpeedEffect2;
	public GameObject CarAddSpeedEffect3;
	public GameObject CarAddSpeedEffect4;
	
	
	public GameObject CamearCarGoldEffect;
	public GameObject CarGoldEffect;
	public GameObject CarDownEffect;
	
	
	public ParticleSystem CarAddTimeEffect;
	
	
	public GameObject CarAddSpeedProp;
	/// <summary>
	/// A value of 1 shows CarAddSpeedProp while a boost runs; CarAddSpeed sets it back to 0 when
	/// the boost ends.
	/// </summary>
	public static int IsPropAddSpeed;
	
	
	public ParticleSystem AddGoldEffect;
	public GameObject InvincibleEffect;
	public GameObject ProtectCarEffect;
	public Transform CarGmaeObj;
	
	
	public GameObject PorpUI;
	public PropUI propui;
	public Texture[] PorpTextures;
	public static Transform MyPlayerObj;
	
	
	public static bool IsDown;
	
	/// <summary>
	/// Base forward speed that PlayerMove, fxSpeed and the engine pitch add to CarMovespeed; Init
	/// sets it to 13, the same constant Start adds to the car's table speed when scaling skill and
	/// pilot bonuses.
	/// </summary>
	public static float speed = 20f;
	
	 
	/// <summary>
	/// Variable part of the forward speed, raised and lowered by SetCarSpeed and compared against
	/// MaxCarSpeed for effects and game over.
	/// </summary>
	public static float CarMovespeed = 1f;
	 
	
	
	/// <summary>
	/// True from the frame a lane change starts until the car is snapped onto the target lane;
	/// while it is set, PlayerMove ignores new move codes.
	/// </summary>
	private bool Is_R_L_Move;
	private int InputRLU;
	private Vector3 PlayerStartWheelPos;
	// 0 静止 1 右移 2 左移 3 下趟
	public static int PlayerDirection;
	
	
	/// <summary>
	/// Elapsed-time counters for the power-ups; each grows by frame time while its flag is set and
	/// goes back to 0 when it reaches its limit.
	/// </summary>
	private float CarSpeedTime;
	private float EatGoldTime;
	private float InvincibleTime;
	private float InvincibleTime1;
	private float GunTime;
	
	
	  
	
	/// <summary>
	/// Index into TrackPos, from 0 to 3; PlayerInput changes it as soon as a swipe is read, and
	/// PlayerMove steers toward TrackPos[TrackID].
	/// </summary>
	private int TrackID;
	/// <summary>
	/// Tilt state for CarGmaeObj: 1 and 2 are lane-change yaws, 3 is a jump, 5 means the landing
	/// sound has fired and pitch is reset next frame, and 0 is neutral. PlayerInput refuses lane
	/// changes while it is 3 or higher.
	/// </summary>
	private int RotationID;
	 
	
	/// <summary>
	/// Lane x positions built in Init from the start x and RL_Distance; with start x 0 and
	/// RL_Distance 5 they are -5, 0, 5 and 10, and TrackID 1 starts the car on the second lane.
	/// </summary>
	private float[] TrackPos;
	
	public int LastTrackID;
	/// <summary>
	/// Speed caps by CarSpeedID: index 1 is the cruising cap Start computes, index 2 is used for
	/// boosts, and index 0 is the target of the crash slowdown that ends the run in GameState 3.
	/// </summary>
	public float[] MaxCarSpeed;
	/// <summary>
	/// Together with SpeedType, picks the branch of SetCarSpeed: SpeedType 0 accelerates toward
	/// MaxCarSpeed[CarSpeedID], and SpeedType 1 decelerates.
	/// </summary>
	public static int CarSpeedID;//速度id
	public static int SpeedType;
	public Transform CarShadow;
	public static int GoldNumber;
	public CreateNPCCarManager MyCreateNPCManager;
	public static CarPlayer MyPlayerCar;
	public static int MyScore;
	public BoxCollider CarBoxColider;
	public GameObject CarBoxColider_Obj;

	//计时器
	public static float SurplusMoveMapTime;
	/// <summary>
	/// Run timer: in GameModel 0 the remaining time drops on each play frame and the rebirth UI
	/// opens at zero; AddTime caps it at MaxMoveMapTime.
	/// </summary>
	public static float MaxMoveMapTime;
	
	/// <summary>
	/// Set to 1 by SetCarSpeed when the GameState 3 slowdown reaches MaxCarSpeed[0], and to 2 when
	/// the final tutorial panel is shown.
	/// </summary>
	public static int GameOver;
	/// <summary>
	/// 0 run-up, 1 play, 2 one-frame crash start, 3 crash slowdown; the tutorial end sets 4, which
	/// no branch of Update handles.
	/// </summary>
	public static int GameState;//游戏状态
	
	/// <summary>
	/// 0, 1 and 2 are the three phases of the wobble in CarRotation, and 3 means at rest;
	/// PlayerInput reads touches only at 3.
	/// </summary>
	public int CarRotationType;
	public float CarRotationTime;
	public AudioSource CollisioSource;
	public AudioSource CollisioSource1;
	
	public GameObject[] CarID_Obj;
	
	public static int ComboNumber;//连击次数
	public static int AllComboNumber;
	public static int MaxComboNumber;
	public static int CarCrashNumber;//碰车的次数
	public static int HitNumber;//击中NPC汽车的数量
	
	private float DoubleClickTime;//双击 判断时间
	private int ClickNumber;
	
	public float jumpSpeed = 8.0f;
	public float RL_Distance = 5;
	private Vector3 moveDirection = Vector3.zero;
	
	private Vector3 MouseDownStart = Vector3.zero;
	private Vector3 MouseUpEnd = Vector3.zero;
	
	public GameObject ComboObj;
	
	
	
	
	public static bool GameStop;
	public bool IsGo;
	
	
	/// <summary>
	/// Seconds left before an active combo expires; ComboRule counts it down while ComboNumber is
	/// above 0, and SetComboTime refills it to 5 plus the skill bonus.
	/// </summary>
	public static float ComboTime;
	public static float AngerValue;
	public static float CurrentMaxSpeed;
	
	public Transform FollowPos;
	public GameObject ShadowSize;
	
	public Vector3[] ShadowSizeVector3;
	public int RebirthNumber;
	
	public MotionBlur motionblur;
	
	public static float ComboSize;
	
	
	/// <summary>
	/// Per-car tables indexed by carid, which is Hero.Instance.m_currentID minus 1, so each needs
	/// an entry for every car that can be selected.
	/// </summary>
	public float[] Max_Tiem;
	public float[] car_speed;
	public float[] combo_size;
	public int[] ComboRewardID;
	
	
	public static int GasStationTime;
	public float SpecialSkill_Gold;
	/// <summary>
	/// A multiplier, not an amount subtracted: SetCarSpeed settles a collision slowdown at
	/// CurrentMaxSpeed times this value, and Update compares MaxCarSpeed[1] times it to decide
	/// whether to show CarAddSpeedEffect3. Start scales it up by Skill_AddModerate.
	/// </summary>
	public float SpecialSkill_CollisionSpeedDrop;
	public float SpecialSkill_AddTime;
	public static int CarRanking;
	/// <summary>
	/// Downward acceleration that PlayerMove subtracts from the vertical velocity every frame;
	/// Start reduces it by the Skill_Gravity fraction.
	/// </summary>
	public float SpecialSkill_gravity = 20f;
	public bool SpecialSkill_IsDeceleration;
	public bool IsJump;
	
	/// <summary>
	/// Instance setting, separate from UIManager.GameModel: 0 counts the run timer down during
	/// play, and 1 counts tuituTime up.
	/// </summary>
	public int GameModel;
	public static int Victory_and_Failure;
	public static int Stars_Number;
	public float tuituTime;
	
	
	//存储技能
	public static float GoldBullionLength;
	public static float SecondsAddSpeed;
	public static float ComboGrowth;
	public static float Skill_AddComboTime;
	public static float Skill_AddComboSize;
	public static float Skill_AddCarSpeed;
	public static float Skill_AddCarSecondsSpeed;
	public static float Skill_AddModerate;
	public static float Skill_Gravity;
	
	/// <summary>
	/// In UIManager.GameModel 2, checks the crash count against the stage task and fails the stage
	/// by setting Victory_and_Failure to 2 and GameState to 2, which starts the crash slowdown on
	/// the next Update. For "PZNumber" the count must exceed TuiTuOver.Victory_Ask; for the other
	/// four listed task types any crash fails. Other task types and other modes change nothing.
	/// </summary>
	public static void CollisionStatistics()
	{
		if(UIManager.GameModel==2)
		{
			if(TuiTuOver.TaskType=="PZNumber")
			{
				if(CarCrashNumber>TuiTuOver.Victory_Ask)
				{
					Victory_and_Failure=2;
					GameState=2;
				}
			}
			else if(TuiTuOver.TaskType=="NOPZ")
			{
				if(CarCrashNumber>0)
				{
					Victory_and_Failure=2;	
					GameState=2;
				}
			}
			else if(TuiTuOver.TaskType=="NOGoldNumber")
			{
				if(CarCrashNumber>0)
				{
					Victory_and_Failure=2;
					GameState=2;
				}
			}
			else if(TuiTuOver.TaskType=="NOAllCombo")
			{
				if(CarCrashNumber>0)
				{
					Victory_and_Failure=2;
					GameState=2;
				}
			}
			else if(TuiTuOver.TaskType=="NOMaxCombo")
			{
				if(CarCrashNumber>0)
				{
					Victory_and_Failure=2;
					GameState=2;
				}
			}
		}
		
	}
		
	public static int PlayBestResults;
	
	/// <summary>
	/// Pilot attributes read in Start from "key:value" pairs, with keys 1 to 8 stored at key minus
	/// 1. Index 2 adds run time, 5 raises the speed cap, 6 the per-second acceleration and 7 the
	/// combo size; all but index 2 are percentages.
	/// </summary>
	public float[] PilotSX;
	public static bool TuiTuIsOver;
	public static int ZFNumber;
	
	public GameObject ZPScore3D;
	public GameObject MaxZPScore3D;
	public int RandomRW_Score;
	/// <summary>
	/// While true, Update shows the tutorial panel for xinshouID instead of running the game, and
	/// PlayerInput accepts only the swipe that step asks for.
	/// </summary>
	public static bool xinshouStop;//新手引导
	public static int xinshouID;
	/// <summary>
	/// Non-zero move code that Update feeds to PlayerMove every frame after a tutorial swipe;
	/// PlayerMove clears it when the lane change lands or the jump starts.
	/// </summary>
	public int xinshouFXID;
	/// <summary>
	/// Resets the six skill bonuses, then checks which skill ids 0 to 5 appear among the first four
	/// comma-separated entries of the current car's skill string. For each one found, it reads the
	/// bonus from SkillInfo.MySkillInfo[id]: the second '|' field is a comma list of per-level
	/// values, indexed by the level from GetSkillInfoGrade(id + 1). All values except combo time,
	/// which is added straight to the 5-second combo window, are divided by 100, so a list "0,5,10"
	/// at level 2 gives 0.1. The car string needs at least four numeric entries or parsing throws.
	/// </summary>
	public static void SetSkill()
	{
		Skill_AddComboTime=0;
		Skill_AddComboSize=0;
		Skill_AddCarSpeed=0;
		Skill_AddCarSecondsSpeed=0;
		Skill_AddModerate=0;
		Skill_Gravity=0;
		
		int CarID=Hero.Instance.m_currentID;
		string[] Skill=CarInof.GetCarSkill(CarID).Split(',');
		if(int.Parse(Skill[0])==0|| int.Parse(Skill[1])==0||int.Parse(Skill[2])==0||int.Parse(Skill[3])==0)//星空加长
		{
			string[] CarSkill=SkillInfo.MySkillInfo[0].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');//技能所有等级
			Skill_AddComboTime=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(1))], CultureInfo.InvariantCulture);//玩家加了几级技能
		}
		if(int.Parse(Skill[0])==1|| int.Parse(Skill[1])==1||int.Parse(Skill[2])==1||int.Parse(Skill[3])==1)//幸运增加
		{
			string[] CarSkill=SkillInfo.MySkillInfo[1].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');
			Skill_AddComboSize=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(2))], CultureInfo.InvariantCulture)/100;
		}
		if(int.Parse(Skill[0])==2|| int.Parse(Skill[1])==2||int.Parse(Skill[2])==2||int.Parse(Skill[3])==2)//合适游玩
		{
			string[] CarSkill=SkillInfo.MySkillInfo[2].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');
			Skill_AddCarSpeed=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(3))], CultureInfo.InvariantCulture)/100;
		}
		if(int.Parse(Skill[0])==3|| int.Parse(Skill[1])==3||int.Parse(Skill[2])==3||int.Parse(Skill[3])==3)//最高车速
		{
			string[] CarSkill=SkillInfo.MySkillInfo[3].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');
			Skill_AddCarSecondsSpeed=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(4))], CultureInfo.InvariantCulture)/100;
		}
		if(int.Parse(Skill[0])==4||int.Parse(Skill[1])==4||int.Parse(Skill[2])==4|| int.Parse(Skill[3])==4)//技术运用
		{
			string[] CarSkill=SkillInfo.MySkillInfo[4].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');
			Skill_AddModerate=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(5))], CultureInfo.InvariantCulture)/100;
		}
		if(int.Parse(Skill[0])==5|| int.Parse(Skill[1])==5||int.Parse(Skill[2])==5||int.Parse(Skill[3])==5)//唯我独尊
		{
			string[] CarSkill=SkillInfo.MySkillInfo[5].Split('|');
			string[] CarSkillType=CarSkill[1].Split(',');
			Skill_Gravity=float.Parse(CarSkillType[int.Parse(SkillInfo.GetSkillInfoGrade(6))], CultureInfo.InvariantCulture)/100;
		}
	}
	
	public GameObject GunObj;
	/// <summary>
	/// Returns the instance registered in Start.
	/// </summary>
	public static CarPlayer InitCarPlayer()
	{
		return MyPlayerCar;
	}
	/// <summary>
	/// Resets the shared statics for a new run and lays out the lanes from the current position. It
	/// must run after SetSkill, because SetComboTime at its end adds Skill_AddComboTime.
	/// </summary>
	public void Init()
	{
		
		xinshouID=0;
		xinshouStop=false;
		CarCrashNumber=0;
		MaxComboNumber=0;
		HitNumber=0;
		GasStationTime=13;//加油站时间
		
		Victory_and_Failure=0;
		
		Stars_Number=0;
		CurrentMaxSpeed=0;
		AllComboNumber=0;
		GameStop=false;
		
		ComboNumber=0;
		GameState=0;
		SpeedType=0;
		CarSpeedID=1;
		speed=13f;
		CarMovespeed=1;
		AddSpeedTime=0;
		IsAddSpeed=false;
		IsEatGold=false;
		IsInvincible=false;
		IsInvincible1=false;
		
		PlayerDirection=0;
		TrackID=1;
		TrackPos=new float[4];
		TrackPos[0]=this.transform.position.x-RL_Distance;
		
		TrackPos[1]=this.transform.position.x;
		TrackPos[2]=this.transform.position.x+RL_Distance;
		TrackPos[3]=this.transform.position.x+RL_Distance*2;
		
		MapLength=1000;
		
		
		
		
		MyScore=1;
		
		GameOver=0;//游戏结束
		GoldNumber=0;
		MyScore=0;
		Is_R_L_Move=false;
		CarRotationType=3;
		IsGo=false;
		AngerValue=0;
		SetComboTime();
		RebirthNumber=3;
		
		GoldBullionLength=5000;


		CarRanking=0;
		IsPropAddSpeed=0;
	}
	
	/// <summary>
	/// Copies the selected car's table values into the statics; Start passes Max_Tiem twice, so a
	/// run starts with a full timer.
	/// </summary>
	public static void SetCarAttribute(float SurplusTime,float MaxTime,float carspeed,float combosize)
	{
		SurplusMoveMapTime=SurplusTime;
		MaxMoveMapTime=MaxTime;
		CurrentMaxSpeed=carspeed;
		ComboSize=combosize;
	}
	
	
	
	
	/// <summary>
	/// Adds seconds to the run timer, clamped so it does not go past MaxMoveMapTime; ShowPorpUI
	/// type 3 calls it with 5.
	/// </summary>
	public void AddTime(float t)
	{
		
		
		SurplusMoveMapTime+=t;
		if(SurplusMoveMapTime>=MaxMoveMapTime)
		{
			SurplusMoveMapTime=MaxMoveMapTime;
		}
	}
	
 	void Start () {
		
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Registered before the rest of Start, because InitCarPlayer() is used below to read
		// PilotSX.
		MyPlayerCar=this;
		
		UIManager.GamePaySceneID = 1;
		
		


		
		// SetSkill runs before Init, because Init's SetComboTime needs Skill_AddComboTime.
		SetSkill();
		
		
		Init();
		FollowPos=this.transform.Find("CameraPos");
		MyPlayerObj=this.gameObject.transform;
		
		TuiTuIsOver=false;
		
		
		// Zero-based index of the selected car into CarID_Obj and the per-car tables.
		carid=Hero.Instance.m_currentID-1;
		// A negative pilot id skips the loop, leaving PilotSX at whatever values it already holds.
		int PilotID= linghangyuanInfo.GetPilotID();
		if(PilotID>=0)
		{
			string[] PilotInfo=linghangyuanInfo.LHY_Info[PilotID].Split('|');
			string[] PilotSX_Info=PilotInfo[2].Split(',');
			// Each pair whose key equals i + 1 writes PilotSX[i]; PilotSX needs at least 8
			// entries, and keys outside 1 to 8 are ignored.
			for(int i=0;i<8;i++)
			{
				for(int j=0;j<PilotSX_Info.Length;j++)
				{
					if((i+1)==int.Parse(PilotSX_Info[j].Split(':')[0]))
					{
						PilotSX[i]=float.Parse(PilotSX_Info[j].Split(':')[1], CultureInfo.InvariantCulture);
					}
				}
			}
			
		}
		
		
		
		CarID_Obj[carid].SetActive(true);
		ShadowSize.transform.localScale=ShadowSizeVector3[carid];
		SetCarAttribute(Max_Tiem[carid],Max_Tiem[carid],car_speed[carid],combo_size[carid]);
		
		
		// Applied after SetCarAttribute, so the starting time can exceed MaxMoveMapTime by
		// PilotSX[2] until AddTime next clamps it.
		SurplusMoveMapTime+=InitCarPlayer().PilotSX[2];
		// Boosts the table entry by the skill fraction and the pilot percent: combo_size 10 with
		// Skill_AddComboSize 0.2 and PilotSX[7] 5 becomes 10 + 2 + 0.5 = 12.5. ComboSize was
		// copied from the value before this boost.
		combo_size[carid]+=combo_size[carid]*Skill_AddComboSize+combo_size[carid]*(PilotSX[7]/100);//新技能加成 飞行员加成
		ComboObj.transform.localScale=new Vector3(1,1,combo_size[carid]);//处理连击变形
		
		
		
		// The car attribute row is '|'-separated; fields 1 to 3 are comma lists of top speed,
		// per-second acceleration and combo growth, each indexed by the matching upgrade grade
		// from GetCarGrade.
		string[] CarInfol=CarInof.CarAttribute[carid].Split('|');
		string[] CarGrade=CarInof.GetCarGrade(carid+1).Split(',');
		string[] CarSpeed=CarInfol[1].Split(',');//车速
		string[] SecondsAddSpeed1=CarInfol[2].Split(',');
		string[] ComboGrowth1=CarInfol[3].Split(',');
		
		float SpeedValue=float.Parse(CarSpeed[int.Parse(CarGrade[0])], CultureInfo.InvariantCulture);//原来车速加等级车速
		
		
		// Cruising cap is the table speed plus the skill fraction and the pilot percent of (table
		// speed + 13, the base speed). With table speed 40, Skill_AddCarSpeed 0.1 and PilotSX[5]
		// 5, it is 40 + 5.3 + 2.65 = 47.95.
		MaxCarSpeed[1]=SpeedValue+Skill_AddCarSpeed*(SpeedValue+13)+(SpeedValue+13)*(PilotSX[5]/100);
		
		if(NPCAI.AIType==0)
		{
			// NPCs in AI type 0 get the player's full forward speed: the cap plus the base 13.
			NPCAI.MoveSpeed=MaxCarSpeed[1]+13;
			NPCAI.RandomSpeed();
			
		}
		Debug.Log("MaxCarSpeed[1] == "+MaxCarSpeed[1]);
		
		SecondsAddSpeed=float.Parse(SecondsAddSpeed1[int.Parse(CarGrade[1])], CultureInfo.InvariantCulture);
		// Grows the per-second acceleration by the skill fraction and the pilot percent.
		SecondsAddSpeed+=SecondsAddSpeed*Skill_AddCarSecondsSpeed+SecondsAddSpeed*(PilotSX[6]/100);
		Debug.Log("SecondsAddSpeed] == "+SecondsAddSpeed);
		// The table value is a percent of 5, so 20 gives 1 anger point per combo.
		ComboGrowth=5*(float.Parse(ComboGrowth1[int.Parse(CarGrade[2])], CultureInfo.InvariantCulture)/100);
		Debug.Log("ComboGrowth == "+ComboGrowth);
		
		// Same as multiplying by 1 + Skill_AddModerate; for example, 0.8 with 0.25 becomes 1.0.
		SpecialSkill_CollisionSpeedDrop+=SpecialSkill_CollisionSpeedDrop*Skill_AddModerate;
		Debug.Log("SpecialSkill_CollisionSpeedDrop == "+SpecialSkill_CollisionSpeedDrop);
		
		// Multiplies gravity by 1 - Skill_Gravity, so 20 with 0.1 becomes 18.
		SpecialSkill_gravity-=SpecialSkill_gravity*Skill_Gravity;
		Debug.Log("SpecialSkill_gravity == "+SpecialSkill_gravity);

		
		// Muzzle transform under the active car model, found by the child name "pos".
		GunObj=CarID_Obj[carid].transform.Find("pos").gameObject;
		
		
	}
	
	/// <summary>
	/// Refills the combo window to 5 seconds plus the skill bonus; it is called on reset, after
	/// each combo and when a combo lapses.
	/// </summary>
	public static void SetComboTime()
	{
		ComboTime=5+Skill_AddComboTime;
		Debug.Log("ComboTime == "+ComboTime);
	}
	
	/// <summary>
	/// Counts the combo window down only while a combo is running. When it runs out, the combo
	/// count drops to 0, the UI reward is reset and the window is refilled for the next combo.
	/// </summary>
	private void ComboRule()
	{
		if(ComboNumber>0)
		{
			ComboTime-=Time.deltaTime;
			if(ComboTime<=0)
			{
				ComboNumber=0;
				GamePlayerUIManager.GetInstance().InitComboReward();
				SetComboTime();
			}
		}
	}
	
	/// <summary>
	/// Picks the SetCarSpeed branch: type 0 accelerates and 1 decelerates, while carspeedid picks
	/// the MaxCarSpeed cap.
	/// </summary>
	public static void SetCarSpeedType(int type,int carspeedid)
	{
		SpeedType=type;
		CarSpeedID=carspeedid;
	}
	
	
	/// <summary>
	/// Post-slide wobble driven by CarRotationType: 0.1 s yawing one way at 150 degrees per second,
	/// 0.2 s back, then 0.1 s forward again, so the net turn is about zero. The last phase snaps
	/// both transforms to zero yaw to remove any leftover from uneven frame times. Setting
	/// CarRotationType to 0 starts it; Init leaves it at 3, which is idle.
	/// </summary>
	public void CarRotation()
	{
		
		if(CarRotationType==0)//玩家侧滑后左右倾摆
		{
			CarRotationTime+=Time.deltaTime;
			transform.Rotate(Vector3.up,Time.deltaTime*150);
			if(CarRotationTime>=0.1f)
			{
				CarRotationType=1;
				CarRotationTime=0;
	
				
			}
		}
		else if(CarRotationType==1)//玩家侧滑后左右倾摆
		{
			CarRotationTime+=Time.deltaTime;
			transform.Rotate(-Vector3.up,Time.deltaTime*150);
			if(CarRotationTime>=0.2f)
			{
				CarRotationType=2;
				CarRotationTime=0;
			}
		}
		else if(CarRotationType==2)//玩家侧滑后左右倾摆
		{
			CarRotationTime+=Time.deltaTime;
			transform.Rotate(Vector3.up,Time.deltaTime*150);
			if(CarRotationTime>=0.1f)
			{
				CarRotationType=3;
				CarRotationTime=0;
				
				transform.eulerAngles=Vector3.zero;
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,0,CarGmaeObj.eulerAngles.z);
			}
		}
	}
	
	public Animation CarAnimation;
	public float FX_Speed;
	private int carid;
	void Update () {
		
		// Replays a tutorial move every frame, alongside the branches below, until PlayerMove
		// clears xinshouFXID.
		if(xinshouFXID!=0)
		{
			PlayerMove(xinshouFXID);
		}
		// Tutorial end: once the run is over at step 9, shows the last panel once and moves
		// GameState to 4 so the state branches below do nothing.
		if(UIManager.GameModel==3)
		{
			if(xinshouID==9)
			{
				if(GameOver==1)
				{
					if(!XinShou_UIManager.InitXINSHOU().XinShou9.activeSelf)
					{
						
						XinShou_UIManager.InitXINSHOU().XinShou9.SetActive(true);
						GamePlayerUIManager.GetInstance().effectroot.Close();
						GameOver=2;
						GameState=4;
					}
				}
			}
		}
		
		// During a tutorial pause the game does not advance; each step shows its panel and hides
		// effectroot, and steps 2 to 5 wait for the expected swipe before resuming.
		if(xinshouStop)
		{
			if(xinshouID==1)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou1.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou1.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
			}
			else if(xinshouID==2)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou2.activeSelf)
				{
					GamePlayerUIManager.GetInstance().effectroot.Close();
					XinShou_UIManager.InitXINSHOU().XinShou2.SetActive(true);
					XinShou_UIManager.InitXINSHOU().XinShou2.transform.Find("xinshou2").gameObject.SetActive(true);
				}
				// PlayerInput has already changed TrackID when it returns 2, so setting
				// xinshouFXID lets the following frames carry out the lane change.
				InputRLU=PlayerInput();
				if(InputRLU==2)
				{
					xinshouFXID=2;
					xinshouStop=false;
					XinShou_UIManager.InitXINSHOU().XinShou2.SetActive(false);
					GamePlayerUIManager.GetInstance().effectroot.Open();
				}
			} 
			else if(xinshouID==3)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou3.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou3.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
				InputRLU=PlayerInput();
				if(InputRLU==1)
				{
					xinshouFXID=1;
					xinshouStop=false;
					XinShou_UIManager.InitXINSHOU().XinShou3.SetActive(false);
					GamePlayerUIManager.GetInstance().effectroot.Open();
				}
			}
			else if(xinshouID==4)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou4.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou4.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
				InputRLU=PlayerInput();
				if(InputRLU==3)
				{
					xinshouFXID=3;
					xinshouStop=false;
					XinShou_UIManager.InitXINSHOU().XinShou4.SetActive(false);
					GamePlayerUIManager.GetInstance().effectroot.Open();
				}
			}
			else if(xinshouID==5)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou5.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou5.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
					XinShou_UIManager.InitXINSHOU().XinShou5.transform.Find("xinshou2").gameObject.SetActive(true);
				}
				// Step 5 also credits a combo: counters, anger gain, a timer refill and a 0.3 s
				// boost toward MaxCarSpeed[2].
				InputRLU=PlayerInput();
				if(InputRLU==2)
				{
					xinshouFXID=2;
					xinshouStop=false;
					XinShou_UIManager.InitXINSHOU().XinShou5.SetActive(false);
					GamePlayerUIManager.GetInstance().effectroot.Open();
					
					ComboNumber++;
					if(SetupInfo.IsPlay)
					{
						GamePlayerUIManager.GetInstance().ComboAudioClip.Play();
					}
					if(ComboNumber>=MaxComboNumber)
					{
						MaxComboNumber=ComboNumber;
					}
					//combo 奖励
					
					GamePlayerUIManager.GetInstance().ShowComboReward();
					// After the stage is over, combos still count toward the current streak but
					// not toward the total.
					if(!TuiTuIsOver)
					{
						AllComboNumber++;//总连击次数
					}
					GamePlayerUIManager.GetInstance().SetComboScale();
					
					
					AngerValue+=ComboGrowth;
					SetComboTime();
					IsAddSpeed=true;
					AddSpeedTime=0.3f;
					SetCarSpeedType(0,2);
				}
			}
			else if(xinshouID==6)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou6.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou6.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
			}
			else if(xinshouID==7)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou7.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou7.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
			}
			else if(xinshouID==8)
			{
				if(!XinShou_UIManager.InitXINSHOU().XinShou8.activeSelf)
				{
					XinShou_UIManager.InitXINSHOU().XinShou8.SetActive(true);
					GamePlayerUIManager.GetInstance().effectroot.Close();
				}
			}
		}
		else
		{
			// While paused, the collision sounds are stopped; nothing moves and no timers run.
			if(GameStop)
			{
				if(CollisioSource.isPlaying)
				{
					CollisioSource.Stop();
				}
				if(CollisioSource1.isPlaying)
				{
					CollisioSource1.Stop();
				}
			}
			else
			{
				//飘移
				this.CarRotation();
				if(GameState == 0)
				{
					
					// Run-up: speed climbs by 20 per second with no cap, since SetCarSpeed is not
					// called in this state; input is read only in UIManager.GameModel 1.
					CarMovespeed+=Time.deltaTime*20;
					
					if(UIManager.GameModel==1)
					{
						InputRLU=PlayerInput();//接收玩家操作 0为静止，1 为右移 2 为左移 3为下趴
					}
					PlayerMove(InputRLU);
					//车阴影移动
					CarShadow.position=new Vector3(CarGmaeObj.position.x,0.5f,CarGmaeObj.position.z);
					// The shadow copies yaw and roll but not pitch, so it stays flat during a
					// jump.
					CarShadow.eulerAngles=new Vector3(0,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
					
				}
				else if(GameState == 1)
				{
					// This check runs on every play frame, so OpenRebirthUI is called each frame
					// while the timer is at or below zero.
					if(GameModel==0)
					{
						SurplusMoveMapTime-=Time.deltaTime;//剩余时间
					}
					else if(GameModel==1)
					{
						tuituTime+=Time.deltaTime;
					}
					if(SurplusMoveMapTime<=0)
					{
						GamePlayerUIManager.GetInstance().OpenRebirthUI();
					}
					ComboRule();
					
						
					
					
					// In tutorial mode InputRLU is set by the pause branch instead, and its last
					// value is reused here.
					if(UIManager.GameModel!=3)
					{
						InputRLU=PlayerInput();//接收玩家操作 0为静止，1 为右移 2 为左移 3为下趴
					}
					
					PlayerMove(InputRLU);
					
					// Score is the distance travelled along z, truncated.
					MyScore=(int)this.transform.position.z;
					
					// Speed is updated before the power-up countdowns, so a boost that ends this
					// frame changes the speed only from the next frame.
					SetCarSpeed();
					
					
					CarAddSpeed();//判断加速 减速
					EatGold();//判断吃金币
					Shoot();//发射子弹倒计时
					CarInvincible();//无敌倒计时
					CarInvincible1();
					
					
					
					// Effect thresholds: with MaxCarSpeed[1] 50 and
					// SpecialSkill_CollisionSpeedDrop 0.8, CarAddSpeedEffect3 shows from 40, and
					// effects 2 and 1 show from 50.
					if(CarMovespeed>=MaxCarSpeed[1]*SpecialSkill_CollisionSpeedDrop)
					{
						if(!CarAddSpeedEffect3.activeSelf)
						{
							CarAddSpeedEffect3.SetActive(true);
						}
					}
					else
					{
						if(CarAddSpeedEffect3.activeSelf)
						{
							CarAddSpeedEffect3.SetActive(false);
						}
					}
					if(CarMovespeed>=MaxCarSpeed[1])
					{
						if(!CarAddSpeedEffect2.activeSelf)
						{
							CarAddSpeedEffect2.SetActive(true);
						}
						if(!CarAddSpeedEffect1.activeSelf)
						{
							CarAddSpeedEffect1.SetActive(true);
						}
						
					}
					else
					{
						if(CarAddSpeedEffect2.activeSelf)
						{
							CarAddSpeedEffect2.SetActive(false);
						}
						if(CarMovespeed<MaxCarSpeed[1])
						{
							
							if(CarAddSpeedEffect1.activeSelf)
							{
								CarAddSpeedEffect1.SetActive(false);
							}
						}
					
					}
					
					
					
					
					//车阴影移动
					CarShadow.position=new Vector3(CarGmaeObj.position.x,0.5f,CarGmaeObj.position.z);
					CarShadow.eulerAngles=new Vector3(0,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
					
				}
				else if(GameState == 2)
				{
					//减速碰撞
					
					SetCarSpeedType(1,0);
					// Crash start lasts one frame: it switches to slowing toward MaxCarSpeed[0],
					// drops all boosts and invincibility, and moves to GameState 3 before
					// SetCarSpeed runs.
					IsAddSpeed=false;
					IsEatGold=false;
					IsInvincible=false;
					IsInvincible1=false;
					GameState=3;
					PlayerMove(0);
					SetCarSpeed();
					//车阴影移动
					CarShadow.position=new Vector3(CarGmaeObj.position.x,0.5f,CarGmaeObj.position.z);
					CarShadow.eulerAngles=new Vector3(0,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
				}
				else if(GameState == 3)
				{
					// The slowdown continues each frame until SetCarSpeed sets GameOver to 1;
					// PlayerMove(0) keeps the car straight on its lane.
					PlayerMove(0);
					SetCarSpeedType(1,0);//减速状态
					SetCarSpeed();
					//车阴影移动
					CarShadow.position=new Vector3(CarGmaeObj.position.x,0.5f,CarGmaeObj.position.z);
					CarShadow.eulerAngles=new Vector3(0,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
					
				}
			}
				
		}
	}
	
	/// <summary>
	/// Shows the prop banner with a texture for each type and applies the reward. Each type does
	/// nothing while the banner is already visible, so a second prop in that time is ignored. Type
	/// 0 shows the gold effect, 1 starts a boost toward MaxCarSpeed[2], 2 adds 50 gold, and 3 adds
	/// 5 seconds.
	/// </summary>
	public void ShowPorpUI(int type)
	{
		if(type == 0)
		{
			if(!propui.gameObject.activeSelf)
			{
				propui.gameObject.SetActive(true);
				CarGoldEffect.SetActive(true);//特效
				PorpUI.renderer.material.mainTexture=PorpTextures[1];
				propui.IsScale=true;
				propui.Type=1;
				
			}
		}
		else if(type == 1)
		{
			
			if(!propui.gameObject.activeSelf)
			{
				SetCarSpeedType(0,2);
				if(SetupInfo.IsPlay)
				{
					GamePlayerUIManager.GetInstance().AddSpeedAudioClip1.Play();
				}
				propui.gameObject.SetActive(true);
				PorpUI.renderer.material.mainTexture=PorpTextures[0];
				propui.IsScale=true;
				propui.Type=1;
				
				CarAddSpeedEffect1.SetActive(true);//金币
				CarAddSpeedEffect.SetActive(true);//车轮子
				CarAddSpeedEffect2.SetActive(true);//大光圈
				CarAddSpeedEffect3.SetActive(true);//车
				CarAddSpeedEffect4.SetActive(true);//氧气瓶
				 MyCreateNPCManager.InvincibleTypeCreateCar();
				 
				 	CarBoxColider_Obj.SetActive(true);
				 //消除车辆NPC
				 GameObject[] Delete_Car = GameObject.FindGameObjectsWithTag("MonsterCar");
				// Destroys objects tagged MonsterCar that are within 600 units ahead of or behind
				// the car along z.
				for(int i=0;i<Delete_Car.Length;i++)
				{
					if(Mathf.Abs(transform.position.z - Delete_Car[i].transform.position.z)<=600)
					{
						Destroy(Delete_Car[i]);
					}
				}
			}
			
		}
		else if(type == 2)
		{
			
			if(!propui.gameObject.activeSelf)
			{
				propui.gameObject.SetActive(true);
				PorpUI.renderer.material.mainTexture=PorpTextures[2];
				propui.IsScale=true;
				propui.Type=1;
				GoldNumber+=50;
				CarPlayer.IsGold=false;
				AddGoldEffect.gameObject.SetActive(true);
				AddGoldEffect.Play();
				
			}
		}
		else if(type == 3)
		{
			
			if(!propui.gameObject.activeSelf)
			{
				propui.gameObject.SetActive(true);
				PorpUI.renderer.material.mainTexture=PorpTextures[3];
				propui.IsScale=true;
				propui.Type=1;
				InitCarPlayer().AddTime(5);
				CarPlayer.IsAddTime=false;
				CarAddTimeEffect.gameObject.SetActive(true);
				CarAddTimeEffect.Play();
				
			}
		}
	}
	
	/// <summary>
	/// Counts gun time only while GunAnimation.dir is 0; at MaxGunTime it stops firing and sets dir
	/// to 2. While no gun is active it stops the bullet sound every frame.
	/// </summary>
	private void Shoot()
	{
		if(IsGun)
		{
			if(GunAnimation.dir==0)
			GunTime+=Time.deltaTime;
		}
		else
		{
			GamePlayerUIManager.GetInstance().zidanAudioClip.Stop();
			return;
		}
		if(GunTime>=MaxGunTime)
		{
			GunTime=0;
			IsGun=false;
			ShootingManager.IsEmission = false;
			GunAnimation.dir=2;
		}
	}
	
	/// <summary>
	/// While the gold effect is on, sets isMove on every object tagged "jinbi" within 50 units
	/// along z; the search still runs on the frame the timer ends.
	/// </summary>
	private void EatGold()
	{
		if(IsEatGold)
		{
			EatGoldTime+=Time.deltaTime;
			if(EatGoldTime>=MaxEatTime)
			{
				EatGoldTime=0;
				IsEatGold=false;
				CarGoldEffect.SetActive(false);
			}
			GameObject[] JinBi=GameObject.FindGameObjectsWithTag("jinbi");
			for(int i=0;i<JinBi.Length;i++)
			{
				if(Mathf.Abs(transform.position.z - JinBi[i].transform.position.z)<=50)
				{
					GoldRotation goldrotation=JinBi[i].GetComponent<GoldRotation>();
					if(!goldrotation.isMove)
					{
						goldrotation.isMove=true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// While active, raises the collider box to height 25 and loops the fangyu sound; when
	/// MaxInvincibleTime1 is reached it restores height 2 and hides the collider object.
	/// </summary>
	private void CarInvincible1()
	{
		if(IsInvincible1)
		{
			
			if(SetupInfo.IsPlay)
			{
				if(!GamePlayerUIManager.GetInstance().fangyuAudioClip.isPlaying)
				{
					GamePlayerUIManager.GetInstance().fangyuAudioClip.Play();
				}
			}
			CarBoxColider.size=new Vector3(CarBoxColider.size.x,25,CarBoxColider.size.z);
			InvincibleTime1+=Time.deltaTime;
			if(InvincibleTime1>=MaxInvincibleTime1)
			{
				InvincibleEffect.SetActive(false);
				InvincibleTime1=0;
				IsInvincible1=false;
				
				CarBoxColider.size=new Vector3(CarBoxColider.size.x,2,CarBoxColider.size.z);
				CarBoxColider_Obj.SetActive(false);
			}
		}
		else
		{
			if(GamePlayerUIManager.GetInstance().fangyuAudioClip.isPlaying)
			{
				GamePlayerUIManager.GetInstance().fangyuAudioClip.Stop();
			}
			
		}
	}
	
	/// <summary>
	/// While active, the collider box has height 9. Half a second before the end the collision
	/// sound stops, and 0.28 s before it the protect effects and CollisioSource1 start.
	/// </summary>
	private void CarInvincible()
	{
		if(IsInvincible)
		{
			CarBoxColider.size=new Vector3(CarBoxColider.size.x,9,CarBoxColider.size.z);
			InvincibleTime+=Time.deltaTime;
			if(InvincibleTime>=MaxInvincibleTime-0.5f)
			{
				if(CollisioSource.isPlaying)
				{
					CollisioSource.Stop();
				}
			}
			if(InvincibleTime>=MaxInvincibleTime-0.28f)
			{
				ProtectCarEffect.SetActive(true);
				InvincibleEffect.SetActive(true);
				if(!CollisioSource1.isPlaying)
				{
					CollisioSource1.Play();
				}
			}
				
			// On expiry the car eases back to cruising through SpeedType 1 and CarSpeedID 1. Every
			// object tagged "wudimoshicar" whose NPC_CarType is still 0 is switched to type 3 and
			// counted in ZFNumber.
			if(InvincibleTime>=MaxInvincibleTime)
			{
				SetCarSpeedType(1,1);
				InvincibleTime=0;
				IsInvincible=false;
				CarAddSpeedEffect.SetActive(false);//车轮子
				InvincibleEffect.SetActive(false);
				
				CarAddSpeedEffect1.SetActive(false);//金币
				CarAddSpeedEffect2.SetActive(false);//大光圈
				CarAddSpeedEffect3.SetActive(false);//车
				ProtectCarEffect.SetActive(false);
				// Effect4 stays on for 3 more seconds.
				Invoke("SpeedEffect4False",3);
				InvincibleTime=0;
				CarBoxColider_Obj.SetActive(false);
				GameObject[] Wudimoshi=GameObject.FindGameObjectsWithTag("wudimoshicar");
				int Score=0;
				// The first tagged car's position anchors the score popup.
				Vector3 static_Pos=Wudimoshi[0].transform.position;
				for(int i=0;i<Wudimoshi.Length;i++)
				{
					CarNPCMove carnpcmove = Wudimoshi[i].GetComponent<CarNPCMove>();
					if(carnpcmove.NPC_CarType==0)
					{	
						carnpcmove.NPC_CarType=3;
						ZFNumber++;
						if(UIManager.GameModel==1)
						{
							Score+=1;
						}
						
					}
				}
				
				// 60 points per converted car, counted only in UIManager.GameModel 1; four cars
				// give +240.
				Score=60*Score;
				Vector3 pos = Camera.main.WorldToScreenPoint(static_Pos);
				pos.z=0;
				Vector3 NGUIPos=UICamera.currentCamera.ScreenToWorldPoint(pos);
				// The popup is placed at the screen-space point and parented to the UI camera,
				// then set to local position (0, 280, 0).
				GameObject instance = (GameObject)Instantiate(InitCarPlayer().MaxZPScore3D,pos,InitCarPlayer().MaxZPScore3D.transform.rotation);
				instance.transform.parent=UICamera.currentCamera.gameObject.transform;
				instance.GetComponent<PZScore>().ScoreLB.text="+"+Score;
				instance.GetComponent<PZScore>().SetlocalPos(new Vector3(0,280,0));
				
				CarBoxColider.size=new Vector3(CarBoxColider.size.x,2,CarBoxColider.size.z);
				

			}
		}
	}
	
	void SpeedEffect4False()
	{
		CarAddSpeedEffect4.SetActive(false);
	}
	
	/// <summary>
	/// Ends a timed boost after AddSpeedTime: marks the launch phase done, hides the boost effects
	/// and switches to SpeedType 1 with CarSpeedID 1, so SetCarSpeed eases the speed down to
	/// MaxCarSpeed[1].
	/// </summary>
	private void CarAddSpeed()
	{
		
		if(IsAddSpeed)
		{
			CarSpeedTime+=Time.deltaTime;
			
			if(IsPropAddSpeed==1)
			{
				CarAddSpeedProp.SetActive(true);
			}
			
			
			if(CarSpeedTime>=AddSpeedTime)
			{
				if(!IsGo)
				{
					IsGo=true;
					
				}
				if(IsPropAddSpeed==1)
				{
					IsPropAddSpeed=0;
				}
				CarAddSpeedProp.SetActive(false);
				CarSpeedTime=0;
				IsAddSpeed=false;
				CarAddSpeedEffect.SetActive(false);
				CarAddSpeedEffect1.SetActive(false);
				SetCarSpeedType(1,1);//加速结束
			}
		}
	}
	/// <summary>
	/// Scheduled by SetCarSpeed half a second after the launch reaches its cap; it ends the boost
	/// the same way CarAddSpeed does and leaves the launch phase.
	/// </summary>
	private void GoSetSpeed()
	{
		CarSpeedTime=0;
		IsAddSpeed=false;
		CarAddSpeedEffect.SetActive(false);
		CarAddSpeedEffect1.SetActive(false);
		SetCarSpeedType(1,1);//加速结束
		IsGo=true;
	}
	/// <summary>
	/// Moves CarMovespeed toward the cap for the current SpeedType and CarSpeedID, by a fixed rate
	/// per second.
	/// </summary>
	private void SetCarSpeed()
	{
		if(SpeedType == 0)
		{
			// Launch phase, while IsGo is false: speed rises by 100 per second up to the cap, then
			// GoSetSpeed is scheduled. The IsInvoking check stops repeat frames at the cap from
			// scheduling it again.
			if(!IsGo)
			{
				if(CarMovespeed>=MaxCarSpeed[CarSpeedID])
				{
					CarMovespeed=MaxCarSpeed[CarSpeedID];
					if(!IsInvoking("GoSetSpeed"))
					{
						Invoke("GoSetSpeed",0.5f);
					}
				}
				else
				{
					CarMovespeed+=Time.deltaTime*100;
				}
			}
			else
			{
				
				// After launch, ID 1 climbs at SecondsAddSpeed per second and ID 2 at 100 per
				// second, clamped at the cap.
				if(CarMovespeed>=MaxCarSpeed[CarSpeedID])
				{
					CarMovespeed=MaxCarSpeed[CarSpeedID];
				}
				else if(CarSpeedID==1)
				{
					
					CarMovespeed+=Time.deltaTime*SecondsAddSpeed;
				}
				else if(CarSpeedID==2)
				{
					CarMovespeed+=Time.deltaTime*100;
				}
			}
		}

		else if(SpeedType == 1)
		{
			
			if(CarSpeedID==0)//倒车
			{
				// Crash slowdown loses 150 per second down to MaxCarSpeed[0]; when it gets there,
				// GameState 3 ends the run, while GameState 2 goes back to accelerating at ID 1.
				if(GameState == 3 || GameState == 2)
				{
					if(CarMovespeed <= MaxCarSpeed[CarSpeedID])
					{
						if(GameState == 3)
						{
							GameOver=1;
						}
						else
						{
							CarMovespeed=MaxCarSpeed[CarSpeedID];
							CarSpeedID=1;
							SpeedType=0;
						}
					}
					else
					{
						CarMovespeed-=Time.deltaTime*150;
					}
				}
				else
				{
					// Ordinary collision slowdown loses 100 per second down to CurrentMaxSpeed
					// times SpecialSkill_CollisionSpeedDrop, then acceleration resumes; with 40
					// and 0.8 it bottoms out at 32.
					if(CarMovespeed <= CurrentMaxSpeed*SpecialSkill_CollisionSpeedDrop)
					{
						CarMovespeed=CurrentMaxSpeed*SpecialSkill_CollisionSpeedDrop;
						CarSpeedID=1;
						SpeedType=0;
					}
					else
					{
						CarMovespeed-=Time.deltaTime*100;
					}
					
				}
				
			}
			
			else if(CarSpeedID == 1)
			{
				// After a boost, speed falls by 50 per second to MaxCarSpeed[1] and is then held
				// there every frame until SpeedType changes.
				if(CarMovespeed <= MaxCarSpeed[CarSpeedID])
				{
					CarMovespeed=MaxCarSpeed[CarSpeedID];
				}
				else
				{
					CarMovespeed-=Time.deltaTime*50;
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Sets the sideways lane-change speed from the forward speed times 3.6: 13 + 70 = 83 gives
	/// 298.8, so FX_Speed becomes 20. Below 200 after scaling, FX_Speed keeps its previous value.
	/// </summary>
	private void fxSpeed() {
		float speedKM = (speed + CarMovespeed) * 3.6f;
		if (speedKM >= 400) {
			FX_Speed = 30f;
		} else if (speedKM >= 300) {
			FX_Speed = 25f;
		} else if (speedKM >= 200) {
			FX_Speed = 20f;
		}
	}
	public AudioSource FD_Aud;
	public AudioSource BD_Aud;
	public AudioSource TY_Aud;
	
	/// <summary>
	/// Moves the car one frame with the CharacterController. A new move code is taken only while
	/// grounded and not in the middle of a lane change; otherwise the previous velocity is reused,
	/// with gravity added.
	/// </summary>
	private void PlayerMove(int type)
	{
		
		CharacterController controller = GetComponent<CharacterController>();
		IsJump = controller.isGrounded;
		
		
		
		if(SetupInfo.IsPlay)
		{
			// Engine pitch: 0.5 when speed plus CarMovespeed equals car_speed plus speed, and 1.0
			// at twice that. For example, base 13 and table 37 with CarMovespeed 37 give 50 / 100
			// = 0.5.
			this.FD_Aud.pitch=((speed+CarMovespeed)/((car_speed[carid]+speed)/0.5f));
			if(!FD_Aud.isPlaying)
			{
				this.FD_Aud.Play();
			}
		}
		
		
		if(controller.isGrounded&&!Is_R_L_Move)
		{
			if(type == 1)
			{
				fxSpeed();
				if(SetupInfo.IsPlay)
				{
					this.BD_Aud.Play();
				}
				
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,0,CarGmaeObj.eulerAngles.z);
				// Forward velocity uses speed plus CarMovespeed, with a sideways part of -FX_Speed
				// toward lower lane indices.
				moveDirection = new Vector3(0,0,1);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed+CarMovespeed;
				moveDirection.x = -FX_Speed;
				Is_R_L_Move = true;
				PlayerStartWheelPos=this.transform.position;
				
				// ComboObj shows during a lane change unless the car is invincible or boosting at
				// CarSpeedID 2; it is hidden when the car straightens out.
				if(!IsInvincible)
				{
					if(CarSpeedID!=2)
					{
						ComboObj.SetActive(true);
					}
				}
			}
			else if(type == 2)
			{
				
				fxSpeed();
				if(SetupInfo.IsPlay)
				{
					this.BD_Aud.Play();
				}
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,0,CarGmaeObj.eulerAngles.z);
				moveDirection = new Vector3(0,0,1);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed+CarMovespeed;
				// Mirror of type 1, moving with +FX_Speed toward higher lane indices.
				moveDirection.x = FX_Speed;

				Is_R_L_Move = true;
				PlayerStartWheelPos=this.transform.position;
				
				if(!IsInvincible)
				{
					if(CarSpeedID!=2)
					{
						ComboObj.SetActive(true);
					}
				}
				
				
			}
			else if(type == 3)
			{
				if(CarDownEffect.activeSelf)
				{
					CarDownEffect.SetActive(false);
				}
				moveDirection = new Vector3(0,0,1);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed+CarMovespeed;
				// Jump: vertical speed is set to jumpSpeed and the nose tilts up to pitch 340;
				// RotationID 3 blocks lane-change swipes until the landing resets it.
				moveDirection.y= jumpSpeed;
				RotationID=3;
				CarGmaeObj.eulerAngles=new Vector3(340,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
			}
			else
			{
				moveDirection = new Vector3(0,0,1);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed+CarMovespeed;
			}
			// PlayerDirection keeps this value until the next frame that is grounded and not mid
			// lane change, so it stays 3 for the whole jump.
			PlayerDirection=type;
		}
		
		// Gravity is applied every frame, including on the ground, which keeps pressing the
		// controller down so its isGrounded flag, set by the last Move, stays true on the road.
		moveDirection.y -= SpecialSkill_gravity*Time.deltaTime;
		
		
		
		controller.Move(moveDirection * Time.deltaTime);
		
		if(PlayerDirection==1)
		{
			if(CarGmaeObj.eulerAngles.y>=0)
			{
				RotationID=1;
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,345,CarGmaeObj.eulerAngles.z);
			}
			// Arrival: within 0.5 units of the target lane x, the car is snapped onto it and can
			// take new input. TrackID is read each frame, so a later swipe changes the target.
			if(this.transform.position.x-TrackPos[TrackID] <= 0.5f)
			{
				this.transform.position=new Vector3(TrackPos[TrackID],this.transform.position.y,this.transform.position.z);
				moveDirection.x=0;
				Is_R_L_Move = false;
				
				if(xinshouFXID==1)
				{
					xinshouFXID=0;
					InputRLU=0;
				}
			}
			
		}
		else if(PlayerDirection==2)
		{
			if(CarGmaeObj.eulerAngles.y <= 0)
			{
				RotationID=2;
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,20,CarGmaeObj.eulerAngles.z);
			}
			if(TrackPos[TrackID]-this.transform.position.x <= 0.5f)
			{
				this.transform.position=new Vector3(TrackPos[TrackID],this.transform.position.y,this.transform.position.z);
				Is_R_L_Move = false;
				moveDirection.x=0;
				if(xinshouFXID==2)
				{
					xinshouFXID=0;
					InputRLU=0;
				}
			}
		}
		else if(PlayerDirection==3)//下趴
		{
			// While airborne, pitch grows by 35 degrees per second, bringing the nose down from
			// 340.
			CarGmaeObj.eulerAngles+=new Vector3(35,0,0)*Time.deltaTime;
			if(xinshouFXID==3)
			{
				xinshouFXID=0;
				InputRLU=0;
			}
		}
		else
		{
			
			// Straightening after a lane change resets yaw and hides ComboObj.
			if(RotationID==1)//返回到0位置
			{
				CarGmaeObj.eulerAngles+=new Vector3(0,10,0);
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,0,CarGmaeObj.eulerAngles.z);
				RotationID=0;
				ComboObj.SetActive(false);
			}
			else if(RotationID==2)//返回到0位置
			{
				CarGmaeObj.eulerAngles=new Vector3(CarGmaeObj.eulerAngles.x,0,CarGmaeObj.eulerAngles.z);
				RotationID=0;
				ComboObj.SetActive(false);
			}
			else if(RotationID==3)//下降
			{
				// Landing: pitch eases back by 40 degrees per second until SetTY2, invoked after
				// 0.15 s, plays the landing sound and sets RotationID 5, whose branch zeroes the
				// pitch.
				CarGmaeObj.eulerAngles-=new Vector3(40,0,0)*Time.deltaTime;
				Invoke("SetTY2",0.15f);
			}
			else if(RotationID==5)//下降
			{
				CarGmaeObj.eulerAngles=new Vector3(0,CarGmaeObj.eulerAngles.y,CarGmaeObj.eulerAngles.z);
				RotationID=0;
			}
			
			
			
			
			// Holds x on the lane centre every frame the car is not changing lanes.
			this.transform.position=new Vector3(TrackPos[TrackID],this.transform.position.y,this.transform.position.z);
		}
		
		// The camera keeps its x and y; its z trails FollowPos by CarMovespeed / 9 minus 3, for
		// example 8 units behind at CarMovespeed 99.
		Camera.main.transform.position=new Vector3(Camera.main.transform.position.x,
		Camera.main.transform.position.y,
		FollowPos.transform.position.z-CarMovespeed/9+3);
		
		
	}
	
	
	
	/// <summary>
	/// Sets RotationID 4, which no PlayerMove branch handles, shows CarDownEffect and plays the
	/// landing sound.
	/// </summary>
	private void SetTY1()
	{
		RotationID=4;
		CarDownEffect.SetActive(true);
		if(SetupInfo.IsPlay)
		{
			this.TY_Aud.Play();
		}
	}
	/// <summary>
	/// Plays the landing sound only while still in jump state 3, then marks the landing done with
	/// RotationID 5.
	/// </summary>
	private void SetTY2()
	{
		
		
		CarDownEffect.SetActive(true);
		if(SetupInfo.IsPlay&&RotationID==3)
		{
			this.TY_Aud.Play();
		}
		RotationID=5;
	}
	/// <summary>
	/// Once started, reschedules itself every 0.15 s and on each call pitches the body down by 75
	/// degrees per second times the current frame time.
	/// </summary>
	private void SetTY3()
	{
		Debug.Log("CarGmaeObj.eulerAngles == "+CarGmaeObj.eulerAngles.x);
		CarGmaeObj.eulerAngles-=new Vector3(75,0,0)*Time.deltaTime;
		Invoke("SetTY3",0.15f);
	}
	
	/// <summary>
	/// Turns the first touch into a move code: 1 for a leftward swipe of at least 70 pixels, 2 for
	/// a rightward one, 3 for an upward swipe of at least 50, and 0 otherwise. Input is read only
	/// while grounded and not wobbling, and lane changes are refused at the outer lanes or while
	/// RotationID is 3 or more.
	/// </summary>
	private int  PlayerInput()
	{
		CharacterController controller = GetComponent<CharacterController>();
		int InputRLU_Open = 0;
		if(controller.isGrounded)
		{
			if(CarRotationType==3)//判断是否有触屏 
			{
				if(Input.touchCount > 0)
				{
					Touch touch=Input.GetTouch(0);
					//触屏开始记录滑动向量
					if(touch.phase == TouchPhase.Began)
					{
						MouseDownStart=new Vector3(touch.position.x,touch.position.y,0);
						IsDown=true;
					}
					// While the finger stays down, the drag from the start point is tested each
					// frame; the first direction to pass its threshold clears IsDown, so one touch
					// gives one move. Horizontal is tested first: a start x of 300 and a current x
					// of 220 give 80 and a lane change, even if the finger also moved up.
					if(IsDown)
					{
						MouseUpEnd=new Vector3(touch.position.x,touch.position.y,0);
						
						
						if((MouseDownStart.x>MouseUpEnd.x)&&(MouseDownStart.x-MouseUpEnd.x>=70f)&&TrackID>0&&RotationID<3)
						{
							// During a tutorial pause only the swipe the step asks for counts;
							// other swipes leave IsDown set so the player can keep dragging.
							if(xinshouStop)
							{
								if(xinshouID==3)
								{
									InputRLU_Open=1;
									LastTrackID=TrackID;
									// TrackID changes here, before PlayerMove starts the move;
									// LastTrackID keeps the lane being left.
									TrackID--;
									IsDown=false;
								}
							}
							else
							{
								InputRLU_Open=1;
								LastTrackID=TrackID;
								TrackID--;
								IsDown=false;
							}
						}
						else if((MouseDownStart.x<MouseUpEnd.x)&&(MouseUpEnd.x-MouseDownStart.x>=70f)&&TrackID<3&&RotationID<3)
						{
							if(xinshouStop)
							{
								if(xinshouID==2||xinshouID==5)
								{
									
									InputRLU_Open=2;
									LastTrackID=TrackID;
									TrackID++;
									IsDown=false;
								}
							}
							else
							{
								InputRLU_Open=2;
								LastTrackID=TrackID;
								TrackID++;
								IsDown=false;
							}
						}
						else if((MouseDownStart.y<MouseUpEnd.y)&&(MouseUpEnd.y-MouseDownStart.y>=50f))
						{
							
							if(xinshouStop)
							{
								if(xinshouID==4)
								{
									InputRLU_Open=3;
									IsDown=false;
								}
							}
							else
							{
								InputRLU_Open=3;
								IsDown=false;
							}
						}
					}
					//触屏结束
					if(touch.phase == TouchPhase.Ended)
					{
						IsDown=false;
					}
				}
			}
		}
		return InputRLU_Open;
	}
}
