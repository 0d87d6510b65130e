/*
 * Pinch zoom for the same camera. While UIBomManager.m_Type is 1 and two or more fingers touch,
 * each frame with movement compares the gap between the first two touches with the previous
 * frame's gap and nudges fieldOfView by a fixed 0.5 within minFOV and maxFOV.
 */
using UnityEngine;

/// <summary>
/// 战场轨迹在 控制器
/// </summary>
public class TDCameraFingerSliderController : MonoBehaviour 
{
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    private Vector2 tempPosition1;
    private Vector2 tempPosition2;
    /// <summary> 战场轨迹相机 </summary>
    private Camera tdCamera;

    public float minFOV = 60.0f;
    public float maxFOV = 100.0f;
    public float norFOV=80.0f;

    /// <summary> 初始化 </summary>
	void Start () 
    {
        tdCamera = gameObject.GetComponent<Camera>();
	}

    /// <summary> 每帧计算 </summary>
    void LateUpdate()
    {
        if (Input.touchCount > 1&&UIBomManager.m_Type==1)
        {
            // A new touch seeds both the old and current positions, so the first move is compared
            // with where the fingers landed and not with an earlier pair.
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
            {
                tempPosition1 = Input.GetTouch(0).position;
                tempPosition2 = Input.GetTouch(1).position;
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                tempPosition1 = Input.GetTouch(0).position;
                tempPosition2 = Input.GetTouch(1).position;
                ScaleEvent();
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }
    }
    /// <summary>缩放 当前相机的视野 </summary>
    void ScaleEvent()
    {
        // The step is 0.5 degrees per moved frame, however far the fingers travel. Spreading
        // narrows the view down to minFOV; pinching, or an unchanged gap, widens it up to maxFOV.
        if (IsScale(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
        {
            float val = tdCamera.fieldOfView - 0.50f;
            tdCamera.fieldOfView = Mathf.Max(val, minFOV);
        }
        else
        {
            float val = tdCamera.fieldOfView + 0.50f;
            tdCamera.fieldOfView = Mathf.Min(val, maxFOV);
        }
    }
    bool IsScale(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float oldDistance = Mathf.Sqrt((oP1.x-oP2.x)*(oP1.x-oP2.x) + (oP1.y-oP2.y)*(oP1.y-oP2.y));
        float newDistance = Mathf.Sqrt((nP1.x-nP2.x)*(nP1.x-nP2.x) + (nP1.y-nP2.y)*(nP1.y-nP2.y));
        return newDistance > oldDistance;
    }
}
