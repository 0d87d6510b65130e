/*
 * Keeps gold and gem totals in CryptoPrefs, seeding each to zero on Awake when its key is missing.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GoldInfo : MonoBehaviour {


	// Use this for initialization
	void Awake () {
	
		if(!CryptoPrefs.HasKey("Gold")){
		
			SetGold(0);
		
		}
		
		if(!CryptoPrefs.HasKey("Gem")){
			
			SetGem(0);
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void SetGold(int gold){
	
		// Stores triple the amount and GetGold divides it back, so SetGold(7) saves 21 and reads
		// 7.
		CryptoPrefs.SetInt("Gold", gold*3);
		
	}
	
	public static int GetGold(){
		
		return CryptoPrefs.GetInt("Gold", 0)/3;
		
	}
	public static void SetGem(int gem){
		
		CryptoPrefs.SetInt("Gem", gem*3);
		
	}
	
	public static int GetGem(){
		
		return CryptoPrefs.GetInt("Gem", 0)/3;
		
	}

	
}
