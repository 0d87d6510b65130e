/*
 * Shows the saved best score, first setting it to 0 if missing, and hides the label when no
 * positive score exists.
 */
using UnityEngine;
public class ShowMaxScore : MonoBehaviour {

	public UILabel MaxScorelb;
	void Start () 
	{
		if(!PlayerPrefs.HasKey("MaxScore"))  
		{  
			PlayerPrefs.SetInt("MaxScore",0);  
		}
		int js = PlayerPrefs.GetInt("MaxScore");  
		if(js > 0){
			MaxScorelb.text = "" + js;
		}else{
			gameObject.SetActive(false);
		}
	}
	
	void Update () 
	{
	}
}
