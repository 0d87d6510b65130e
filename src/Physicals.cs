/*
 * Tracks up to five energy points as PlayerPrefs strings Physicals0 to Physicals4, set to YES when
 * full. On Awake it refills the points earned while the game was closed, one per ReplyTime seconds
 * since the OffHeartTime stamp.
 */
using UnityEngine;

public class Physicals : MonoBehaviour {

    /// <summary>
    /// Seconds needed to regain one point.
    /// </summary>
    public static int ReplyTime = 600;
	// Use this for initialization

    void Awake()
    {
        for (int i = 0; i < 5; i++)
        {
            if (!PlayerPrefs.HasKey("Physicals" + i))
            {
                SetPhysicals(i, "YES");
            }
        }
 

        if (GetPhysicalNumber() < 5)
        {
            string tm1 =  System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string tm2 = GetOffHeartTime();
            int timers = TimeDifference(tm1,tm2);
            // If enough time has passed for every missing point, all five are filled. For example,
            // with 2 points full and 1500 s elapsed, 1500 is not over 1800, so n = 2 + 2 = 4 and
            // slots 0 to 3 become YES.
            if (timers > ReplyTime * (5 - GetPhysicalNumber()))
            {
                for (int i = 0; i < 5; i++)
                {
                    SetPhysicals(i, "YES"); 
                }
            }
            else
            {
                int n = GetPhysicalNumber() + timers / ReplyTime;
                 
                // Fills from index 0, treating the full points as the lowest slots.
                for (int i = 0; i < n; i++)
                {
                    SetPhysicals(i,"YES");
                }

                System.DateTime currentTime = System.DateTime.Now;//取得当前时间  

                System.DateTime dateTimeStandard = new System.DateTime(1970, 1, 1);//标准时间    

                System.TimeSpan toNow = System.DateTime.Now.Subtract(dateTimeStandard);

                double timeStampCurrent = toNow.TotalSeconds;//当前时间戳

                System.DateTime dtStart = new System.DateTime(1970, 1, 1);

                // The stamp moves to now minus the leftover time (1500 % 600 = 300 s in the
                // example), so partial progress toward the next point carries over.
                dtStart = dtStart.AddSeconds(timeStampCurrent - timers % ReplyTime);

                SetOffHeartTime(dtStart.ToString());
        

            }
        }
  
    }

    void Start()
    {
    }

    public static int TimeDifference(string t1, string t2)
    {
 
        int dssj = 0;

        System.TimeSpan ts = System.DateTime.Parse(t1) - System.DateTime.Parse(t2);

        // Sums the span's parts into whole seconds: for example, 1 day 2 h 3 min 4 s gives 93784.
        // The result is negative if t2 is later.
        dssj += ts.Seconds + ts.Minutes * 60 + ts.Hours * 60 * 60 + ts.Days * 60 * 60 * 24;

        return dssj;

    }

    public static string GetOffHeartTime()
    {
        return PlayerPrefs.GetString("OffHeartTime");
    }

    public static void SetOffHeartTime(string dt1)
    {
        PlayerPrefs.SetString("OffHeartTime", dt1);
    }

    public static int GetPhysicalNumber()
    {
        int number = 0;

        for (int i = 0; i < 5; i++)
        {
            if (GetPhysicals(i)=="YES")
            {
                number++;
            }
        }
        return number;
    }
    
    
    
    public static void SetPhysicals(int id, string type)
    {
        PlayerPrefs.SetString("Physicals" + id, type);
    }

    public static string GetPhysicals(int id)
    {
        string a = PlayerPrefs.GetString("Physicals" + id);
        return a; 
    }


	// Update is called once per frame
	void Update () 
    {
	}
}
