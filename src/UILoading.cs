/*
 * Drives a loading screen that fills a simulated progress percentage and then loads the scene
 * named by Name. Open shows a random tip with a matching icon and starts progress in Update. Each
 * frame, progress grows by Time.deltaTime times a speed that is re-drawn from 25 to 35 about once
 * a second.
 */
using UnityEngine;

public class UILoading : MonoBehaviour {

    public UILabel Loading_lb;
    public UISprite Icon;

    public UILabel Loading;
    public float LoadLength;
    public bool IsOpen;
    public float Num;//加载速度
    public float time = 0;
    public string Name;

    string[] LoadingText = {"金币可以用来升级车辆的基本性能。",
                            "超车Combo槽蓄满后就能触发金币模式！",
                            "拥有一辆高性能车是跑出好成绩的前提。",
                            "根据情况合理利用道具也是必要的哦！",
                            "别忘了增加车辆的装备，伙计。"};

    /// <summary>
    /// Indexed with the same random number as LoadingText, so both arrays must keep equal length.
    /// </summary>
    string[] IconName = {"baoluo",
                        "nan2",
                        "nvcheshou",
                        "nv2",
                        "yinghan"};



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (IsOpen)
        {
            time += Time.deltaTime;
            if (time >= 1f)
            {
                Num = Random.Range(25f,35f);
                time = 0;
            }
            if (LoadLength < 100f)
            {
                // At a speed of 30 per second, filling from 0 to 100 takes about 3.3 seconds.
                LoadLength += Time.deltaTime * Num;
                if (LoadLength >= 100)
                {
                    LoadLength = 100;
                }
                Loading.text = "Loading..." + (int)LoadLength + "%";
            }
            else
            {
                LoadLength = 100;
                Application.LoadLevel(Name);
            }

        }
	}

    public void Open()
    {
        gameObject.SetActive(true);
        Num = Random.Range(25f, 35f);
        IsOpen = true;
        int tip = Random.Range(0, LoadingText.Length);
        Icon.spriteName = IconName[tip];
        Loading_lb.text = LoadingText[tip];
    }
}
