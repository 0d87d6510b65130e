/*
 * Collection screen. It shows which of four Fig items are owned and trades medals for
 * Hero.AddTcystal rewards. When all four are owned, it grants a one-time reward of 12. Open and
 * OnBackBtn set and clear UIGoldMall.IsOpen and toggle the top bar.
 */
using UnityEngine;

public class UICollection : MonoBehaviour
{

    public UIButton BackBtn;

    public UISprite[] FigUI;

    public UILabel Medal_lb;

    public UIButton MedalDrawBtn1;

    public UIButton MedalDrawBtn2;

    public GameObject NOBtn;

    public GameObject CompleteBtn;
    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(MedalDrawBtn1.gameObject).onClick = OnMedalDrawBtn1;
        UIEventListener.Get(MedalDrawBtn2.gameObject).onClick = OnMedalDrawBtn2;
    }

    public void UpdateMedalNumber()
    {
        Medal_lb.text = "X" + CollectionInfo.GetMedal();
    }

    /// <summary>
    /// 100 medals buy AddTcystal(5); with fewer medals the click does nothing.
    /// </summary>
    public void OnMedalDrawBtn1(GameObject go)
    {
        if (CollectionInfo.GetMedal() >= 100)
        {
            CollectionInfo.SetMedal(CollectionInfo.GetMedal() - 100);
            Hero.Instance.AddTcystal(5);
            UpdateMedalNumber();
        }
    }

    /// <summary>
    /// 188 medals buy AddTcystal(10), under the same rule as OnMedalDrawBtn1.
    /// </summary>
    public void OnMedalDrawBtn2(GameObject go)
    {
        if (CollectionInfo.GetMedal() >= 188)
        {
            CollectionInfo.SetMedal(CollectionInfo.GetMedal() - 188);
            Hero.Instance.AddTcystal(10);
            UpdateMedalNumber();
        }
    }

    public void Open()
    {
        UIGoldMall.IsOpen = true;
        UIManager.m_Instance.m_UITop.IsHidden(false);
        // Loops over four items, so FigUI needs at least four entries; an item counts only when
        // its stored value is exactly "YES".
        for (int i = 0; i < 4; i++)
        {
            if (CollectionInfo.GetFig(i) == "YES")
            {
                FigUI[i].gameObject.SetActive(true);
            }

            else
            {
                FigUI[i].gameObject.SetActive(false);
            }
        }

        UpdateMedalNumber();

        gameObject.SetActive(true);
        // The saved reward flag is compared with "Yes", while the Fig flags use "YES"; once the
        // flag is saved, later opens show the completed state without paying again.
        if (CollectionInfo.GetIsFig() == "Yes")
        {
            CompleteBtn.SetActive(true);
            NOBtn.SetActive(false);
        }
        else if (CollectionInfo.GetFig(0) == "YES" && CollectionInfo.GetFig(1) == "YES" && CollectionInfo.GetFig(2) == "YES" && CollectionInfo.GetFig(3) == "YES")
        {
            CompleteBtn.SetActive(true);
            NOBtn.SetActive(false);
            // The flag is saved together with the 12 grant, so the reward is paid once.
            CollectionInfo.SetIsFig("Yes");
            Hero.Instance.AddTcystal(12);
        }
        else
        {
            CompleteBtn.SetActive(false);
            NOBtn.SetActive(true);
        }



    }

    /// <summary>
    /// Update runs only while this panel is active, so Escape closes it only when it is shown.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        UIManager.m_Instance.m_UITop.IsHidden(true);
        gameObject.SetActive(false);
    }
}
