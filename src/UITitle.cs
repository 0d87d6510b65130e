/*
 * Player title panel. Open fills the name, level and best score labels and has each TitleName
 * entry Init itself.
 */
using UnityEngine;

public class UITitle : MonoBehaviour
{
    public UIButton BackBtn;
    public UILabel Name;
    public UILabel LV;
    public UILabel MaxFS;

    public TitleName[] m_TitleName;
	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
	}

    public void Open() {
        gameObject.SetActive(true);
        UIGoldMall.IsOpen = true;
        UIManager.m_Instance.m_UITop.IsHidden(false);

        // The name below is read right after the request starts, so it shows the PlayName stored
        // at that moment, which may predate the reply.
        StartCoroutine(HttpManager.GetInstance().Get_userinfo());
        if (UIManager.m_Instance.PlayName == string.Empty)
        {
            Name.text = "请连网重试....";
        }
        else
        {
            Name.text = UIManager.m_Instance.PlayName;
        }
        
        LV.text = LVInfo.GetPlayerLv().ToString();
        // PlayerPrefs.GetInt returns 0 when "MaxScore" was never saved.
        MaxFS.text = PlayerPrefs.GetInt("MaxScore").ToString();
        for (int i = 0; i < m_TitleName.Length; i++) {
            // Unassigned array slots are skipped.
            if (m_TitleName[i] != null) {
                m_TitleName[i].Init();
            }
        }
    }

    private void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        UIManager.m_Instance.m_UITop.IsHidden(true);
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
    {
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}
}
