/*
 * Holds two static sound flags and stores matching string settings in PlayerPrefs under the keys
 * "IsPlay" and "IsPlay1".
 */
using UnityEngine;

public class SetupInfo : MonoBehaviour {

	/// <summary>
	/// In the shown code, IsPlay controls whether the boost and bullet sounds play. It is not
	/// loaded from PlayerPrefs here.
	/// </summary>
	public static bool IsPlay = false;
	public static bool IsPlay1 = false;

	void Start () 
	{
	}
	
	void Update () 
	{
	}
	public static void SetPlay(string yes_no){
		PlayerPrefs.SetString("IsPlay",yes_no);
	}
	public static string GetPlay(){
		// If the key has never been set, this returns an empty string.
		return PlayerPrefs.GetString("IsPlay");
	}
	public static void SetPlay1(string yes_no){
		PlayerPrefs.SetString("IsPlay1",yes_no);
	}
	public static string GetPlay1(){
		return PlayerPrefs.GetString("IsPlay1");
	}
}
