/*
 * Shows the average of timeScale / deltaTime over each updateInterval with two decimals, then
 * resets the sums; for example, 30 frames of 1/60 s at scale 1 show 60.00.
 */
using UnityEngine;

public class Fsp : MonoBehaviour
{
	public UILabel fps;

	public float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	private void Start()
	{
		this.timeleft = this.updateInterval;
	}

	private void Update()
	{
		this.timeleft -= Time.deltaTime;
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if (this.timeleft <= 0f)
		{
			this.fps.text = (this.accum / this.frames).ToString("f2");
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
		}
	}
}
