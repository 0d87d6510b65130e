/*
 * Calls CarController's ComboTrigger when a layer 8 collider enters, the player is not invincible
 * and PlayerDirection is 1 or 2.
 */
using UnityEngine;

public class ComboCollider : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (CarPlayer.IsInvincible)
		{
			return;
		}
		if (other.gameObject.layer == 8)
		{
			if (CarPlayer.PlayerDirection == 1 || CarPlayer.PlayerDirection == 2)
			{
				CarController.GetInstance().ComboTrigger();
			}
		}
	}
}
