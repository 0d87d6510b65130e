/*
 * A panel that spends 20 gems, by a path chosen by UIManager.GamePaySceneID: in the menu (0)
 * through Hero and the top bar, otherwise by marking five Physicals slots and taking the gems from
 * GoldInfo directly. Open pairs with both close paths: in the menu it sets UIGoldMall.IsOpen and
 * calls the top bar's IsHidden(false), and closing clears the flag and calls IsHidden(true) unless
 * IsOpen is set.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIBuyTiLi : MonoBehaviour
{
    #region 变量
    public UIButton BackBtn;        //返回
    public UIButton BuyBtn;         //购买
    public static bool IsOpen;
    private string dt2;              //时间
    #endregion

    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;
    }

    void Update()
    {
        // Update runs only while the panel is active, so Escape acts as the back button only while
        // the panel is shown.
        if (Input.GetKeyDown(KeyCode.Escape))   //按下Esc键
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    private void OnBuyBtn(GameObject go)
    {
        // With fewer than 20 gems nothing is spent and the panel stays open. The menu opens the
        // gold mall at page 2, the race opens its gold screen when GamePaySceneID is 1, and any
        // other value does nothing.
        if (GoldInfo.GetGem() >= 20)
        {
            if (UIManager.GamePaySceneID == 0)
            {
                Hero.Instance.SubTcyStal(20);
                UIManager.m_Instance.m_UITop.BuyTL();
                UIGoldMall.IsOpen = false;
                if (!IsOpen)
                    UIManager.m_Instance.m_UITop.IsHidden(true);
                if (SetupInfo.IsPlay)
                    UIManager.m_Instance.BuyAudioClip.Play();
            }
            else
            {
                // Slots 0 to 4 are all set to "YES", and then the current time is saved as the off
                // time.
                for (int i = 0; i < 5; i++)
                {
                    Physicals.SetPhysicals(i, "YES");
                } 
                int PhysicalsN = Physicals.GetPhysicalNumber();

                string dt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Physicals.SetOffHeartTime(dt);
                dt2 = Physicals.GetOffHeartTime();

                GoldInfo.SetGem(GoldInfo.GetGem() - 20);
                if (SetupInfo.IsPlay)
                    GamePlayerUIManager.GetInstance().Buy_Aud.Play();
            }

            // The panel closes only after a purchase has gone through.
            gameObject.SetActive(false);
        }
        else
        {
            if (UIManager.GamePaySceneID == 0)
            {
                UIManager.m_Instance.m_UIGoldMall.Open(2);
            }
            else if (UIManager.GamePaySceneID == 1)
            {
                GamePlayerUIManager.GetInstance().m_UIGold.Open();
            }
        }
    }
    
    private void OnBackBtn(GameObject go)
    {
        if (UIManager.GamePaySceneID == 0)
        {
            UIGoldMall.IsOpen = false;
            if (!IsOpen)
                UIManager.m_Instance.m_UITop.IsHidden(true);
        }

        gameObject.SetActive(false);
    }

    public void Open()
    {
        if (UIManager.GamePaySceneID == 0)
        {
            UIGoldMall.IsOpen = true;
            UIManager.m_Instance.m_UITop.IsHidden(false);
        }
        dt2 = Physicals.GetOffHeartTime();
        gameObject.SetActive(true);
    }
}
