/*
 * Animates the experience bar after a stage. Start waits 0.5 s and plays nums passes ending at
 * flow, both of which the result screen sets beforehand. Every 0.1 s the slider grows by 0.07.
 * Each pass except the last fills to 1, plays the Light particles and resets to 0. The last pass
 * fills to at least overflow, and then the slider is set exactly to overflow. For example, nums 2
 * and flow 0.06 gives one full pass with the flash, then a stop at 0.06.
 */
using UnityEngine;

public class TweenProgressSprite : MonoBehaviour
{
    public int playNums;
    public float overflow;
    public UISlider mUIslider;
    public UILabel label;
    public int nums;
    public float flow;
    public ParticleSystem Light;


    // Use this for initialization
    void Start()
    {
        // Invoke by name, so the delay gives the result screen time to write nums and flow first.
        Invoke("StartPlay", 0.5f);

    }

    public void StartPlay()
    {
        Play(nums, flow);
    }
    public void Play(int nums, float overflow)
    {
        playNums = nums;
        this.overflow = overflow;
        InvokeRepeating("OnSecondFunction", 0, 0.1f);
    }
    public void OverPlay()
    {
        mUIslider.value = overflow;
    }
    /// <summary>
    /// Once playNums reaches 0, the repeat is cancelled and the value is snapped, which removes the
    /// 0.07-step overshoot.
    /// </summary>
    void OnSecondFunction()
    {
        if (playNums > 0)
        {
            if (playNums == 1)
            {
                if (mUIslider.value < overflow)
                {
                    mUIslider.value = mUIslider.value + 0.07f;
                }
                else
                {
                    playNums -= 1;
                }
            }
            else
            {
                if (mUIslider.value < 1)
                {
                    mUIslider.value = mUIslider.value + 0.07f;
                }
                else
                {
                    Light.Play();
                    playNums -= 1;
                    mUIslider.value = 0;
                }
            }

        }
        else
        {
            CancelInvoke("OnSecondFunction");
            OverPlay();
        }
    }
}
