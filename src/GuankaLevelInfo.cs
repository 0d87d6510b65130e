using UnityEngine;

public class GuankaLevelInfo : MonoBehaviour {
	public string LevelName;
	public int LevelID;

	public GameObject NOButton;
	// Use this for initialization
	void Start () {

		if(GuanKaInfo.GetGuankaMaxSchedule() >= LevelID){
			
			NOButton.SetActive(false);
			
		}
		else{
			
			NOButton.SetActive(true);
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
