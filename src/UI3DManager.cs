/*
 * Scene singleton for the 3D car showroom that forwards speed and height changes to the camera
 * controller. About every fifth physics step, it compares the car's right axis with the camera's.
 * When the two point almost the same way the back lights fire, and when they point almost opposite
 * ways the front lights fire. A flag stops the same pose from firing again until the view leaves
 * both zones.
 */
using UnityEngine;

public class UI3DManager : MonoBehaviour {
    public static UI3DManager m_Instance;
    public TDCameraController m_TDCameraController;
    public TDCarManager m_TDCarManager;

    void Awake()
    {
        m_Instance = this;
    }
    public void SetTDCameraSpeed(float speed)
    {
        if (null != m_TDCameraController)
        {
            m_TDCameraController.SpeedX = speed;
        }
    }


    public void SetTDCameraRotateX(float y)
    {
        if (null != m_TDCameraController)
        {
            m_TDCameraController.SetPositionY(y);
        }
    }
    bool m_isCanTriggerParticle = true;
    void FixedUpdate()
    {
        // Time.frameCount counts rendered frames, so the check only runs on fixed steps that fall
        // in every fifth frame.
        if (Time.frameCount % 5 != 0)
        {
            return;
        }
        // A dot product of 0.95 means the axes are within about 18 degrees of each other.
        if (Vector3.Dot(m_TDCarManager.transform.right, m_TDCameraController.transform.right) > 0.95f)
        {
            if (m_isCanTriggerParticle)
            {
                m_isCanTriggerParticle = false;
                m_TDCarManager.TriggerCarLightEffect(TDCarManager.CarLightPos.E_BACK);
            }
        }
        else if (Vector3.Dot(m_TDCarManager.transform.right, m_TDCameraController.transform.right) < -0.95f)
        {
            if (m_isCanTriggerParticle)
            {
                m_isCanTriggerParticle = false;
                m_TDCarManager.TriggerCarLightEffect(TDCarManager.CarLightPos.E_FRONT);
            }
        }
        else
        {
            // Outside both zones the flag is re-armed, so the next entry into either zone fires
            // once.
            if (!m_isCanTriggerParticle)
            {
                if (Vector3.Dot(m_TDCarManager.transform.right, m_TDCameraController.transform.right) < 0.95f || Vector3.Dot(m_TDCarManager.transform.right, m_TDCameraController.transform.right) > -0.95f)
                {
                    m_isCanTriggerParticle = true;
                }
            }
        }
    }
}
