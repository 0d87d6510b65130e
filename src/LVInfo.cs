using UnityEngine;

public class LVInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("playelv"))
        {
            SetPlayerLv(1);
        }
        if (!PlayerPrefs.HasKey("player_ex"))
        {
            SetExperience(0);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}

    //set player's Lv
    public static void SetPlayerLv(int lv)
    {
        PlayerPrefs.SetInt("playelv", lv);
    }

    //get player's Lv
    public static int GetPlayerLv()
    {
        return PlayerPrefs.GetInt("playelv");
    }

    //set player's Experience 
    public static void SetExperience(int ex)
    {
        PlayerPrefs.SetInt("player_ex", ex);
    }

    //get player's Experience 
    public static int GetExperience()
    {
        return PlayerPrefs.GetInt("player_ex");
    }

    /// <summary>
    /// 刷取经验的值
    /// </summary>
    public static int GetRunRunModel(int length)
    {
        float LV = GetPlayerLv() / 10f;
        int ex = (int)(length / 10f / (1 + LV));
        return ex;
    }

    /// <summary>
    /// 闯关经验的值
    /// </summary>
    public static int GetLevelModel(int length, int BigGuanka, int SmallGuanka)
    {
        float LV = GetPlayerLv() / 10f;
        float level = (BigGuanka - 1) * 10 + SmallGuanka;
        int ex = (int)(length / 10f / (1 + LV) * (1 + (level / 10)));
        return ex;
    }
}
