/*
 * Keeps an integer flag per package in PlayerPrefs under "Package" plus the id; Start writes 0 for
 * any of ids 0 to 3 that has no key yet, and GetPackage reads it back.
 */
using UnityEngine;

public class PackageInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        for (int i = 0; i < 4; i++)
        {
            if (!PlayerPrefs.HasKey("Package"+i))
            {
                SetPackage(i,0);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void SetPackage(int id,int yes_no)
    {
            PlayerPrefs.SetInt("Package"+id, yes_no);
    }

    public static int GetPackage(int id)
    {

            return PlayerPrefs.GetInt("Package"+id);
       
    }
}
