/*
 * Saves and reads the owned car ids and the current car id in PlayerPrefs, adding seed to each id
 * on save and subtracting it on read. Reads fall back to car 1 when nothing is saved.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDataPersist
{
    static private int seed = 1983;

    static string m_CarIDKey = "@#C$#";

    static string m_CurIDKey = "!@##@!";

    public static void SaveHeroCar()
    {
        //车名称

        Dictionary<int, Hero.HeroCarAtt>.KeyCollection carIdArray = Hero.Instance.HeroCarAttDic.Keys;
        // Builds id + seed values joined by '-'; trimming the last '-' needs at least one owned
        // car, since with none Remove gets -1 and throws.
        string carIdJson = string.Empty;
        foreach (int carid in carIdArray)
        {
            // Example: owned ids 1 and 3 are saved as "1984-1986".
            int carid1 = carid + seed;
            carIdJson = carIdJson + carid1;
            carIdJson = carIdJson + "-";

        }
        //为了去掉最后的'-'
        carIdJson = carIdJson.Remove(carIdJson.Length - 1);
       
        PlayerPrefs.SetString(m_CarIDKey, carIdJson);


    }

    public static int[] ReadHeroCar()
    {
        if (PlayerPrefs.HasKey(m_CarIDKey))
        {
            string idString = PlayerPrefs.GetString(m_CarIDKey);
            //解析carIdString

            string[] carIdArray = idString.Split('-');
            int[] carIds = new int[carIdArray.Length];
            for (int i = 0; i < carIdArray.Length; i++)
            {
                // Each part must parse as an int; the order is the dictionary's key order at save
                // time.
                carIds[i] = int.Parse(carIdArray[i]) - seed;
            }
            return carIds;
        }
        // With no saved list, the single default car 1 is returned.
        return new int[] { 1 };
    }

    public static void SaveHeroCurrentCar()
    {
        int curID = Hero.Instance.m_currentID + seed;
        PlayerPrefs.SetInt(m_CurIDKey, curID);
    }

    public static int ReadHeroCurrentCar()
    {
        if (PlayerPrefs.HasKey(m_CurIDKey))
        {
            int curID = PlayerPrefs.GetInt(m_CurIDKey);
            return curID - seed;
        }
        return 1;
    }

    public static void SaveHeroTcystal(int tcystal)
    {

    }

    public static void SaveHeroGold(int gold)
    {

    }

    public static void SaveHeroSkill()
    {

    }
}
