/*
 * Saves and reads the player's nickname under the PlayerPrefs key "UserName"; Awake and Update do
 * nothing.
 */
using UnityEngine;

public class UserNameInfo : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void SetName(string s)
    {
        PlayerPrefs.SetString("UserName", s);
    }

    public static string GetName()
    {
        return PlayerPrefs.GetString("UserName");
    }
}
