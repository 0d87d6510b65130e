/*
 * Orbits the camera around target about the world up axis while UIBomManager.m_Type is 1. A fling
 * speed decays toward zero, and after 3 seconds at rest a slow automatic orbit takes over. Start
 * snapshots the local pose so that ReSetCameraState can restore it and set m_Type to 2, which
 * stops the orbit.
 */
using UnityEngine;

/// <summary>
/// 战场 轨迹相机 控制器
/// </summary>
public class TDCameraController : MonoBehaviour 
{
    /// <summary> 初始滑动速度 提供的是一个RotateAround 轨迹旋转的初始速度 </summary>
    private float speedX = 50;
    /// <summary> 目标对象 一般是主角 </summary>
    public GameObject target;
    /// <summary> y轴信息 </summary>
    private bool isMoveY = false;
    /// <summary> 是否处于 拖拽状态 </summary>
    public bool isCanRotate = true;
    private float lastEndTime = 0;
    public float SpeedX
    {
        get
        {
            // Reads are capped at 200, so the decay below writes back from at most 200; negative
            // speeds have no lower cap.
            return Mathf.Min(speedX, 200);
        }
        set
        {
            speedX = value;
        }
    }
    /// <summary>
    /// 外部调用 设置Y 轴 位置 向上偏移 
    /// </summary>
    /// <param name="y"></param>
    public void SetPositionY(float y)
    {
        // 计算移动距离
        float moveDis = (transform.localPosition.y - y * 0.1f);
        // The new local y is the current y minus a tenth of the input, clamped to 100 to 150. For
        // example, y 120 with input 50 gives 115, while input 300 gives 90, raised to 100.
        if (moveDis < 100)
        {
            moveDis = 100;
        }
        if (moveDis > 150)
        {
            moveDis = 150;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, moveDis, transform.localPosition.z);
    }

    public void RotateAroundUp(float speed)
    {
        transform.RotateAround(target.transform.position, Vector3.up, speed);
    }
    /// <summary>信息回滚 </summary>
    public void ReSetCameraState()
    {
        transform.localRotation = vRos;
        transform.localPosition = vPos;
        Camera tdCamera = gameObject.GetComponent<Camera>();
        tdCamera.fieldOfView = 90;
        UIBomManager.m_Type = 2;
    }

    // 相机 位置 备份
    private Vector3 vPos=Vector3.zero;
    // 相机 转向 备份
    private Quaternion vRos=Quaternion.identity;

    /// <summary> 初始化 </summary>
    void Start () 
    {
        vPos = transform.localPosition;
        vRos = transform.localRotation;

    }

    void FixedUpdate()
    {
        if(UIBomManager.m_Type!=1)
            return;
         // 可以 拖拽
        if(isCanRotate)
        {
            // 当速度为正数 大于0 表示 突兀速度的滑动 手指离开屏幕后 慢慢 回到0
            if (SpeedX > 0)
            {
                // Subtracting deltaTime times the magnitude scales the speed by (1 - deltaTime)
                // each step: at deltaTime 0.02, a speed of 50 becomes 49.
                SpeedX -= (Time.deltaTime * Mathf.Abs(SpeedX));
                if (SpeedX <= 0.01f)
                {
                    // Once the speed is within 0.01 of zero the fling ends and the rest timer
                    // starts, measured in real time so timeScale does not affect it.
                    SpeedX = 0;
                    isCanRotate = false;
                    lastEndTime = Time.realtimeSinceStartup;
                }
            }
            else if (SpeedX < 0)
            {
                SpeedX += (Time.deltaTime * Mathf.Abs(SpeedX));
                if (SpeedX >= -0.01f)
                {
                    SpeedX = 0;
                    isCanRotate = false;
                    lastEndTime = Time.realtimeSinceStartup;
                }
            }
            transform.RotateAround(target.transform.position, Vector3.up, SpeedX * Time.deltaTime);
        }
        else if (Time.realtimeSinceStartup - lastEndTime > 3)
        {
            // After 3 idle seconds the camera orbits at 5 degrees per second in the negative
            // direction. With SpeedX exactly 0 while isCanRotate is true, neither branch above
            // runs, so this idle orbit never starts.
            transform.RotateAround(target.transform.position, Vector3.up, -5 * Time.deltaTime);
        }
    }
}
