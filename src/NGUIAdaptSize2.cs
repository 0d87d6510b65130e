/*
 * Sets this object's UIPanel clip width on Start from the same aspect-ratio tests as
 * NGUIAdaptSize1, each width being 1080 times that file's scale (1080 x 1.12 = 1209.6).
 */
using UnityEngine;

public class NGUIAdaptSize2 : MonoBehaviour
{

    

    // Use this for initialization
    void Start()
    {
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();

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

        // Keeps the clip's centre and height and replaces only its width; if no ratio matches, the
        // width stays 1080.
        panel.SetRect(panel.clipRange.x, panel.clipRange.y, width, panel.clipRange.w);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
