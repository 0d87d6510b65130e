/*
 * Shows and hides a panel. Open sets the UIBuyTiLi and UIGoldMall IsOpen flags, shows the top bar
 * and opens the level view. OnBack, reached from the back button or Escape, clears the flags,
 * hides the top bar and deactivates the panel, but leaves the level view alone.
 */
using UnityEngine;

public class STORYMODELS_UI_Manager : MonoBehaviour {

    public UIButton BackBtn;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBack;
	}

    private void OnBack(GameObject go)
    {
        UIManager.m_Instance.m_UITop.IsHidden(true);
        gameObject.SetActive(false);
        UIGoldMall.IsOpen=false;
        UIBuyTiLi.IsOpen = false;
    }
    public void Open()
    {
        UIBuyTiLi.IsOpen = true;
        UIGoldMall.IsOpen = true;
        UIManager.m_Instance.m_UITop.IsHidden(false);
        gameObject.SetActive(true);
        UIManager.m_Instance.m_UILeveView.Open();
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack(BackBtn.gameObject);
        }
	}
}
