/*
 * Keeps driver state in PlayerPrefs: the chosen index under "PilotID" and each driver's purchase
 * flag under "IsPilot_" plus its index. LHY_Info holds one '|'-separated entry per driver, and
 * only its length is used here. Start seeds only missing keys, setting flags to "NO" and the
 * choice to -1, so saved values are kept.
 */
using UnityEngine;

public class linghangyuanInfo : MonoBehaviour {
    //皮肤命名
    public static string[] LHY_Info = new string[]
                                        {
                                            "布莱恩|baoluo|6:8,3:5|50",
                                            "肖恩|nan2|6:5,8:10|50",
                                            "吉赛尔|nvcheshou|5:2,4:10|60",
                                            "米娅|nv2|1:2,2:3|50",
                                            "霍布斯|yinghan|7:15,3:15|60"
                                         };

    public static void SetPilotID(int id)
    {
        PlayerPrefs.SetInt("PilotID", id);
    }

    public static int GetPilotID()
    {
        return PlayerPrefs.GetInt("PilotID");
    }


    public static void SetPilotIsBuy(int id, string isbuy)
    {
        PlayerPrefs.SetString("IsPilot_" + id, isbuy);
    }

    public static string GetPilotIsBuy(int id)
    {
        return PlayerPrefs.GetString("IsPilot_" + id);
    }

	// Use this for initialization
	void Start () 
    {
        // Flags cover indexes 0 to LHY_Info.Length-1, so a new entry gets its flag on the next
        // Start.
        for (int i = 0; i < LHY_Info.Length; i++)
        {
            if (!PlayerPrefs.HasKey("IsPilot_" + i))
            {
                SetPilotIsBuy(i, "NO");
            }
        }
        if (!PlayerPrefs.HasKey("PilotID"))
        {
            SetPilotID(-1);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
