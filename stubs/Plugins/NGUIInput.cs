// Stand-in for NGUI: input handling (UIEventListener, UIButton, UIToggle, UISlider, UICamera).
// A click is the "OnClick" message that the host sends to the clicked object's scripts, as
// NGUI's UICamera does when a finger taps an object with a collider.
using UnityEngine;

/// <summary>
/// Gives any object a click delegate: UIEventListener.Get(go).onClick = handler. When the object
/// receives the OnClick message, the delegate is called with the object.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>Called with this object when it is clicked. Not copied by Instantiate.</summary>
    [System.NonSerialized]
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>The object's listener; one is added to the object if it has none yet.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}

/// <summary>
/// Marks an object as a button: something the player can tap. The game hangs its click handlers
/// on the button's object through UIEventListener; the host lists objects with a UIButton as
/// buttons.
/// </summary>
public class UIButton : MonoBehaviour
{
}

/// <summary>A check box or tab: a click switches its value.</summary>
public class UIToggle : MonoBehaviour
{
    private bool mValue;

    public bool value
    {
        get { return mValue; }
        set { mValue = value; }
    }

    void OnClick()
    {
        mValue = !mValue;
    }
}

/// <summary>A slider or progress bar whose value lies between 0 and 1.</summary>
public class UISlider : MonoBehaviour
{
    private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

/// <summary>
/// Marks the camera that draws the user interface. currentCamera is that camera: the Camera on
/// the UICamera's object, taken when the UICamera wakes (a Camera is added if the object has
/// none, as NGUI requires one).
/// </summary>
public class UICamera : MonoBehaviour
{
    private static Camera sCurrentCamera;

    public static Camera currentCamera
    {
        get { return sCurrentCamera; }
    }

    void Awake()
    {
        Camera cam = GetComponent<Camera>();
        if (cam == null)
        {
            cam = gameObject.AddComponent<Camera>();
        }
        sCurrentCamera = cam;
    }

    void OnDestroy()
    {
        if (sCurrentCamera != null && sCurrentCamera.gameObject == gameObject)
        {
            sCurrentCamera = null;
        }
    }
}
