/*
 * Shows one upgrade row for speed, acceleration or capacity, chosen by m_Type, and handles buying
 * the next grade with gold. UpdateUI rereads the car's record and saved grades and checks whether
 * the grade has reached the length of its cost list. It then sets the buttons, the price, the
 * current and next value labels and the row of grade images. It ends with IsUpdateMax, which
 * checks all three stats to choose between the two one-tap max objects. UpdateGold holds the price
 * UpdateUI last found; the gold button's handler charges that amount, raises the grade through
 * CarInof.SetCarGrade and calls UpdateUI again.
 */
using System;
using UnityEngine;

public class UICarAttUpdateItem : MonoBehaviour
{
    /// <summary>
    /// Values 1 to 3 follow the grade order in CarInof.GetCarGrade. With None, UpdateUI's switch
    /// shows nothing and the click handler does nothing.
    /// </summary>
    public enum ItemType
    {
        None = 0,
        SpeedType = 1,
        AccleType = 2,
        CapacType = 3
    }

    public GameObject m_btnGold;
    public GameObject m_btnGoldMax;
    public GameObject m_1Max1;
    public GameObject m_1Max2;
    public UILabel UpdatePriceLb;
    public int UpdateGold;
    public UILabel CurrentLb;
    public UILabel NextLb;
    public ItemType m_Type = ItemType.None;
    public GameObject[] UpdatePriceImage;
    public GameObject[] NextUpdatePriceImage;

    private UICarAttUpdate m_attUpdate;
    public ParticleSystem Update_sys;

    // Use this for initialization
    void Start()
    {
        RegisterClickEvt();
        UpdateUI();
    }
    private void RegisterClickEvt()
    {
        UIEventListener.Get(m_btnGold).onClick = OnClickGoldBtnEvt;
    }

    /// <summary>
    /// Every caller passes the current grade here, not a price. Images below the grade are lit, and
    /// the next-grade image at the grade's own index is lit unless the max button shows. For
    /// example, grade 2 below max gives images 0 and 1 lit, next image 2 lit, and 3 and 4 off. Five
    /// entries are read from each array, so both need at least five.
    /// </summary>
    public void SetUpdatePrice(int price)
    {
        for (int i = 0; i < 5; i++)
        {
            if (i >= price)
            {
                UpdatePriceImage[i].SetActive(false);
                // UpdateUI sets m_btnGoldMax just before it calls this method, so at max no
                // next-grade marker is shown.
                if (m_btnGoldMax.activeSelf)
                {
                    NextUpdatePriceImage[i].SetActive(false);
                }
                else if (i == price)
                    NextUpdatePriceImage[i].SetActive(true);
                else
                    NextUpdatePriceImage[i].SetActive(false);

            }
            else
            {
                UpdatePriceImage[i].SetActive(true);
                NextUpdatePriceImage[i].SetActive(false);
            }
        }
    }

    public void IsUpdateMax()
    {
        int currentID = Hero.Instance.m_currentID;
        string[] Carlist = CarInof.CarAttribute[currentID - 1].Split('|');
        string[] AttGrade = CarInof.GetCarGrade(currentID).Split(',');
        string[] speedList = Carlist[4].Split(',');
        string[] speed = Carlist[1].Split(',');
        string[] acceleList = Carlist[5].Split(',');
        string[] capacityList = Carlist[6].Split(',');

        // Only when all three grades have reached their cost list lengths does the finished object
        // replace the one-tap max object. The label text uses UICarAttUpdate.CarGrade, which Open
        // fills.
        if (int.Parse(AttGrade[0]) >= speedList.Length && int.Parse(AttGrade[1]) >= acceleList.Length && int.Parse(AttGrade[2]) >= capacityList.Length)
        {
            m_1Max1.SetActive(false);
            m_1Max2.SetActive(true);
        }
        else
        {
            m_1Max1.SetActive(true);
            UIManager.m_Instance.m_UICarAttUpdate.m_Max_lb.text = UIManager.m_Instance.m_UICarAttUpdate.CarGrade + "级\n一键满级";
            m_1Max2.SetActive(false);
        }
    }

