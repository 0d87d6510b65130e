/*
 * A panel that closes with its back button: Open shows it and sets UIGoldMall.IsOpen, and closing
 * clears that flag again.
 */
using UnityEngine;

public class NONetwork : MonoBehaviour {
	public UIButton BackBtn;
	public static bool IsOpen = false;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get (BackBtn.gameObject).onClick=OnBackBtn;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void OnBackBtn(GameObject go)
	{
		// The top bar's IsHidden(true) call happens only while this class's static IsOpen is
		// false.
		if(IsOpen==false)
			UIManager.m_Instance.m_UITop.IsHidden(true);
		gameObject.SetActive (false);
		UIGoldMall.IsOpen = false;
	}

	public void Open()
	{
		UIGoldMall.IsOpen = true;
		UIManager.m_Instance.m_UITop.IsHidden(false);
		gameObject.SetActive(true);
	}
}
