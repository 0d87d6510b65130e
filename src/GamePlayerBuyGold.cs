/*
 * Opens a gem purchase panel over gameplay and pauses play through CarPlayer.GameStop.
 */
using UnityEngine;

public class GamePlayerBuyGold : MonoBehaviour
{
	public UIBuyGem m_UIBuyGem;

	public UIButton BackBtn;

	private void Start()
	{
		UIEventListener.Get(this.BackBtn.gameObject).onClick = this.OnBackBtn;
	}

	public void Open()
	{
		base.gameObject.SetActive(true);
		CarPlayer.GameStop = true;
		this.m_UIBuyGem.Open();
	}

	private void OnBackBtn(GameObject go)
	{
		base.gameObject.SetActive(false);
		// Back resumes play only when PropIsOpen was set, and clears that flag. CarPlayer.IsDown
		// is cleared in every case.
		if (GamePlayerUIManager.PropIsOpen)
		{
			CarPlayer.GameStop = false;
			GamePlayerUIManager.PropIsOpen = false;
		}
		CarPlayer.IsDown = false;
	}
}
