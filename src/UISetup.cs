/*
 * Settings panel with two sound toggles, each a pair of buttons where only the one matching the
 * stored state is visible. Open syncs each pair from SetupInfo, and a click swaps the pair and
 * stores the new value. The name-change and about views open on top and set IsOpen, so Escape
 * leaves this panel alone until Open resets it.
 */
using UnityEngine;

public class UISetup : MonoBehaviour
{
    public UIButton BackBtn;
    public UIButton OffBtn;
    public UIButton ONBtn;

    public UIButton OffBtn1;
    public UIButton ONBtn1;

    public UIButton XiugaiNameBtn;
    public UIButton kaifaBtn;
    public UIButton guanyuBtn;

    /// <summary>
    /// True while a view opened from here is showing; Update ignores Escape then, so one key press
    /// does not close both views.
    /// </summary>
    public static bool IsOpen = false;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(OffBtn.gameObject).onClick = OnOffBtn;
        UIEventListener.Get(ONBtn.gameObject).onClick = OnONBtn;
        UIEventListener.Get(XiugaiNameBtn.gameObject).onClick = OnXiugaiNameBtn;
        UIEventListener.Get(kaifaBtn.gameObject).onClick = OnkaifaBtn;
        UIEventListener.Get(OffBtn1.gameObject).onClick = OnOffBtn1;
        UIEventListener.Get(ONBtn1.gameObject).onClick = OnONBtn1;
        UIEventListener.Get(guanyuBtn.gameObject).onClick = OnguanyuBtn;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && IsOpen == false)
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    private void OnguanyuBtn(GameObject go)
    {
        IsOpen = true;
        UIManager.m_Instance.m_UIGYWM.Open();
    }

    private void OnOffBtn1(GameObject go)
    {
        // Clicking the visible Off button turns the setting on. The stored string and the static
        // flag both change, because Open reads the flag.
        SetupInfo.SetPlay1("YES");
        SetupInfo.IsPlay1 = true;
        OffBtn1.gameObject.SetActive(false);
        ONBtn1.gameObject.SetActive(true);
        // Only this second toggle starts or stops the main menu clip directly.
        UIManager.m_Instance.MainmenuAudioClip.Play();
    }
    private void OnONBtn1(GameObject go)
    {
        SetupInfo.SetPlay1("NO");
        SetupInfo.IsPlay1 = false;
        OffBtn1.gameObject.SetActive(true);
        ONBtn1.gameObject.SetActive(false);
        UIManager.m_Instance.MainmenuAudioClip.Stop();
    }

    private void OnOffBtn(GameObject go)
    {
        // The first toggle only stores the setting; UISummon and UITasks check SetupInfo.IsPlay
        // before playing their sounds.
        SetupInfo.SetPlay("YES");
        SetupInfo.IsPlay = true;
        OffBtn.gameObject.SetActive(false);
        ONBtn.gameObject.SetActive(true);
    }
    private void OnONBtn(GameObject go)
    {
        SetupInfo.SetPlay("NO");
        SetupInfo.IsPlay = false;
        OffBtn.gameObject.SetActive(true);
        ONBtn.gameObject.SetActive(false);
    }

    //修改昵称
    private void OnXiugaiNameBtn(GameObject go)
    {
        // With no network, the offline notice opens and IsOpen stays false, so Escape can still
        // close this panel.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NONetwork.IsOpen = true;
            UIManager.m_Instance.m_NONetwork.Open();
            return;
        }

        IsOpen = true;
        UIManager.m_Instance.m_UIModifyName.OnOpenView();
    }

    private void OnkaifaBtn(GameObject go)
    {
    }

    private void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        // IsHidden(true) brings back the menu parts that Open hid with IsHidden(false);
        // SetPilotIcon then redraws the pilot name and sprite.
        UIManager.m_Instance.m_UITop.IsHidden(true);
        UIManager.m_Instance.m_UITop.SetPilotIcon();
        gameObject.SetActive(false);
    }

    public void Open()
    {
        IsOpen = false;
        UIGoldMall.IsOpen = true;

        if (SetupInfo.IsPlay == true)
        {
            OffBtn.gameObject.SetActive(false);
            ONBtn.gameObject.SetActive(true);
        }
        else {
            OffBtn.gameObject.SetActive(true);
            ONBtn.gameObject.SetActive(false);
        }

        if (SetupInfo.IsPlay1 == true)
        {
            OffBtn1.gameObject.SetActive(false);
            ONBtn1.gameObject.SetActive(true);
        }
        else
        {
            OffBtn1.gameObject.SetActive(true);
            ONBtn1.gameObject.SetActive(false);
        }
        UIManager.m_Instance.m_UITop.IsHidden(false);
        gameObject.SetActive(true);
    }
}
