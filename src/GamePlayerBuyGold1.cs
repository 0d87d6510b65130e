/*
 * Opens a gold purchase panel through UIBuyGold and pauses play by setting CarPlayer.GameStop.
 */
using UnityEngine;

public class GamePlayerBuyGold1 : MonoBehaviour
{
	public UIBuyGold m_UIBuyGold;

	public UIButton BackBtn;

	private void Start()
	{
		UIEventListener.Get(this.BackBtn.gameObject).onClick = this.OnBackBtn;
	}

	public void Open()
	{
		base.gameObject.SetActive(true);
		CarPlayer.GameStop = true;
		this.m_UIBuyGold.Open();
	}

	private void OnBackBtn(GameObject go)
	{
		base.gameObject.SetActive(false);
		// Play resumes on back only when PropIsOpen is set, and the flag is then cleared. IsDown
		// is reset in every case.
		if (GamePlayerUIManager.PropIsOpen)
		{
			CarPlayer.GameStop = false;
			GamePlayerUIManager.PropIsOpen = false;
		}
		CarPlayer.IsDown = false;
	}
}
