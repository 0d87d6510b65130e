/*
 * Bottom menu bar whose package, prop and buy-car buttons each open the matching panel through the
 * UIManager singleton. Start registers the click handlers, so the three button fields must be
 * assigned.
 */
using UnityEngine;

public class UIBomManager : MonoBehaviour
{
    public GameObject m_ObjShop;
    public  GameObject m_ObjShopEffect;
    public  GameObject m_ObjSystem;
    public  GameObject m_ObjSystemEffect;
    public  GameObject m_ObjPlay;
    public  GameObject m_ObjPlayEffect;
    public static int m_Type;
    public UIButton m_PackageBtn;
    public UIButton m_PropBtn;
    public UIButton m_BuyCarBtn;
    void Start()
    {
        UIEventListener.Get(m_PackageBtn.gameObject).onClick = OnPackageBtn;
        UIEventListener.Get(m_PropBtn.gameObject).onClick = OnPropBtn;
        UIEventListener.Get(m_BuyCarBtn.gameObject).onClick = OnBuyCarBtn;
    }
    public void OnBuyCarBtn(GameObject go)
    {
        UIManager.m_Instance.m_UICarService.Open();
    }


    public void OnPropBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIProp.Open();
    }
    public void OnPackageBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIPackage.Open();
    }
}
