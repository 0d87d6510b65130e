/*
 * Drives the chapter-select screen. Every chapter button opens the level view when clicked, but
 * only if the button's chapter is unlocked. InfoStars fills in each chapter's star total out of 30
 * and shows the star display only for unlocked chapters.
 */
using UnityEngine;

public class StoryButtonManager : MonoBehaviour {

	public UIButton[] StoryButton;
	public UILabel[] StarsNumberLB;
	public GameObject[] StarsObj;
	void Start () 
	{
		for(int i = 0 ; i < StoryButton.Length;i++)
		{
			// Each button must have a GuankaLevelInfo component, which the click handler reads.
			UIEventListener.Get(StoryButton[i].gameObject).onClick = OnOpenLevelView;
		}
	}
	
	/*显示星星信息*/
	public void InfoStars(){
		// Chapter i uses the button, label and star object at index i-1. The label and object
		// arrays must be at least as long as the button array.
		for(int i = 1; i <= StoryButton.Length;i++){
			int StarNumber = GuanKaInfo.GetAllStars(i);
			StarsNumberLB[i-1].text = "" + StarNumber + "/30";
			GuankaLevelInfo mGuankaInfo = StoryButton[i-1].GetComponent<GuankaLevelInfo>();
			// A chapter counts as unlocked when the saved furthest chapter is at or beyond the
			// button's LevelID.
			if(GuanKaInfo.GetGuankaMaxSchedule() >= mGuankaInfo.LevelID){
				StarsObj[i-1].SetActive(true);
			}else{
				StarsObj[i-1].SetActive(false);
			}
		}
	}
	void OnOpenLevelView(GameObject go)
	{
		GuankaLevelInfo mGuankaInfo = go.GetComponent<GuankaLevelInfo>();
		// Clicks on locked chapters do nothing. Unlocked ones pass their name, star total and ID
		// to the level view before opening it.
		if(GuanKaInfo.GetGuankaMaxSchedule() >= mGuankaInfo.LevelID){
			int StarNumber = GuanKaInfo.GetAllStars(mGuankaInfo.LevelID);
			UIManager.m_Instance.m_UILeveView.LevelInfo(mGuankaInfo.LevelName,StarNumber,mGuankaInfo.LevelID);
			UIManager.m_Instance.m_UILeveView.Open();
		}
	}
	
	void Update () 
	{
	}
}
