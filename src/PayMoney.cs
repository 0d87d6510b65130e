/*
 * Applies the reward for a finished purchase, chosen by the static UIManager.CPcode, and reports
 * it through Umeng.GA.Pay. IsPay is the only entry point. When its string is "1" it grants a
 * package, gold, gems, a VIP purchase or a car upgrade through other UI and data classes, then
 * picks the PaySource by UIManager.GameID. UIManager.GamePaySceneID decides where currency is
 * written and which audio source plays the purchase sound at the end. The code, scene and package
 * settings are read at call time, so callers set them before IsPay runs.
 */
using UnityEngine;

public class PayMoney : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Takes the purchase result as a string. Only the exact value "1" grants anything; any other
	/// value, null included, goes straight to the sound step at the end.
	/// </summary>
	public void IsPay(string s)
	{
		if (s == "1")
		{
			// Codes "001" to "004" call GoldPackage, GemPackage, LuxuryPackage and CarPackage on a
			// package panel. A code outside "001" to "019" grants and reports nothing.
			if(UIManager.CPcode=="001")
			{
				
					// OpenType 0 uses the single m_UIPackage panel. Any other value indexes
					// m_UIPackages with UIManager.m_Instance.PackageID, which must be a valid
					// index into that array.
					if( UIPackage.OpenType==0)
					{
						UIManager.m_Instance.m_UIPackage.GoldPackage();
					}
					else
					{
						UIManager.m_Instance.m_UIPackages[UIManager.m_Instance.PackageID].GoldPackage();
						
					}
			
				// Every branch reports the same way: one number goes in both the first and last
				// argument, the code in the third, and 1 in the fourth. The PaySource follows
				// GameID "LT", "YD" or "DX", and any other GameID sends no report.
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 3);
				}
			}
			else if(UIManager.CPcode=="002")
			{
					if( UIPackage.OpenType==0)
					{
						UIManager.m_Instance.m_UIPackage.GemPackage();
					}
					else
					{
						UIManager.m_Instance.m_UIPackages[UIManager.m_Instance.PackageID].GemPackage();
						
					}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 5);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 5);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 5);
				}
			}
			else if(UIManager.CPcode=="003")
			{
					if( UIPackage.OpenType==0)
					{
						UIManager.m_Instance.m_UIPackage.LuxuryPackage();
					}
					else
					{
						UIManager.m_Instance.m_UIPackages[UIManager.m_Instance.PackageID].LuxuryPackage();
						
					}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 10);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 10);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 10);
				}
			}
			else if(UIManager.CPcode=="004")
			{
					if( UIPackage.OpenType==0)
					{
						UIManager.m_Instance.m_UIPackage.CarPackage();
					}
					else
					{
						UIManager.m_Instance.m_UIPackages[UIManager.m_Instance.PackageID].CarPackage();
						
					}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 18);
				}
			}
			else if(UIManager.CPcode=="005")
			{
				// Codes "005" to "009" add 1000, 3500, 8000, 20000 and 32000 gold in turn. Scene
				// ID 1 rewrites the stored total through GoldInfo; any other scene goes through
				// Hero.Instance.AddGold.
				if(UIManager.GamePaySceneID==1)
				{
					// Read, add, write back: a stored 2500 becomes 3500 for code "005".
					GoldInfo.SetGold(GoldInfo.GetGold()+1000);
				}
				else
				{
					Hero.Instance.AddGold(1000);
				}
				// Reported numbers for "005" to "009" are 1, 3, 6, 12 and 18. For example, code
				// "007" in scene 0 with GameID "YD" adds 8000 gold through Hero and reports 6 with
				// code "007".
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 1);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 1);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 1);
				}
			}
			else if(UIManager.CPcode=="006")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGold(GoldInfo.GetGold()+3500);
				}
				else
				{
					Hero.Instance.AddGold(3500);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 3);
				}
			}
			else if(UIManager.CPcode=="007")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGold(GoldInfo.GetGold()+8000);
				}
				else
				{
					Hero.Instance.AddGold(8000);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 6);
				}
			}
			else if(UIManager.CPcode=="008")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGold(GoldInfo.GetGold()+20000);
				}
				else
				{
					Hero.Instance.AddGold(20000);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 12);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 12);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 12);
				}
			}
			else if(UIManager.CPcode=="009")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGold(GoldInfo.GetGold()+32000);
				}
				else
				{
					Hero.Instance.AddGold(32000);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 18);
				}
			}
			else if(UIManager.CPcode=="010")
			{
				// Codes "010" to "014" add 10, 35, 80, 200 and 320 gems the same way:
				// GoldInfo.SetGem in scene 1, Hero.Instance.AddTcystal elsewhere. Their reported
				// numbers are 1, 3, 6, 12 and 18.
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGem(GoldInfo.GetGem()+10);
				}else
				{
					Hero.Instance.AddTcystal(10);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 1);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 1);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(1, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 1);
				}
			}
			else if(UIManager.CPcode=="011")
			{
				if(UIManager.GamePaySceneID==1)
				{
					 GoldInfo.SetGem(GoldInfo.GetGem()+35);
				}else
				{
					Hero.Instance.AddTcystal(35);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 3);
				}
			}
			else if(UIManager.CPcode=="012")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGem(GoldInfo.GetGem()+80);
				}else
				{
					Hero.Instance.AddTcystal(80);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 6);
				}
			}
			else if(UIManager.CPcode=="013")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGem(GoldInfo.GetGem() + 200);
				}else
				{
					Hero.Instance.AddTcystal(200);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 12);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 12);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(12, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 12);
				}
			}
			else if(UIManager.CPcode=="014")
			{
				if(UIManager.GamePaySceneID==1)
				{
					GoldInfo.SetGem(GoldInfo.GetGem()+320);
				}else
				{
					Hero.Instance.AddTcystal(320);
				}
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 18);
				}
			}
			else if(UIManager.CPcode=="015")
			{
				// Code "015" hands the grant to the VIP panel's BuyVIPSDK and reports 5.
				UIManager.m_Instance.m_UIBuyVIP.BuyVIPSDK();
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 5);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 5);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(5, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 5);
				}
			}
			else if(UIManager.CPcode=="016")
			{
				// Codes "016" to "019" all call the same CarBuyMax on the car upgrade panel; only
				// the reported number differs (3, 6, 10 and 18).
				UIManager.m_Instance.m_UICarAttUpdate.CarBuyMax();
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 3);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(3, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 3);
				}
			}
			else if(UIManager.CPcode=="017")
			{
				UIManager.m_Instance.m_UICarAttUpdate.CarBuyMax();
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 6);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(6, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 6);
				}
			}
			else if(UIManager.CPcode=="018")
			{
				UIManager.m_Instance.m_UICarAttUpdate.CarBuyMax();
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 10);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 10);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(10, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 10);
				}
			}
			else if(UIManager.CPcode=="019")
			{
				UIManager.m_Instance.m_UICarAttUpdate.CarBuyMax();
				if (UIManager.GameID == "LT")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.联通, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "YD")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.移动, UIManager.CPcode, 1, 18);
				}
				else if (UIManager.GameID == "DX")
				{
					Umeng.GA.Pay(18, Umeng.GA.PaySource.电信, UIManager.CPcode, 1, 18);
				}
			}
		}
		
		// This step sits outside the "1" check, so it runs for every result string. Scene 0 plays
		// the UIManager purchase clip and scene 1 the in-game player UI clip, both only when
		// SetupInfo.IsPlay is set; any other scene ID plays nothing.
		if(UIManager.GamePaySceneID==0)
		{
			if(SetupInfo.IsPlay)
			{
				UIManager.m_Instance.BuyAudioClip.Play();
			}
		}
		//在游戏里
		else if(UIManager.GamePaySceneID==1)
		{
			if(SetupInfo.IsPlay)
			{
				GamePlayerUIManager.GetInstance().Buy_Aud.Play();
			}
		}

	}
}
