/*
 * Runs the garage screen, where the player pages through the cars held by UI3DManager's
 * m_TDCarManager and buys or selects them. Each switch shows one car object and hides the last,
 * then refreshes the description, price and buy/use buttons for the car now shown. Those labels
 * come from CarInof.CarAttribute, one '|'-separated record per car id, read at position id - 1.
 * The displayed car and the player's chosen car (Hero.Instance.m_currentID) can differ, so closing
 * or leaving the screen calls SwitchCurrentCar to bring the chosen car back on display.
 * isCanChange stops switches from overlapping.
 */
using UnityEngine;

public class UICarService : MonoBehaviour {
    public UILabel m_LabelCurrentCarPrice;
    public UILabel m_LabelCarInfomation;
    public GameObject m_BtnLeft;
    public GameObject m_BtnRight;
    public GameObject m_BtnBuy;
    public GameObject m_BtnUse;
    public GameObject m_ConfirmTips;
    public GameObject m_ConfirmBtn;
    public GameObject m_CancelBtn;
    public GameObject m_LockBuy;
    public GameObject m_LockUse;

    public GameObject[] priceType;//0为金币车，1为积分车
    public GameObject NoBuy;
    public UILabel m_Uselb; //准备、使用
    public int BuyCarType; //1金币，2积分
    private bool isCanChange = true;//是否可以切换

    //新加
    public UILabel Tag1;
    public UILabel Tag2;
    public UILabel Tag3;
    public UISprite CarLVUI;
    public GameObject bj;
    public UIButton BackBtn;
    public UILabel Attribute1;
    public UILabel Attribute1_1;
    public UILabel Attribute2;
    public UILabel Attribute2_1;
    public UILabel Attribute3;
    public UILabel Attribute3_1;
    public UILabel LVxianzhi;
    public UILabel CarJG;
    public UILabel CarDZ;
    public GameObject DZObj;
    public GameObject DZObj1;
    public UIButton GaiCarBtn;


    /// <summary>
    /// Both m_BtnBuy and m_ConfirmBtn are wired to confirmBuyCurrentCar, so pressing buy purchases
    /// straight away without first opening m_ConfirmTips.
    /// </summary>
    void Start() {
        UIEventListener.Get(m_BtnLeft).onClick = switchLeftNextCar;
        UIEventListener.Get(m_BtnRight).onClick = switchRightNextCar;
        UIEventListener.Get(m_BtnBuy).onClick = confirmBuyCurrentCar;
        UIEventListener.Get(m_BtnUse).onClick = useCurrentCar;

        UIEventListener.Get(m_ConfirmBtn).onClick = confirmBuyCurrentCar;
        UIEventListener.Get(m_CancelBtn).onClick = cancelBuyCurrentCar;
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(GaiCarBtn.gameObject).onClick = OnGaiCarBtn;
    }

    /// <summary>
    /// 性能——跳转
    /// </summary>
    /// <param name="go"></param>
    public void OnGaiCarBtn(GameObject go) {
        // Before the panel is hidden, the displayed car is reset to the player's selected car, so
        // the attribute-upgrade panel opened next works on the car that is actually in use.
        bj.SetActive(false);
        UIManager.m_Instance.bgColliderObj.SetActive(false);
        SwitchCurrentCar();
        this.gameObject.SetActive(false);
        UIManager.m_Instance.m_UICarAttUpdate.Open();
    }



