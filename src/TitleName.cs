using UnityEngine;
public class TitleName : MonoBehaviour {
    public GameObject Yes;
    public int LV=0;
	// Use this for initialization
	void Start () {
	
	}
    public void  Init()
    {
        if (LVInfo.GetPlayerLv() >= LV)
        {
            Yes.SetActive(true);
        }
        else
        {
            Yes.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
