/*
 * Moves a computer-controlled car through a three-phase state machine driven from Update. Start
 * finds the car's lane from its x position and reads per-level speeds and timings from a '|'
 * separated text asset. In phase 0 the car paces the player for 3 seconds. In phase 1 it bursts
 * toward GoSpeed and then brakes to a random cruise speed. In phase 2 it cruises and moves one
 * lane left or right every 3 to 5 seconds. The speed settings, IsMove and NPC_Z are static, so
 * every NPCAI instance shares them and the last Start to run sets them for all.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 电脑逻辑
/// </summary>
public class NPCAI : MonoBehaviour {



    /// <summary>
    /// 基础速度
    /// </summary>
    public  static float MoveSpeed;

    /// <summary>
    /// 实际速度
    /// </summary>
    public static float RandomMoveSpeed;

    /// <summary>
    /// 车辆类型 1线性速度  2 随机速度
    /// </summary>
    public static int AIType;

    /// <summary>
    /// 爆发时间
    /// </summary>
    public float GOTime;
    /// <summary>
    /// 随机速度的大数值
    /// </summary>
    public static float BigSpeed;

    /// <summary>
    /// 随机速度的小数值
    /// </summary>
    public static float SmallSpeed;


    /// <summary>
    /// 爆发速度 
    /// </summary>
    public float GoSpeed;

    /// <summary>
    /// 电脑所在赛道索引  0  1  2  3
    /// </summary>
    public int NPCTrack;



    /// <summary>
    /// 变更赛道时间
    /// </summary>
    public float TrackTime;


    /// <summary>
    /// 变更赛道索引
    /// </summary>
    public int TrackNumber;

    /// <summary>
    /// 最大变更赛道时间
    /// </summary>
    public float MaxTime;

    /// <summary>
    /// 起始位置
    /// </summary>
    float StartPos_x;


    /// <summary>
    /// 变更赛道的速度
    /// </summary>
    float ChangeTrackSpeed;


    /// <summary>
    /// 开始是否移动
    /// </summary>
    public static bool IsMove;


    /// <summary>
    /// 移动状态
    /// </summary>
    public int MoveType;

    /// <summary>
    /// 刚开始的时间
    /// </summary>
    public float StartTime;

    /// <summary>
    /// 刚开始的速度
    /// </summary>
    public float StartSpeed;

    /// <summary>
    /// Whole-unit z of whichever NPCAI instance ran Move last, written at the end of every Move
    /// call.
    /// </summary>
    public static int NPC_Z;

    /// <summary>
    /// Forward speed used in phases 0 and 1; once phase 2 begins, movement uses RandomMoveSpeed
    /// instead.
    /// </summary>
    public float CarSpeed;

    // Use this for initialization
    void Start()
    {
        // Each car starts in phase 0 with a 3 second countdown; IsMove is static, so this
        // re-enables movement for every NPCAI.
        MoveType = 0;
        StartTime = 3;
        IsMove = true;
        StartSpeed = 1f;
        // The lanes are 3.2 apart, so x values of -3.2, 0, 3.2 and 6.4 give lanes 0 to 3; any
        // other x keeps the inspector value of NPCTrack.
        if (transform.position.x == -3.2f)
        {
            NPCTrack = 0;
        }
        else if (transform.position.x == 0)
        {
            NPCTrack = 1;
        }
        else if (transform.position.x == 3.2f)
        {
            NPCTrack = 2;
        }
        else if (transform.position.x == 6.4f)
        {
            NPCTrack = 3;
        }

        // StartPos_x holds the centre of the current lane; a lane change moves 3.2 away from it
        // and then re-anchors it.
        StartPos_x = transform.position.x;
        string path = Application.dataPath + "/Resources/";
        // The asset is named NPCAI<big>_<small> and split on '|': field 0 is the type, 1 the burst
        // time, 2 and 3 the upper and lower random offsets, 4 the base speed, and 5 the burst
        // speed.
        TextAsset ta = Resources.Load("NPCAI" + SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID) as TextAsset;
        string[] values = ta.text.Split(new char[] { '|' });
        AIType = int.Parse(values[0]);
        GOTime = float.Parse(values[1], CultureInfo.InvariantCulture);
        BigSpeed = float.Parse(values[2], CultureInfo.InvariantCulture);
        SmallSpeed = float.Parse(values[3], CultureInfo.InvariantCulture);
        // MoveSpeed is read only for types 1 and 2; any other type leaves the static MoveSpeed and
        // RandomMoveSpeed at their earlier values.
        if (AIType == 1 || AIType == 2)
        {
            MoveSpeed = float.Parse(values[4], CultureInfo.InvariantCulture);
            RandomSpeed();
        }

        GoSpeed = float.Parse(values[5], CultureInfo.InvariantCulture);
        // -1 means no lane change is under way; changes move at 10 units a second, so crossing one
        // 3.2 lane takes 0.32 s.
        TrackNumber = -1;
        ChangeTrackSpeed = 10f;
        RandomTime();
    }


    /// <summary>
    /// 随机生成电脑速度
    /// </summary>
    public static void RandomSpeed()
    {
        // Uses float Random.Range: for example, SmallSpeed 2, BigSpeed 5 and MoveSpeed 30 give 32
        // to 35. The static result drives every NPCAI in phase 2.
        RandomMoveSpeed = Random.Range(SmallSpeed, BigSpeed) + MoveSpeed;
    }

    void OnTriggerEnter(Collider other)
    {
        // Layer 8 contact sets TrackTime to MaxTime. Because the check is strictly greater, the
        // next frame of accumulation forces a lane change; if a change is already under way, it
        // waits until that change ends.
        if (other.gameObject.layer == 8)
        {
            Debug.Log("other.gameObject == " + other.gameObject.name);
            TrackTime = MaxTime;
        }
    }



    /// <summary>
    /// 随机时间
    /// </summary>
    void RandomTime()
    {
        // Sets the next cruise interval before a lane change, from 3 to 5 seconds.
        MaxTime = Random.Range(3f, 5f);
    }


    /// <summary>
    /// 控制移动
    /// </summary>
    void Move()
    {
       
        if (MoveType == 0)
        {
            // Phase 0 uses the player's total speed, so this car keeps pace until the 3 second
            // countdown reaches zero.
            StartTime -= Time.deltaTime;
            CarSpeed = CarPlayer.speed + CarPlayer.CarMovespeed;

            float z = transform.position.z + CarSpeed * Time.deltaTime; 
            transform.position = new Vector3(transform.position.x,transform.position.y, z);
            if (StartTime <= 0)
            {
                MoveType = 1;
            }
        }
        else if (MoveType == 1)
        {
            // Phase 1 accelerates at 100 per second, clamped at GoSpeed, while GOTime lasts. It
            // then brakes at 50 per second down to RandomMoveSpeed: for example, 60 down to 35
            // takes 0.5 s. Finally it snaps to that speed and switches to cruising.
            if (GOTime <= 0)
            {
                if (CarSpeed > RandomMoveSpeed)
                {
                    CarSpeed -= Time.deltaTime * 50f;
                }
                else
                {
                    MoveType = 2;
                    CarSpeed = RandomMoveSpeed;
                }
            }
            else
            {
                GOTime -= Time.deltaTime;
                if (CarSpeed <= GoSpeed)
                {
                    CarSpeed += Time.deltaTime * 100f;
                }
                else
                {
                    CarSpeed = GoSpeed;
                }
            }
            float z = transform.position.z + Time.deltaTime * CarSpeed;
            transform.position = new Vector3(transform.position.x, transform.position.y, z);
        }
        else if (MoveType == 2)
        {
            float z = transform.position.z + Time.deltaTime * RandomMoveSpeed;
            transform.position = new Vector3(transform.position.x, transform.position.y, z);
            // The interval timer runs only between lane changes.
            if (TrackNumber == -1)
            {
                TrackTime += Time.deltaTime;
            }
            if (TrackTime > MaxTime)
            
            {
                // 0 means left and 1 means right; lane 0 is forced right and lane 3 forced left,
                // so the car stays within the four lanes. The speed and the next interval are
                // rerolled at the same moment.
                TrackNumber = Random.Range(0, 2); 
                RandomSpeed(); 
                RandomTime();
                TrackTime = 0;
                if (NPCTrack == 0)
                {
                    TrackNumber = 1;
                }
                else if (NPCTrack == 3)
                {
                    TrackNumber = 0;
                }
            }

            if (TrackNumber != -1)
            {
                float fx = 0;
                if (TrackNumber == 0) //左换道
                {
                   fx = transform.position.x - Time.deltaTime * ChangeTrackSpeed;
                   transform.position = new Vector3(fx, transform.position.y, transform.position.z);
                    // On reaching the neighbouring lane, the car snaps exactly onto it, ends the
                    // change and makes it the new anchor, so small overshoots do not add up.
                    if (transform.position.x <= StartPos_x - 3.2f)
                    {
                        transform.position = new Vector3(StartPos_x - 3.2f, transform.position.y, transform.position.z);
                        TrackNumber = -1;
                        NPCTrack--;
                        StartPos_x = StartPos_x - 3.2f;
                    }
                }
                else if (TrackNumber == 1)
                {
                    fx = transform.position.x + Time.deltaTime * ChangeTrackSpeed;
                    // z is this frame's forward position computed above, so forward and sideways
                    // motion are applied together.
                    transform.position = new Vector3(fx, transform.position.y, z);
                    if (transform.position.x >= StartPos_x + 3.2f)
                    {
                        transform.position = new Vector3(StartPos_x + 3.2f, transform.position.y, transform.position.z);
                        TrackNumber = -1;
                        NPCTrack++;
                        StartPos_x = StartPos_x + 3.2f;
                    }
                }

                else if (TrackNumber == 2)
                {
                    TrackNumber = -1;
                }
            }
        }

        NPC_Z = (int)transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement halts while CarPlayer.GameStop is set or the shared IsMove flag is false.
        if (CarPlayer.GameStop)
        {
            return;
        }

        if (!IsMove)
        {
            return;
        }

        Move(); 
    }
}
