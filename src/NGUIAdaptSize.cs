using UnityEngine;

public class NGUIAdaptSize : MonoBehaviour
{
    public enum NGUIType
    {
        Left = 1,
        Right,
        FullScreen
    }

    public NGUIType ngui_type = NGUIType.Left;

    float DifferenceSize = 0;
    // Use this for initialization
    void Start()
    {
        if (Screen.width > 1080)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
