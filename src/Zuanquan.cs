/*
 * While the static isPlay flag is set, hides the object once animation "001" stops, then clears
 * the flag for every instance.
 */
using UnityEngine;

public class Zuanquan : MonoBehaviour {
    public static bool isPlay;
    void Start () {
	
	}
	
	void Update () {
        if (isPlay)
        {
            if (!animation.IsPlaying("001"))
            {
                isPlay = false;
                this.gameObject.SetActive(false);
            }
        }
	}

    void endplay()
    {
        this.gameObject.SetActive(false);
    }
}
