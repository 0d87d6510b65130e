using UnityEngine;

public class UIRankView : MonoBehaviour {
	
	public UILabel Name;
	
	public UILabel RankNumber;
	
	public UISprite RankNumber_sp;
	
	public UILabel Fraction;
	
	public UISprite RankViewBJ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
