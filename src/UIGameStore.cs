/*
 * Switches a store panel between three tabs (car service, summon and prop), each with a button
 * whose "select" child marks the chosen tab. Start wires the three buttons to their click
 * handlers. Each handler does nothing if its own panel is already active; otherwise it shows that
 * panel, hides the other two and moves the select marker. Open shows the store on the car service
 * tab, and Back hides it again.
 */
using UnityEngine;

public class UIGameStore : MonoBehaviour {
	
	public UIButton CarBtn;
	public UIButton SummonBtn;
	public UIButton PropBtn;

	public UICarService m_UICarService;
	public UISummon m_UISummon;
	public UIProp m_UIProp;
	
	
	// Use this for initialization
	void Start () {
	
		// Assigning onClick replaces any handler set earlier on these buttons instead of adding to
		// it.
		UIEventListener.Get (CarBtn.gameObject).onClick = OnCarBtn;
		UIEventListener.Get (SummonBtn.gameObject).onClick = OnSummonBtn;
		UIEventListener.Get (PropBtn.gameObject).onClick = OnPropBtn;
	}

	void OnPropBtn(GameObject go)
	{
		if (!m_UIProp.gameObject.activeSelf) {
						// The prop panel is shown through its own Open method, while the car
						// service panel is shown here only by SetActive.
						m_UIProp.Open ();
						m_UICarService.gameObject.SetActive (false);
						m_UISummon.gameObject.SetActive (false);
						CarBtn.transform.Find ("select").gameObject.SetActive (false);
						SummonBtn.transform.Find ("select").gameObject.SetActive (false);
						PropBtn.transform.Find("select").gameObject.SetActive(true);
				}
	}

	void OnCarBtn(GameObject go)
	{
		if (!m_UICarService.gameObject.activeSelf) {
			m_UIProp.gameObject.SetActive (false);	
			PropBtn.transform.Find ("select").gameObject.SetActive (false);
			m_UICarService.gameObject.SetActive (true);
			m_UISummon.gameObject.SetActive (false);
			CarBtn.transform.Find ("select").gameObject.SetActive (true);
			SummonBtn.transform.Find ("select").gameObject.SetActive (false);
		}
	}

	public void Open()
	{
		gameObject.SetActive (true);
		m_UICarService.gameObject.SetActive (true);
		// Hiding the confirm tips on every Open lets a reopened store start without tips left
		// visible from an earlier visit.
		m_UICarService.m_ConfirmTips.SetActive (false);
		m_UIProp.gameObject.SetActive (false);
		m_UISummon.gameObject.SetActive (false);
		CarBtn.transform.Find ("select").gameObject.SetActive (true);
		SummonBtn.transform.Find ("select").gameObject.SetActive (false);
		PropBtn.transform.Find("select").gameObject.SetActive(false);
	}
	
	public void Back()
	{
		// Back hides the car service and summon panels and clears their markers; the prop panel
		// and its marker keep whatever state they had.
		gameObject.SetActive (false);
		m_UICarService.gameObject.SetActive (false);
		m_UISummon.gameObject.SetActive (false);
		CarBtn.transform.Find ("select").gameObject.SetActive (false);
		SummonBtn.transform.Find ("select").gameObject.SetActive (false);
	}

	void OnSummonBtn(GameObject go)
	{
		if (!m_UISummon.gameObject.activeSelf) {
			m_UISummon.Open();
			m_UICarService.gameObject.SetActive (false);
			m_UIProp.gameObject.SetActive (false);
			PropBtn.transform.Find("select").gameObject.SetActive(false);	
			CarBtn.transform.Find ("select").gameObject.SetActive (false);
			SummonBtn.transform.Find ("select").gameObject.SetActive (true);		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
