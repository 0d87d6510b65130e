/*
 * Swings the object's z rotation back and forth between about 160 and 200 degrees at 10 degrees
 * per second, flipping dir at each limit, and freezes while CarPlayer.GameStop is set.
 */
using UnityEngine;

public class CarRotation : MonoBehaviour
{
	private int dir;

	private void Start()
	{
	}

	private void Update()
	{
		if (CarPlayer.GameStop)
		{
			return;
		}
		if (this.dir == 0)
		{
			if (base.transform.eulerAngles.z <= 200f)
			{
				base.transform.eulerAngles += new Vector3(0f, 0f, Time.deltaTime * 10f);
			}
			else
			{
				this.dir = 1;
			}
		}
		else if (this.dir == 1)
		{
			if (base.transform.eulerAngles.z >= 160f)
			{
				base.transform.eulerAngles -= new Vector3(0f, 0f, Time.deltaTime * 10f);
			}
			else
			{
				this.dir = 0;
			}
		}
	}
}
