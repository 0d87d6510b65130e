/*
 * Tracks which car in the cars list is selected and shows it, starting from the saved current car
 * id and its saved paint color. Car ids are 1-based: id N uses slot N-1 in CarInof's color data
 * and in the color view's materials, while cars is searched by each entry's own id. The selected
 * index is kept in m_currentIndex, and CurrentCar reads it back with range fallbacks.
 * TriggerCarLightEffect sends a front or back light request to whichever car is current.
 */
using UnityEngine;
using System.Collections.Generic;
public class TDCarManager : MonoBehaviour
{
    public List<UICarManager> cars;
    /// <summary>
    /// Returns null only when the list is empty. A negative index is reset to 0 and stored, and an
    /// index past the end falls back to cars[0] without being stored, so a non-empty list always
    /// yields a car.
    /// </summary>
    public UICarManager CurrentCar
    {
        get
        {
            if (cars.Count == 0)
            {
                return null;
            }
            if(m_currentIndex < cars.Count)
            {
                if(m_currentIndex < 0)
                {
                    m_currentIndex = 0;
                }
                return cars[m_currentIndex];
            }
            return cars[0];
        }
        set
        {
            // A car not in the list gives IndexOf -1, which the getter then turns into the first
            // car.
            m_currentIndex = cars.IndexOf(value);
        }
    }
    UICarManager m_CurrentCar;
    [HideInInspector]
    public int m_currentIndex;//当前选中的车角标
    void Start()
    {
        LoadCurrentCar(Hero.Instance.m_currentID);
        int SkinID = CarInof.GetCarColorType(Hero.Instance.m_currentID - 1);
        if (SkinID > 0)
        {
            // The car's color entry holds options separated by '|', and each option is "R,G,B" on
            // a 0-255 scale, divided by 255 below for Unity's 0-1 Color. Skin 0 is left alone, so
            // the material keeps its current color.
            string[] strCarColorMsg = CarInof.CarColorInfo[Hero.Instance.m_currentID - 1].Split('|')[SkinID].Split(',');
            UIManager.m_Instance.m_CarColorView.CarMaterials[Hero.Instance.m_currentID - 1].color = new Color(float.Parse(strCarColorMsg[0]) / 255.0f, float.Parse(strCarColorMsg[1]) / 255.0f, float.Parse(strCarColorMsg[2]) / 255.0f, 1);
        }

    }

    public enum CarLightPos
    {
        /// <summary>
        /// 初始为空
        /// </summary>
        E_NONE = 0,
        E_FRONT = 1,
        E_BACK = 2
    }
    public void TriggerCarLightEffect(CarLightPos pos)
    {
        if (null == CurrentCar)
        {
            return;
        }
        switch (pos)
        {
            case CarLightPos.E_FRONT:
                CurrentCar.TriggerFrontLight();
                break;
            case CarLightPos.E_BACK:
                CurrentCar.TriggerBackLight();
                break;
        }
    }

    /// <summary>
    /// 加载当前车型
    /// </summary>
    public void LoadCurrentCar(int carId)
    {
        // Ids of 0 or less do nothing, since ids are 1-based and carId - 1 indexes the color data.
        if(carId>0)
        {
            UICarManager uiCar = cars.Find(temp => temp.id == carId);
            m_currentIndex = cars.IndexOf(uiCar);
            NGUITools.SetActive(uiCar.gameObject, true);
            {
                Car car = UIDataManager.Instance.Cars.Find(temp => temp.m_id == carId);
                UIManager.m_Instance.m_UICarService.SetCarInfomation(car.m_id);
                UIManager.m_Instance.m_UICarService.SetCarPrice(car.m_id);
                Debug.Log(car.m_hSpeedUp);
            }
            // The color view takes the 0-based index, so car id 3 initialises slot 2.
            UIManager.m_Instance.m_CarColorView.InitColor(carId - 1);
        }
    }
}
