/*
 * Wires a level panel's close, start and item buttons; start spends one physical point and begins
 * the game, and close hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UILevelModel : MonoBehaviour {

	public List<GameObject> listModel;

    public GameObject m_CloseBtn;
    public GameObject m_StartBtn;

	// Use this for initialization
	void Start () {
		if (null != m_CloseBtn) {
			UIEventListener.Get(m_CloseBtn).onClick = hideCurrentPanel;
		}
        if (null != m_StartBtn)
        {
            UIEventListener.Get(m_StartBtn).onClick = startGame;
        }
		foreach (GameObject bi in listModel) {
			// Each listed model object only logs a message when clicked.
			UIEventListener.Get(bi).onClick = clickBuyItem;
		}
	}

    private void startGame(GameObject target)
    {
		int physicalNum = Physicals.GetPhysicalNumber();
		if(physicalNum>0)//如果有体力
		{
		// At 5 the current time is stored before spending, e.g. 5 records a timestamp and becomes
		// 4, while 3 just becomes 2; 0 skips everything.
		if(physicalNum==5)//如果是满的，那么就要变成当前时间
		{
			String dt = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			UIManager.m_Instance.m_UITop.dt2 = dt;
			
			
			Physicals.SetOffHeartTime(dt);
		}
		
		Physicals.SetPhysicals(physicalNum-1,"NO");
		
		UIManager.m_Instance.m_UITop.SetTopHeroData();

        UIGameSceneManager.Instance.StartGame();

        UIManager.GameModel = 1;
		
		}
    }
	//----------------------
	private void clickBuyItem(GameObject target){
		Debug.Log ("buyItem");
	}
	
	private void hideCurrentPanel(GameObject target){
		gameObject.SetActive(false);
	}
}
