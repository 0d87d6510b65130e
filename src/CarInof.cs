/*
 * Holds static per-car tables and stores each car's grade, skill slots and colour state in
 * PlayerPrefs. Awake seeds a default only for keys that do not exist yet, so saved values are
 * kept, and the static getters and setters read and write the same keys. Awake numbers grade and
 * skill keys from 1 up to the CarAttribute count, while colour keys use 0-based indices up to the
 * CarColorInfo count; both tables hold 12 cars.
 */
using UnityEngine;

/// <summary>
/// 车颜色：RGB|RGB|RGB|RGB
/// 
/// 汽车解锁：金币|钻石|勋章|体力
/// 
/// </summary>
public class CarInof : MonoBehaviour {
	/// <summary>
	/// One '|'-separated record per car; the array length is what Awake and the bound checks use as
	/// the car count.
	/// </summary>
	public static string[] CarAttribute = 	{"C|60,63,66,69|10,12,14|100,105,110,116|500,800,1200|300,450|200,350,500|经改装的运动型家用轿车。|1,100|Fs-100|0|1|轻|3",
											"S|82,86,91,96,101,107|18,20,22,25,28,32|100,110,125,140,160,200|1000,1500,2000,2500,4000|500,850,1200,1600,2000|500,800,1200,1500,2000|高性能赛车。\n超车性能非常优秀，更容 易产生COMBO。|2,500|GT-Y|30|0.5|轻|12",
											"B|63,67,71,75,80|12,14,16,18|100,108,117,125,134|600,900,1200,1500|350,500,650|300,450,600,800|时尚与性能兼备的小型车。|1,8000|Mini|3|1|轻|6",
											"B|61,65,69,75|12,14,16,18,20|100,110,120,130,140|600,900,1200|350,500,650,800|300,450,600,800|动力强劲的多用途SUV。|1,7000|Exploiter|3|1|重|6",
											"S|85,90,95,101,107,114|16,18,20,22,24,27|120,130,145,160,180,200|1000,1500,2000,2500,4000|500,850,1200,1600,2000|500,800,1200,1500,2000|象征力量的经典跑车。\n令人窒息的最高车速 及丰厚的COMBO加成是其特点。|2,480|Ifrit|25|1|中|12",
											"A|74,77,80,83,86,89|14,16,18,20,22|105,112,120,128,138|800,1000,1200,1500,1800|400,550,900,1200|400,600,800,1000|性能优异的酷炫超跑。|2,220|Vanquish|15|0.5|中|10",
											
											"A|73,76,79,82,87|14,16,18,20,22,25|110,115,130,145,165|800,1000,1200,1500|400,550,900,1200,1500|400,600,800,1000|改良型美式肌肉车。|2,200|Camero|18|1|中|10",
											
											"B|62,66,70,74|12,14,16,18,20|145,160,175,190,240|600,900,1200|350,500,650,800|300,450,600,800|特殊用途的出勤用车。\n可获得更高的COMBO加成。|1,7200|Ranger|5|1|重|6",
		
											"S|78,81,84,88,93,98|16,18,20,22,25,28|130,140,150,170,190,220|1000,1500,2000,2500,4000|500,850,1200,1600,2000|500,800,1200,1500,2000|绝对的公路霸者。\n一切阻碍在它面前都不 值一提。|2,450|Punisher|25|1|重|12",
		
											"A|70,73,76,80,85|14,16,18,20,22,25|120,130,140,150,180|800,1000,1200,1500|400,550,900,1200,1500|400,600,800,1000|城市文化的象征之一。\n拥有最多的技能插槽。|2,220|E-Light|15|1|轻|10",
											"A|71,74,77,81,86|14,16,18,20,22,25|120,130,140,150,160,190|800,1000,1200,1500|400,550,900,1200,1500|400,600,800,1000,1200|城市文化的象征之一。\n拥有最多的技能插槽。|-1,0| CT-ATX|-2|1|轻|10",
											
											"S|86,91,97,103,109,120|17,19,21,23,26,30|200,220,240,260,280,300|1000,1500,2000,2500,4000|500,850,1200,1600,2000|500,800,1200,1500,2000|绝对的公路霸者。\n一切阻碍在它面前都 不值一提。|-1,0|X-blade|-1|1|轻|12",
											};
	
