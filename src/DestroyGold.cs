/*
 * Destroys its object once the object tagged Player is more than z units (100 by default) past it
 * along the track.
 */
using System;
using UnityEngine;

public class DestroyGold : MonoBehaviour
{
	private GameObject PlayerCar;

	public float z = 100f;

	private void Start()
	{
		this.PlayerCar = GameObject.FindGameObjectWithTag("Player");
	}

	private void Update()
	{
		if (this.PlayerCar.transform.position.z > base.transform.position.z + this.z)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
