/*
 * Keeps a count under the PlayerPrefs key "CJ"; Start seeds it to 5 only when the key is absent,
 * so a saved count is never reset.
 */
using UnityEngine;

public class choujiangInfo : MonoBehaviour {

    void Start()
    {
        if (!PlayerPrefs.HasKey("CJ"))
        {
            SetCJNum(5);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    public static void SetCJNum(int num)
    {
        PlayerPrefs.SetInt("CJ", num);
    }

    public static int GetCJNum()
    {
        return PlayerPrefs.GetInt("CJ");
    }
}