	/// <summary>
	/// Each entry lists four RGB triples, matching the four colour slots Awake seeds per car.
	/// </summary>
	public static string[] CarColorInfo = {"255,255,255|255,0,0|165,34,186|255,185,0",
										   "0,149,255|246,251,255|255,13,18|255,118,13",
										   "255,255,255|0,47,114|142,105,50|32,94,38",
										   "255,255,255|255,4,4|4,130,255|255,71,4",
										   "255,255,255|255,8,8|53,165,63|208,166,77",
										   "116,13,13|148,148,148|25,141,152|163,41,145",
										   "255,217,4|255,4,4|23,168,255|158,91,169",
										   "255,255,255|41,58,38|111,73,6|80,60,96",
											"142,111,71|195,30,30|30,86,195|38,86,52",
											"66,182,86|182,66,164|182,169,66|210,205,204",
											"142,111,71|195,30,30|30,86,195|38,86,52",
											"60,60,60|182,66,164|182,169,66|210,205,204"};

	//                                           金币|钻石|勋章|体力
	public static string[] CarUnlockPriceInfo = {"40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40",
												 "40|40|40|40"};

	void Awake()
	{
		// Starts at 1, so the keys run car_1 through car_12, and each starts as the grade string
		// 0,0,0.
		for(int i=1; i<=CarAttribute.Length; i++)
		{

			if(!PlayerPrefs.HasKey("car_"+i)){
				SetCarGrade(i,0,0,0);
			}

		}
		for(int i=1; i<=CarAttribute.Length; i++)
		{
			
			if(!PlayerPrefs.HasKey("car_Skill_"+i)){
				// Car 10 starts with the skill string -1,-1,-1,-1; every other car starts with
				// -1,-2,-2,-2.
				if(i == 10)
				{
					SetCarSkill(i,-1,-1,-1,-1);
				}else
				{
					SetCarSkill(i,-1,-2,-2,-2);
				}
			}
			
		}

		//颜色属性
		for(int i=0; i<CarColorInfo.Length; i++)
		{
			for (int j=0; j<4; j++) {
				if (!PlayerPrefs.HasKey ("CarColorID_" + i +"_"+ j)) {
					// Only colour 0 of car 0 starts as YES; every other slot, e.g. CarColorID_3_2,
					// starts as NO.
					if (i == 0&&j==0) {
						SetCarColor (i, j, "YES");
					} else {
						SetCarColor (i, j, "NO");
					}
				}
			}
		}

		for(int i=0; i<CarColorInfo.Length; i++)
		{
			// Each car's selected colour type defaults to 0.
			if (!PlayerPrefs.HasKey ("CarColorType_" + i)) {
				SetCarColorType (i, 0);

			}

		}

	}

	/// <summary>
	/// Sets the color of the car.
	/// </summary>
	/// <param name="carid">Carid.</param>
	/// <param name="type">Type.0白，1红，2紫，3黄</param>
	/// <param name="yes_no">Yes no.</param>
	public static void SetCarColor(int carid,int type,string yes_no)
	{
		PlayerPrefs.SetString("CarColorID_" + carid+"_"+type ,yes_no);
	}

	public static string  GetCarColor(int carid,int type)
	{
		return PlayerPrefs.GetString("CarColorID_" + carid+"_"+type);
	}

	public static void SetCarColorType(int carid,int type)
	{
		PlayerPrefs.SetInt("CarColorType_" + carid ,type);
	}

	public static int  GetCarColorType(int carid)
	{
		// Returns 0 for a car whose key was never written, since GetInt falls back to 0.
		return PlayerPrefs.GetInt("CarColorType_" + carid);
	}

	public static void SetCarGrade(int carid,int Attribute1,int Attribute2,int Attribute3){
		// Rejects a carid above the car count with a log message; with 12 cars, carid 13 is
		// refused and nothing is stored.
		if(carid > CarAttribute.Length)
		{
			Debug.Log("非法操作.......");
			return;
		}

		// Example: SetCarGrade(2,1,0,3) stores "1,0,3" under car_2.
		PlayerPrefs.SetString("car_" + carid, "" + Attribute1 + "," + Attribute2 + "," + Attribute3);

	}

	public static string GetCarGrade(int carid)
	{
		if(carid > CarAttribute.Length)
		{
			Debug.Log("非法操作.......");
			// An out-of-range id yields NO rather than a comma list, so callers must check before
			// splitting.
			return "NO";
		}
		
		return PlayerPrefs.GetString("car_" + carid);
	}

	public static void SetCarSkill(int carid,int SkillID1,int SkillID2,int SkillID3,int SkillID4)
	{

		if(carid > CarAttribute.Length)
		{
			Debug.Log("非法操作.......");
			return ;
		}

		// Example: SetCarSkill(4,-1,-2,-2,-2) stores "-1,-2,-2,-2" under car_Skill_4.
		PlayerPrefs.SetString ("car_Skill_" + carid, "" + SkillID1 + "," + SkillID2 + "," + SkillID3+","+SkillID4);

	}

	public static string GetCarSkill(int carid)
	{
		if(carid > CarAttribute.Length)
		{
			Debug.Log("非法操作.......");
			return "NO";
		}

		return PlayerPrefs.GetString ("car_Skill_" + carid);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
