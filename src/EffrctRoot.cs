/*
 * Shows or hides the effect root. On Open, the anger-button effect follows whether Anger_btn is
 * active itself, and Close hides both.
 */
using UnityEngine;

public class EffrctRoot : MonoBehaviour
{
	public GameObject AngerButtonEff;

	public void Open()
	{
		base.gameObject.SetActive(true);
		if (GamePlayerUIManager.GetInstance().Anger_btn.gameObject.activeSelf)
		{
			this.AngerButtonEff.SetActive(true);
		}
		else
		{
			this.AngerButtonEff.SetActive(false);
		}
	}

	public void Close()
	{
		base.gameObject.SetActive(false);
		this.AngerButtonEff.SetActive(false);
	}
}
