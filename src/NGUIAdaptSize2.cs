using UnityEngine;

public class NGUIAdaptSize2 : MonoBehaviour
{

    

    // Use this for initialization
    void Start()
    {
        UIPanel p = this.gameObject.GetComponent<UIPanel>();

        Vector4 v = p.clipRange;

        float width = 1080;

        if (Screen.width / 9 == Screen.height / 16)
        {
            width = 1080;
        }
        else if (Screen.width / 10 == Screen.height / 16)
        {
           width = 1209.6f;
        }
        else if (Screen.width / 3 == Screen.height / 4)
        {
            width = 1431f;
        }
        else if (Screen.width / 2 == Screen.height / 3)
        {
            width = 1269f;
        }

        p.SetRect(p.clipRange.x, p.clipRange.y, width, p.clipRange.w);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
