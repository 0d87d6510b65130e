/*
 * Stores three props' counts and levels in PlayerPrefs under Prop_<type> and Prop_lv_<type>; Start
 * seeds zeros for types 0 to 2 when the keys are missing.
 */
using UnityEngine;

public class PropInfo : MonoBehaviour {

    /// <summary>
    /// Three static strings, each made of two comma-separated lists of six values joined by '|';
    /// nothing in this class reads them.
    /// </summary>
    public static string[] PropUpdate = new string[3] {"2.3,2.6,3,3.4,3.8,4.3|5,15,30,50,80,10", 
                                                        "3.0,3.3,3.7,4.1,4.5,5.0|5,15,30,50,80,10",
                                                       "1.0,1.2,1.4,1.6,1.8,2.0|5,15,30,50,80,10"};
	// Use this for initialization
	void Start () {
        
        for (int i = 0; i < 3; i++)
        {
            if (!PlayerPrefs.HasKey("Prop_" + i))
            {
                SetPropNum(""+i, 0);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (!PlayerPrefs.HasKey("Prop_lv_" + i))
            {
                SetPropLv(i, 0);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 设置道具等级
    /// </summary>
    public static void SetPropLv(int Type, int lv)
    {
        PlayerPrefs.SetInt("Prop_lv_" + Type, lv);
    }
    /// <summary>
    /// 获取道具等级
    /// </summary>
    public static int GetPropLv(int Type)
    {
        return PlayerPrefs.GetInt("Prop_lv_" + Type);
    }

    /// <summary>
    /// 设置道具数量
    /// </summary>
    public static void SetPropNum(string Type, int num)
    {
        // Type is a string here but an int in SetPropLv; both append the same suffix, so "1" and 1
        // both refer to prop 1.
        PlayerPrefs.SetInt("Prop_"+Type, num);
    }
    /// <summary>
    /// 获取道具数量
    /// </summary>
    public static int GetPropNum(string Type)
    {
        return PlayerPrefs.GetInt("Prop_" + Type);
    }
}
