/*
 * Widens this object's x scale on Start by testing the screen against a few aspect ratios; if none
 * matches, the scale stays as set in the scene.
 */
using UnityEngine;

public class NGUIAdaptSize1 : MonoBehaviour
{

    

    // Use this for initialization
    void Start()
    {
        // Integer division makes each test approximate: 1200x1920 fails 9:16 (133 vs 120) but
        // passes 10:16 (120 vs 120), which gives x scale 1.12.
        if (Screen.width / 9 == Screen.height / 16)
        {
            this.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else if (Screen.width / 10 == Screen.height / 16)
        {
            this.gameObject.transform.localScale = new Vector3(1.12f, 1, 1);
        }
        else if (Screen.width / 3 == Screen.height / 4)
        {
            this.gameObject.transform.localScale = new Vector3(1.325f, 1, 1);
        }
        else if (Screen.width / 2 == Screen.height / 3)
        {
            this.gameObject.transform.localScale = new Vector3(1.175f, 1, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
