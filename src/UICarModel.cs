/*
 * Mode-selection panel. The first entry opens story mode, and the second starts a game that costs
 * one point of stamina. While the tutorial flag is 0, the second entry shows a two-step tutorial
 * instead. Finishing the tutorial sets the flag and starts the game directly, while later clicks
 * go through the loading screen. With no stamina, either path opens the stamina purchase panel and
 * starts nothing.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICarModel : MonoBehaviour {

	public List<GameObject> listModel;
	public GameObject NewProcessObj1;
	public GameObject NewProcessObj2;
	public UIButton NewProcessBtn1;
	public UIButton NewProcessBtn2;
	void Start () {

		UIEventListener.Get(listModel[0]).onClick = STORYMODELStartGame;
		UIEventListener.Get (listModel [1]).onClick = clickStartGame;
		
		UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
		UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;
	}
	private void OnNewProcessBtn1(GameObject go)
	{
		NewProcessObj1.SetActive(false);
		NewProcessObj2.SetActive(true);
	}
	private void OnNewProcessBtn2(GameObject go)
	{
		NewProcessObj2.SetActive(false);
		NewProcessInfo.SetWJ_YX(1);
		// Same stamina check and spend as in clickStartGame, run right after the tutorial ends.
		int phy = Physicals.GetPhysicalNumber();
		if( phy > 0)
		{
			// When stamina is exactly 5 before spending, the current time is written to both the
			// top bar and Physicals.
			if( phy == 5)
			{
				string str = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				UIManager.m_Instance.m_UITop.dt2 = str;
				Physicals.SetOffHeartTime(str);
			}

			// Stores the count one lower together with "NO".
			Physicals.SetPhysicals(phy - 1, "NO");
			UIManager.m_Instance.m_UITop.SetTopHeroData();
			// The tutorial path starts the game at once, while clickStartGame opens the loading
			// screen with the name "GAMEPLAYER".
			UIGameSceneManager.Instance.StartGame();
			UIManager.GameModel = 1;
			
			if( SetupInfo.IsPlay )
				UIManager.m_Instance.GoAudioClip.Play();
		}
		else
		{
			UIManager.m_Instance.m_UIBuyTiLi.Open();
		}
	}

	private void clickStartGame(GameObject target) 
	{
		if (NewProcessInfo.GetWJ_YX () == 0) {
			// Hides the "guanxiao" child on both entries while the tutorial is shown.
			listModel[0].transform.Find("guanxiao").gameObject.SetActive(false);
			listModel[1].transform.Find("guanxiao").gameObject.SetActive(false);
			NewProcessObj1.SetActive(true);
		}
		else
		{
			int phy = Physicals.GetPhysicalNumber();

			if( phy > 0)
			{
				if( phy == 5)
				{
					string str = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					UIManager.m_Instance.m_UITop.dt2 = str;
					Physicals.SetOffHeartTime(str);
				}

				Physicals.SetPhysicals(phy - 1, "NO");
				UIManager.m_Instance.m_UITop.SetTopHeroData();
				// The top bar is unhidden and then its object is deactivated before loading
				// starts.
				UIManager.m_Instance.m_UITop.IsHidden(false);
				UIManager.m_Instance.m_UITop.gameObject.SetActive(false);
				UIManager.m_Instance.m_UILoading.Open();
				UIManager.m_Instance.m_UILoading.Name =  "GAMEPLAYER";
				UIBuyTiLi.IsOpen = false;
				UIManager.GameModel = 1;
				if( SetupInfo.IsPlay )
					UIManager.m_Instance.GoAudioClip.Play();
			}
			else
			{
				
				UIManager.m_Instance.m_UIBuyTiLi.Open();
			}
		}

	}

	public void STORYMODELStartGame(GameObject target)
	{
		UIManager.m_Instance.m_storymodelsManager.Open();
	}

	private void hideCurrentPanel(GameObject target)
	{
	}
}