    /// <summary>
    /// 隐藏当前界面
    /// </summary>
    /// <param name="target"></param>
    private void hideCurrentPanel(GameObject target) {
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// 购买当前车辆
    /// </summary>
    /// <param name="target"></param>
    private void buyCurrentCar(GameObject target) {
        if (null != m_ConfirmTips) {
            NGUITools.SetActive(m_ConfirmTips, true);
        }
    }

    /// <summary>
    /// Closes the garage: clears UIGoldMall.IsOpen, hides the top bar and the background collider,
    /// puts the selected car back on display, then hides this panel. Update also calls it when
    /// Escape is pressed.
    /// </summary>
    public void OnBackBtn(GameObject go) {
        bj.SetActive(false);
        UIGoldMall.IsOpen = false;

        UIManager.m_Instance.m_UITop.IsHidden(true);
        UIManager.m_Instance.bgColliderObj.SetActive(false);
        SwitchCurrentCar();
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Selects the displayed car only if the hero owns it, then refreshes the buttons so its use
    /// button turns into the lock marker. The current-car save runs either way.
    /// </summary>
    private void useCurrentCar(GameObject target) {
        Debug.Log("use current car");
        int carId = UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id;
        if (Hero.Instance.HeroCarAttDic.ContainsKey(carId)) {
            Hero.Instance.m_currentID = carId;
            SetLockedState();
        }
        UIDataPersist.SaveHeroCurrentCar();
    }


    /// <summary>
    /// 购买当前车辆取消
    /// </summary>
    /// <param name="target"></param>
    private void cancelBuyCurrentCar(GameObject target) {
        if (null != m_ConfirmTips) {
            NGUITools.SetActive(m_ConfirmTips, false);
        }
    }

    /// <summary>
    /// 购买当前车辆确定
    /// </summary>
    /// <param name="target"></param>
    private void confirmBuyCurrentCar(GameObject target) {
        // The price is read back from m_LabelCurrentCarPrice rather than recomputed, so
        // SetCarPrice must already have run for the displayed car. BuyCarType picks the balance: 1
        // checks m_gold, 2 checks m_tcystar. Any other type skips both the check and the
        // deduction.
        int carId = UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id;
        Car currentCar = UIDataManager.Instance.Cars.Find(temp => temp.m_id == carId);
        int m_UITextPrice = int.Parse(m_LabelCurrentCarPrice.text);
        if (BuyCarType == 1) {
            // Not enough funds: the tips are hidden, the gold mall opens, and the method returns
            // before anything is bought or saved.
            if (Hero.Instance.m_gold < m_UITextPrice) {
                m_ConfirmTips.SetActive(false);
                UIManager.m_Instance.m_UIGoldMall.Open(1);
                return;
            }
        } else if (BuyCarType == 2) {
            if (Hero.Instance.m_tcystar < m_UITextPrice) {
                m_ConfirmTips.SetActive(false);
                UIManager.m_Instance.m_UIGoldMall.Open(1);
                return;
            }
        }

        Debug.Log("confirm buy success");
        if (null != m_ConfirmTips) {
            NGUITools.SetActive(m_ConfirmTips, false);
        }
        // A car already owned is not charged again. For a new car, AddNewCar runs before
        // SetLockedState so the buttons switch from buy to use. Colour slot 0 is then marked as
        // owned and chosen, keyed by carId - 1.
        if (!Hero.Instance.HeroCarAttDic.ContainsKey(carId)) {
            Hero.Instance.AddNewCar(carId);
            SetLockedState();
            if (BuyCarType == 1) {
                Hero.Instance.SubGold(m_UITextPrice);
            } else if (BuyCarType == 2) {
                Hero.Instance.SubTcyStal(m_UITextPrice);
            }
            CarInof.SetCarColor(carId - 1, 0, "YES");
            CarInof.SetCarColorType(carId - 1, 0);
            if (SetupInfo.IsPlay == true) {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
        } else {
            Debug.Log("已经拥有了这辆车");
        }
        UIDataPersist.SaveHeroCar();
    }

    /// <summary>
    /// 设置车辆价格
    /// </summary>
    /// <param name="id"></param>
    public void SetCarPrice(int id) {
        // The displayed price is base price times the discount factor. Field 8 holds "type,base
        // price" and field 11 the factor. Example: field 8 "1,1000" and field 11 "0.8" give
        // BuyCarType 1 and a price of (int)800.0 = 800. The float result is truncated, not
        // rounded.
        string[] CarInfo = CarInof.CarAttribute[id - 1].Split('|');
        string[] ofo = CarInfo[8].Split(',');
        this.BuyCarType = int.Parse(ofo[0]);
        int price = (int)(float.Parse(ofo[1]) * float.Parse(CarInfo[11]));
        m_LabelCurrentCarPrice.text = string.Empty + price;
        //设置图标
        for (int i = 0; i < priceType.Length; i++) {
            // Only the icon at BuyCarType - 1 is shown. A type of 3 with two icons, for example,
            // hides every icon.
            if (i == BuyCarType - 1) {
                priceType[i].gameObject.SetActive(true);
            } else {
                priceType[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 切换左边车辆
    /// </summary>
    /// <param name="target"></param>
    private void switchLeftNextCar(GameObject target) {
        // isCanChange is cleared at the start and set again at the end. A call that arrives while
        // it is false, for example during SwitchCurrentCar, is ignored.
        if (!isCanChange) {
            return;
        }
        isCanChange = false;
        currentCarMoveOut(false, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);
        // Paging left wraps around. With 5 cars, index 0 goes to 4, and any other index goes down
        // by one.
        if (UI3DManager.m_Instance.m_TDCarManager.m_currentIndex == 0) {
            UI3DManager.m_Instance.m_TDCarManager.m_currentIndex = UI3DManager.m_Instance.m_TDCarManager.cars.Count - 1;
        } else {
            UI3DManager.m_Instance.m_TDCarManager.m_currentIndex--;
        }
        outCarMoveCurrent(false, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);
        isCanChange = true;

        //展示对应存档的颜色
        int index = UI3DManager.m_Instance.m_TDCarManager.m_currentIndex;
        // Applies the car's saved colour. CarColorInfo is keyed by list position, not by car id.
        // The entry at the saved colour type is "r,g,b" on a 0–255 scale. Example: "255,128,0"
        // becomes Color(1, 0.502, 0, 1).
        int colorType = CarInof.GetCarColorType(index);
        string[] rgb = CarInof.CarColorInfo[index].Split('|')[colorType].Split(',');
        UIManager.m_Instance.m_CarColorView.CarMaterials[index].color = new Color(float.Parse(rgb[0]) / 255f, float.Parse(rgb[1]) / 255f, float.Parse(rgb[2]) / 255f, 1);
    }

    /// <summary>
    /// 切换右边车辆
    /// </summary>
    /// <param name="target"></param>
    private void switchRightNextCar(GameObject target) {
        if (!isCanChange) {
            return;
        }
        isCanChange = false;
        //1.move out
        currentCarMoveOut(true, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);
        // 2 .update currentIndex
        if (UI3DManager.m_Instance.m_TDCarManager.m_currentIndex == UI3DManager.m_Instance.m_TDCarManager.cars.Count - 1) {
            UI3DManager.m_Instance.m_TDCarManager.m_currentIndex = 0;
        } else {
            UI3DManager.m_Instance.m_TDCarManager.m_currentIndex++;
        }
        // 3. move from right
        outCarMoveCurrent(true, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);
        isCanChange = true;
        //展示对应存档的颜色
        int index = UI3DManager.m_Instance.m_TDCarManager.m_currentIndex;
        // Same saved-colour restore as the left switch, for the newly shown index.
        int colorType = CarInof.GetCarColorType(index);
        string[] rgb = CarInof.CarColorInfo[index].Split('|')[colorType].Split(',');
        UIManager.m_Instance.m_CarColorView.CarMaterials[index].color = new Color(float.Parse(rgb[0]) / 255f, float.Parse(rgb[1]) / 255f, float.Parse(rgb[2]) / 255f, 1);
    }


    /// <summary>
    /// 当前车辆移出
    /// </summary>
    /// <param name="isRight"></param>
    /// <param name="currentGameObject"></param>
    private void currentCarMoveOut(bool isRight, GameObject currentGameObject) {
        // isRight is not used; the car is simply deactivated.
        currentGameObject.SetActive(false);

    }

    /// <summary>
    /// 前往即将移动的车辆
    /// </summary>
    /// <param name="isRight"></param>
    /// <param name="outGameObject"></param>
    private void outCarMoveCurrent(bool isRight, GameObject outGameObject) {
        // Activates the incoming car and, if it has a UICarManager, refreshes description, price
        // and buttons from its id. This is how m_LabelCurrentCarPrice stays in step with the shown
        // car. The Car found must exist in UIDataManager.Instance.Cars, because its m_id is read
        // without a null check.
        outGameObject.SetActive(true);
        //更新车辆购买显示
        UICarManager currentCar = outGameObject.GetComponent<UICarManager>();
        if (null != currentCar) {
            Car itemCar = UIDataManager.Instance.Cars.Find(temp => temp.m_id == currentCar.id);
            SetCarInfomation(itemCar.m_id);
            SetCarPrice(itemCar.m_id);
            SetLockedState();
        }


    }


    //切换到当前车辆
    public void SwitchCurrentCar() {
        if (!isCanChange) {//如果正在切换则终止本次切换
            return;
        }
        // Returns early when the hero's selected car is already the one displayed, so nothing is
        // hidden or refreshed.
        if (Hero.Instance.m_currentID == UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id) {
            return; //不往下切换
        }
        isCanChange = false;

        //移出当前车辆
        currentCarMoveOut(true, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);

        // The selected car's list position is found by matching UICarManager.id to
        // Hero.Instance.m_currentID. The index and the display change only when a match exists.
        UICarManager result = UI3DManager.m_Instance.m_TDCarManager.cars.Find(temp => temp.id == Hero.Instance.m_currentID);
        int index = UI3DManager.m_Instance.m_TDCarManager.cars.IndexOf(result);
        if (index != -1) {//如果在车库集合中存在则发生位置交换
            UI3DManager.m_Instance.m_TDCarManager.m_currentIndex = index;
            //移入即将进入的车辆
            outCarMoveCurrent(true, UI3DManager.m_Instance.m_TDCarManager.cars[UI3DManager.m_Instance.m_TDCarManager.m_currentIndex].gameObject);

        }


        isCanChange = true;
    }

    /// <summary>
    /// 设置车辆购详情
    /// </summary>
    /// <param name="id"></param>
    public void SetCarInfomation(int id) {
        // Field 7 of the car's record is the description text.
        string[] CarInfo = CarInof.CarAttribute[id - 1].Split('|');
        m_LabelCarInfomation.text = CarInfo[7];

    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open() {
        // SetLockedState runs after activation. It also calls UpdateAttribute, so every label is
        // filled for whatever car m_TDCarManager currently shows.
        UIGoldMall.IsOpen = true;
        bj.SetActive(true);
        this.gameObject.SetActive(true);
        UIManager.m_Instance.bgColliderObj.SetActive(true);
        SetLockedState();
        UIManager.m_Instance.m_UITop.IsHidden(false);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnBackBtn(BackBtn.gameObject);

        }
    }

    /// <summary>
    /// 性能界面
    /// </summary>
    public void UpdateAttribute() {

        // Fills the stat labels for the displayed car as "current/max". The current value is
        // picked by the upgrade grades from CarInof.GetCarGrade, and the max is the last entry of
        // each level list.
        int carId = UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id;//当前id

        string[] CarInfo = CarInof.CarAttribute[carId - 1].Split('|');

        Tag1.text = CarInfo[9];
        Tag2.text = CarInfo[12];
        CarLVUI.spriteName = CarInfo[0];

        string[] grades = CarInof.GetCarGrade(carId).Split(',');
        string[] Levels1 = CarInfo[1].Split(',');
        string[] Levels2 = CarInfo[2].Split(',');
        string[] Levels3 = CarInfo[3].Split(',');

        // Speed is shown as (value + 13) × 3.6, truncated. Example: grades "2,1,0" with field 1
        // "10,12,15,20" give current (15+13)×3.6 = 100.8 → 100 and max (20+13)×3.6 = 118.8 → 118.
        int speed = (int)((float.Parse(Levels1[int.Parse(grades[0])]) + 13f) * 3.6f);
        int maxSpeed = (int)((float.Parse(Levels1[Levels1.Length - 1]) + 13f) * 3.6f);
        Attribute1.text = string.Empty + speed + "/";
        Attribute1_1.text = string.Empty + maxSpeed;

        Attribute2.text = string.Empty + Levels2[int.Parse(grades[1])] + "/";
        Attribute2_1.text = string.Empty + Levels2[Levels2.Length - 1];

        Attribute3.text = string.Empty + Levels3[int.Parse(grades[2])] + "%/";
        Attribute3_1.text = string.Empty + Levels3[Levels3.Length - 1] + "%";

        //需要等级
        if (CarInfo[10] == "-1") {
            LVxianzhi.text = "通过召唤获得";
        } else if (CarInfo[10] == "-2") {
            LVxianzhi.text = "购买豪华大礼包获得";
        } else if (CarInfo[10] == "0") {
            LVxianzhi.text = string.Empty;
        } else {
            LVxianzhi.text = "需要" + CarInfo[10] + "级以上可购买";
        }

        //车辆价格
        string[] CarInfo1 = CarInfo[8].Split(',');
        string str = string.Empty;
        // Maps the currency type in field 8 to a unit label. Unknown types leave the unit empty.
        if (CarInfo1[0] == "1") {
            str = "金币";
        } else if (CarInfo1[0] == "2") {
            str = "钻石";
        } else if (CarInfo1[0] == "3") {
            str = "人民币";
        } else {
            str = string.Empty;
        }
        // A factor of exactly "1" in field 11 means no discount: only the base price is shown, or
        // nothing if the currency is unknown. Any other factor shows both the discounted price
        // (truncated, as in SetCarPrice) and the base price, and turns on the DZObj markers.
        if (CarInfo[11] == "1") {
            CarDZ.text = string.Empty;
            DZObj.SetActive(false);
            DZObj1.SetActive(false);

            if (str == string.Empty) {
                CarJG.text = string.Empty;
            } else {
                CarJG.text = "售价:" + CarInfo1[1] + str;
            }
        } else {
            int price = (int)(float.Parse(CarInfo1[1]) * float.Parse(CarInfo[11]));
            CarDZ.text = "抢先体验价:" + price + str;
            CarJG.text = "售价:" + CarInfo1[1] + str;
            DZObj.SetActive(true);
            DZObj1.SetActive(true);

        }
    }

    /// <summary>
    /// 检测使用＋购买按钮
    /// </summary>
    public void SetLockedState() {
        // currentIndex holds the car id, not a list position; it is used as the dictionary key
        // and, minus one, as the CarAttribute index.
        int currentIndex = UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id;//当前id
        Debug.Log(currentIndex);
        Debug.Log(Hero.Instance.HeroCarAttDic.Count);

        // UpdateAttribute must run first, because the owned branch below blanks the price and
        // level labels it wrote.
        UpdateAttribute();

        // Owned car: the buy controls are hidden. The use button appears only when this car is not
        // the selected one; otherwise the m_LockUse marker is shown instead.
        if (Hero.Instance.HeroCarAttDic.ContainsKey(currentIndex)) {
            NGUITools.SetActive(m_LockBuy, false);//购买图片
            NGUITools.SetActive(m_LockUse, Hero.Instance.m_currentID == currentIndex);
            m_BtnBuy.SetActive(false);
            NoBuy.SetActive(false);
            m_BtnUse.SetActive(true);
            if (Hero.Instance.m_currentID == currentIndex) {
                m_BtnUse.gameObject.SetActive(false);
                m_LockUse.SetActive(true);
            } else {
                m_BtnUse.gameObject.SetActive(true);
                m_LockUse.SetActive(false);
            }
            LVxianzhi.text = string.Empty;
            CarDZ.text = string.Empty;
            CarJG.text = string.Empty;
            DZObj.SetActive(false);
            DZObj1.SetActive(false);
        } else {
            string[] CarInfo = CarInof.CarAttribute[currentIndex - 1].Split('|');
            // Unowned car: buy is offered when the player level reaches field 10. Otherwise NoBuy
            // is shown. Negative requirements such as -1 pass the check for any level of 0 or
            // higher.
            if (LVInfo.GetPlayerLv() >= int.Parse(CarInfo[10])) {
                m_BtnBuy.SetActive(true);
                NoBuy.SetActive(false);
                //召唤车辆
                if (currentIndex == 11 || currentIndex == 12) {
                    m_BtnBuy.SetActive(false);
                }
            } else {
                m_BtnBuy.SetActive(false);
                NoBuy.SetActive(true);
            }
            m_BtnUse.SetActive(false);
            NGUITools.SetActive(m_LockBuy, true);//购买图片
            NGUITools.SetActive(m_LockUse, false);
        }
    }
}
