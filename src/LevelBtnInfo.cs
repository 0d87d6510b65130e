using UnityEngine;

public class LevelBtnInfo : MonoBehaviour {

	public string Target;//技能目标
	public GameObject[] StarsUI;//星星UI
	public int BigBtnID;//大关ID
	public int SmallBtnID;//小关ID
	public int RewardNumber;//奖励标识prop/car
	public string[] RewardIconName;//奖励Icon
	public string[] RewardValue;//奖励值
	public float MapLength;//关卡长 
	public UILabel LV; //需要等级
	public string GuankaName;//关卡名称
	public int RepeatRewardNum;//重复游戏奖励
	public int RewardStarNum3;//3星奖励

    public bool IsGo;

	void Awake () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
