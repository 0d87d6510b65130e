/*
 * Plays a pop animation on a prop icon once IsScale is set. The icon grows to four times its size,
 * holds for 0.8 seconds, shrinks back to 1, then resets its flags and hides itself. It freezes
 * while the game is paused.
 */
using UnityEngine;

public class PropUI : MonoBehaviour {

	public int Type = 0;
	public bool IsScale = false;
	private float ScaleTime = 0;
	void Start () 
	{
	}
	void Update () 
	{
		if(CarPlayer.GameStop){
			return;
		}
		if(false == IsScale){
			return;
		}
		if(Type == 1){
			if(transform.localScale.x < 4.0f){
				// At 20 units per second, growing from 1 to 4 takes about 0.15 seconds. The scale
				// is clamped to exactly 4 on the next frame.
				transform.localScale += Time.deltaTime * Vector3.one * 20;
			}else{
				transform.localScale = new Vector3(4,4,4);
				ScaleTime += Time.deltaTime;
				if(ScaleTime >= 0.8f){
					ScaleTime = 0;
					// Type is the phase: 1 grows, 2 shrinks, and 0 is idle. The caller must set
					// Type to 1 together with IsScale.
					Type = 2;
				}
			}
		}else if(Type == 2){
			if(transform.localScale.x > 1.0f){
				transform.localScale -= Time.deltaTime * Vector3.one * 20;
			}else{
				transform.localScale = new Vector3(1,1,1);
				ScaleTime = 0;
				Type = 0;
				IsScale = false;
				gameObject.SetActive(false);
			}
		}
	}
}