    public void UpdateUI()
    {
        int currentID = Hero.Instance.m_currentID;
        string[] Carlist = CarInof.CarAttribute[currentID - 1].Split('|');
        // GetCarGrade returns the speed, acceleration and capacity grades as one comma string,
        // read here by position 0, 1 and 2.
        string[] AttGrade = CarInof.GetCarGrade(currentID).Split(',');//1,0,0

        switch (m_Type)
        {
            case ItemType.SpeedType:
                {
                    string[] speedList = Carlist[4].Split(',');
                    string[] speed = Carlist[1].Split(',');

                    // A grade equal to the number of costs means every upgrade is bought. The stat
                    // list is also indexed by this grade, so it must hold one more entry than the
                    // cost list. For example, with costs '100,200,300', grade 3 is max and reads
                    // stat entry 3.
                    if (int.Parse(AttGrade[0]) >= speedList.Length)
                    {
                        m_btnGold.SetActive(false);
                        m_btnGoldMax.SetActive(true);

                        // Adds 13 to the stored speed, multiplies by 3.6 and truncates. For
                        // example, a stored 20 gives 33 × 3.6 = 118.8, shown as 118.
                        int TransformSpeed = (int)((float.Parse(speed[int.Parse(AttGrade[0])]) + 13) * 3.6f);

                        UpdatePriceLb.gameObject.SetActive(false);
                        CurrentLb.text = "" + TransformSpeed;
                        NextLb.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_btnGold.SetActive(true);
                        m_btnGoldMax.SetActive(false);
                        UpdatePriceLb.gameObject.SetActive(true);

                        UpdatePriceLb.text = "" + speedList[int.Parse(AttGrade[0])];
                        // UpdateGold is only set below max and is the amount the click handler
                        // charges next. At max the gold button is hidden, so it cannot be clicked.
                        UpdateGold = int.Parse(speedList[int.Parse(AttGrade[0])]);
                        NextLb.gameObject.SetActive(true);

                        int TransformSpeed = (int)((float.Parse(speed[int.Parse(AttGrade[0])]) + 13) * 3.6f);
                        // The next value reads stat entry grade + 1, which exists under the rule
                        // above.
                        int NextTransformSpeed = (int)((float.Parse(speed[int.Parse(AttGrade[0]) + 1]) + 13) * 3.6f);
                        CurrentLb.text = "" + TransformSpeed;
                        NextLb.text = ">  " + NextTransformSpeed;
                    }

                    SetUpdatePrice(int.Parse(AttGrade[0]));
                    break;
                }
            case ItemType.AccleType:
                {
                    string[] acceleList = Carlist[5].Split(',');
                    string[] accle = Carlist[2].Split(',');

                    if (int.Parse(AttGrade[1]) >= acceleList.Length)
                    {
                        m_btnGold.SetActive(false);
                        m_btnGoldMax.SetActive(true);

                        UpdatePriceLb.gameObject.SetActive(false);
                        // Acceleration and capacity values are shown as stored, capacity with a
                        // '%' suffix, using the same max test and indexing rule as speed.
                        CurrentLb.text = "" + accle[int.Parse(AttGrade[1])];
                        NextLb.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_btnGold.SetActive(true);
                        m_btnGoldMax.SetActive(false);
                        UpdatePriceLb.gameObject.SetActive(true);

                        UpdatePriceLb.text = "" + acceleList[int.Parse(AttGrade[1])];
                        UpdateGold = int.Parse(acceleList[int.Parse(AttGrade[1])]);
                        NextLb.gameObject.SetActive(true);

                        CurrentLb.text = "" + accle[int.Parse(AttGrade[1])];
                        NextLb.text = ">  " + accle[int.Parse(AttGrade[1]) + 1];
                    }

                    SetUpdatePrice(int.Parse(AttGrade[1]));
                    break;
                }
            case ItemType.CapacType:
                {
                    string[] capacityList = Carlist[6].Split(',');
                    string[] capacity = Carlist[3].Split(',');

                    if (int.Parse(AttGrade[2]) >= capacityList.Length)
                    {
                        m_btnGold.SetActive(false);
                        m_btnGoldMax.SetActive(true);

                        UpdatePriceLb.gameObject.SetActive(false);
                        CurrentLb.text = "" + capacity[int.Parse(AttGrade[2])] + "%";
                        NextLb.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_btnGold.SetActive(true);
                        m_btnGoldMax.SetActive(false);
                        UpdatePriceLb.gameObject.SetActive(true);

                        UpdatePriceLb.text = "" + capacityList[int.Parse(AttGrade[2])];
                        UpdateGold = int.Parse(capacityList[int.Parse(AttGrade[2])]);
                        NextLb.gameObject.SetActive(true);

                        CurrentLb.text = "" + capacity[int.Parse(AttGrade[2])] + "%";
                        NextLb.text = ">  " + capacity[int.Parse(AttGrade[2]) + 1] + "%";
                    }

                    SetUpdatePrice(int.Parse(AttGrade[2]));
                    break;
                }
        }
        // Runs after the switch for every type, so each row refresh also updates the shared
        // one-tap max objects.
        IsUpdateMax();
    }
    private void OnClickGoldBtnEvt(GameObject target)
    {

        int currentID = Hero.Instance.m_currentID;
        string[] AttGrade = CarInof.GetCarGrade(currentID).Split(',');//1,0,0
        string[] Att = CarInof.CarAttribute[currentID - 1].Split('|');//C,2,3,4				
        int speed = int.Parse(AttGrade[0]);
        int accle = int.Parse(AttGrade[1]);
        int Capat = int.Parse(AttGrade[2]);
        // Charges the price cached by the last UpdateUI rather than rereading the cost list, so
        // UpdateUI must have run since the grade last changed. Start and each purchase call it.
        int gold = UpdateGold;

        if (m_Type == ItemType.SpeedType)
        {
            // With enough gold, the price is subtracted before the grade rises and is saved.
            // Otherwise the gold mall opens with argument 1 and nothing changes.
            if (Hero.Instance.m_gold >= gold)
            {
                Hero.Instance.SubGold(gold);
                // The upgrade sound only plays when SetupInfo.IsPlay is set.
                if (SetupInfo.IsPlay)
                    UIManager.m_Instance.UpdateAudioClip.Play();
                speed++;
                CarInof.SetCarGrade(currentID, speed, accle, Capat);
                UpdateUI();
                Update_sys.Play();

            }
            else
            {
                UIManager.m_Instance.m_UIGoldMall.Open(1);
            }
        }
        else if (m_Type == ItemType.AccleType)
        {
            if (Hero.Instance.m_gold >= gold)
            {
                Hero.Instance.SubGold(gold);
                if (SetupInfo.IsPlay)
                    UIManager.m_Instance.UpdateAudioClip.Play();
                accle++;
                CarInof.SetCarGrade(currentID, speed, accle, Capat);
                UpdateUI();
                Update_sys.Play();
            }
            else
            {
                UIManager.m_Instance.m_UIGoldMall.Open(1);
            }
        }
        else if (m_Type == ItemType.CapacType)
        {
            if (Hero.Instance.m_gold >= gold)
            {
                Hero.Instance.SubGold(gold);
                if (SetupInfo.IsPlay)
                    UIManager.m_Instance.UpdateAudioClip.Play();
                Capat++;
                CarInof.SetCarGrade(currentID, speed, accle, Capat);
                UpdateUI();
                Update_sys.Play();

            }
            else
            {
                UIManager.m_Instance.m_UIGoldMall.Open(1);
            }
        }
       
    }
}
