/*
 * Talks to a game server over HTTP GET with Unity's WWW, parses each JSON reply with LitJson, and
 * writes the results into UIManager views, Hero currency and PropInfo item counts. Each public
 * coroutine builds a query string from URL, the device id in uid and sign, then polls the request
 * every 0.3 seconds until it finishes or reports an error. Awake registers the static instance and
 * Start sets uid and URL, so requests should only start after Start has run. Reward strings use a
 * type code from 1 to 5 followed by an amount. Get_userinfo can chain into Create_nick and then
 * start itself again.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class HttpManager : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake, so it stays null until an instance has awoken. If several
	/// instances exist, the one that awoke last is kept.
	/// </summary>
	public static HttpManager  m_HttpManager;
	//请求接口UR
	public string URL= "http://localhost:8080/car/interface.do?";
	/// <summary>
	/// Replaced in Start by the device identifier and sent as the device parameter.
	/// </summary>
	public string uid = string.Empty;
	/// <summary>
	/// Sent unchanged as the sign parameter by every request except Get_rank_data.
	/// </summary>
	public string sign = "xxxx";

	/// <summary>
	/// Shared scratch field that every request method overwrites. The WWW object is created from it
	/// straight away, so a later call replacing it does not change a request that is already in
	/// flight.
	/// </summary>
	public string RootURL = string.Empty;

		
	public JsonData Get_userinfoJS ;

	/// <summary>
	/// Returns the instance registered in Awake. Other scripts reach the coroutines through this
	/// and must start them with StartCoroutine.
	/// </summary>
	public static HttpManager GetInstance()
	{
		return m_HttpManager;
	}
	/// <summary>
	/// Awake runs before any Start, so other scripts can call GetInstance from their own Start.
	/// </summary>
	void  Awake()
	{
		m_HttpManager = this;
	}
	// Use this for initialization
	void Start () {
		// The device identifier is the only player key these requests send, as device=.
		uid = SystemInfo.deviceUniqueIdentifier;
		// GetEnvironmentVariable returns null when the variable is unset, so ?? falls back to the
		// fixed address. This overwrites whatever was set in the inspector.
		URL = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://203.0.113.10:8080/car/interface.do?";
		// User info is loaded at startup only when GetNewProcess1 returns non-zero. Otherwise the
		// sign-in, VIP and ranking fields stay unset until Get_userinfo is started elsewhere.
		if(NewProcessInfo.GetNewProcess1()!=0){
		StartCoroutine(Get_userinfo());
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// 排行榜奖励
	/// 
	/// </summary>
	/// <returns></returns>
	public IEnumerator Get_rank_data(){
		// Requests the ranking reward table, which needs no device or sign parameter.
		RootURL = string.Empty;
		RootURL = URL+"cmd=get_rank_data";
		Debug.Log("URL == "+RootURL);
		JsonData JS = new JsonData();
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			// Keeps waiting while the request is unfinished and error-free. The 0.3 second step
			// means a reply is handled up to 0.3 seconds late.
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			// isDone can be false here only when an error ended the loop early, which leads to the
			// log branch. A finished request with an error ends the coroutine silently.
			if(www.isDone){
				if(www.error!=null)yield break;
				// Expects the reply to be a JSON array whose elements hold max, min and reward.
				JS = JsonMapper.ToObject(www.text);	
				Debug.Log("get_rank_data == "+JS.ToJson());
				// Element i fills m_RewardExplains[i], so that array needs at least as many
				// entries as the reply has elements.
				for (int i = 0; i < JS.Count; i++) {
					// int.Parse throws on a non-numeric value, which ends the coroutine with the
					// labels partly filled.
					int max_id =int.Parse( JS[i]["max"].ToString());
					int min_id = int.Parse(JS[i]["min"].ToString());
					string[] rewards = JS[i]["reward"].ToString().Split(new char[] {';'});
					string mc=string.Empty;

					// Equal bounds show a single place. For example, min 4 and max 10 give the
					// range form, while min 1 and max 1 give the single-place label.
					if(max_id == min_id){
						mc = "第"+max_id+"名奖励:";
					}else{
						mc = "第"+min_id+"-"+max_id+"名奖励:"; 
					}
					UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].gameObject.SetActive(true);
					UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].MC_lb.text = mc;



					// Only two icon slots exist. A reward such as "1:100;2:5;3:1" shows gold +100
					// and Diamonds +5, drops the third entry, and hides a slot when fewer entries
					// exist.
					for (int j = 0; j < 2; j++) {
						if(j+1 <= rewards.Length){
 
							UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].gameObject.SetActive(true);
						// The part before ':' picks the sprite. A code outside 1–5 leaves the
						// slot's previous sprite in place, but the amount is still written.
						if(rewards[j].Split(new char[] {':'})[0] =="1"){
								UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].GetComponent<UISprite>().spriteName = "gold";
							}else if(rewards[j].Split(new char[] {':'})[0] =="2"){
								UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].GetComponent<UISprite>().spriteName = "Diamonds";
							}else if(rewards[j].Split(new char[] {':'})[0] =="3"){
								UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].GetComponent<UISprite>().spriteName = "sheji";
							}else if(rewards[j].Split(new char[] {':'})[0] =="4"){
								UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].GetComponent<UISprite>().spriteName = "fangyu";
							}else if(rewards[j].Split(new char[] {':'})[0] =="5"){
								UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].GetComponent<UISprite>().spriteName = "jiasu";
							}
							// Each entry needs a ':' followed by an amount, because index 1 is
							// read unconditionally.
							UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].transform.Find("num").GetComponent<UILabel>().text = "+"+rewards[j].Split(new char[] {':'})[1];
					}else{
						UIManager.m_Instance.m_UIRewardExplainView.m_RewardExplains[i].Icons[j].gameObject.SetActive(false);
					}
					}





				}
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	/// <summary>
	/// 排行榜领取奖励
	/// 
	/// </summary>
	/// <returns></returns>
	public IEnumerator Get_rank_reward(){
		// Claims the ranking reward for this device. type is always sent as 1.
		RootURL = string.Empty;
		RootURL = URL+"cmd=get_rank_reward&device="+uid+"&sign="+sign+"&type="+1;
		Debug.Log("URL == "+RootURL);
		JsonData JS = new JsonData();
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JS = JsonMapper.ToObject(www.text);	
				Debug.Log("get_rank_reward == "+JS.ToJson());
				// ret is compared as a string. "0" means granted and "6" means already claimed,
				// and any other code changes nothing.
				string result = JS["ret"].ToString();

				if(result =="0"){
					Debug.Log("领取成功");

					// The claim button is hidden and rank_reward_state cleared before the rewards
					// are applied, so a parse failure further down still leaves the claim marked
					// as taken.
					UIManager.m_Instance.m_UIRanking.ReceiveBtn.gameObject.SetActive(false);
					UIManager.m_Instance.m_UIRanking.rank_reward_state = false;
					// Rewards arrive as "type:amount" pairs separated by ';'.
					string[] rewards = JS["reward"].ToString().Split(new char[] {';'});
					for (int i = 0; i < rewards.Length; i++) {

						// The amount is parsed before the type is checked, so even an unknown type
						// needs a numeric amount.
						int amount = int.Parse(rewards[i].Split(new char[]{':'})[1]);
						// Codes 1 and 2 go to Hero currency and codes 3, 4 and 5 add to PropInfo
						// slots "0", "1" and "2". For example, "1:500;3:2" gives AddGold(500) and
						// raises slot "0" by 2.
						if(rewards[i].Split(new char[]{':'})[0] == "1"){
							Hero.Instance.AddGold(amount);
					}else if(rewards[i].Split(new char[]{':'})[0] == "2"){
							Hero.Instance.AddTcystal(amount);
					}else if(rewards[i].Split(new char[]{':'})[0] == "3"){
						PropInfo.SetPropNum("0",PropInfo.GetPropNum("0")+amount);
					}else if(rewards[i].Split(new char[]{':'})[0] == "4"){
						PropInfo.SetPropNum("1",PropInfo.GetPropNum("1")+amount);
					}else if(rewards[i].Split(new char[]{':'})[0] == "5"){
						PropInfo.SetPropNum("2",PropInfo.GetPropNum("2")+amount);
					}

				}
					}else if(result == "6"){
					Debug.Log("已经领取");
				}
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	/// <summary>
	/// 签到。
	/// </summary>
	/// <returns></returns>
	public IEnumerator Check_in(string Type){
		// Sends a daily sign-in with the caller's checkType. Only ret "0" changes any state.
		RootURL = string.Empty;
		RootURL = URL+"cmd=check_in&device="+uid+"&sign="+sign+"&checkType="+Type;
		Debug.Log("URL == "+RootURL);
		JsonData JS = new JsonData();
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JS = JsonMapper.ToObject(www.text);	
				Debug.Log("Check_in == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					// The server's sign-in record replaces the local Signinfo before the view is
					// reopened.
					string Information = JS["sign"].ToString();
					UIManager.m_Instance.m_UIDailySignin.Signinfo = Information;

					// The day5 and day7 flags are refreshed only when UIReceivingDaily.ID is 5 or
					// 7, and only for keys present in the reply. Any value other than "0" counts
					// as true.
					if(UIReceivingDaily.ID ==5 || UIReceivingDaily.ID==7){
					if(JS.ContainsKey("day5")){
						Information = JS["day5"].ToString();
						if(Information=="0"){
							UIManager.m_Instance.m_UIDailySignin.Day5 = false;
						}else{
							UIManager.m_Instance.m_UIDailySignin.Day5 = true;
						}
					}
					if(JS.ContainsKey("day7")){
						Information = JS["day7"].ToString();
						if(Information=="0"){
							UIManager.m_Instance.m_UIDailySignin.Day7 = false;
						}else{
							UIManager.m_Instance.m_UIDailySignin.Day7 = true;
						}
					}
				}
					// The local vip flag, set by Get_userinfo or BuyVIP, decides whether vipreward
					// or reward is granted.
					if( UIManager.m_Instance.m_UITop.vip == 1){
					// Sign-in rewards use "type,amount" with a comma, unlike the ';' and ':'
					// format of ranking rewards. For example, "2,30" calls AddTcystal(30). Only
					// the first pair is read.
					string[] JL = JS["vipreward"].ToString().Split(new char[] {','});


						if(JL[0] == "1"){
						Hero.Instance.AddGold(int.Parse(JL[1]));
					}else if(JL[0] == "2"){
						Hero.Instance.AddTcystal(int.Parse(JL[1]));
					}else if(JL[0] == "3"){
						PropInfo.SetPropNum("0",PropInfo.GetPropNum("0")+int.Parse(JL[1]));
					}else if(JL[0] == "4"){
						PropInfo.SetPropNum("1",PropInfo.GetPropNum("1")+int.Parse(JL[1]));
					}else if(JL[0] == "5"){
						PropInfo.SetPropNum("2",PropInfo.GetPropNum("2")+int.Parse(JL[1]));
					}
					}else{
						string[] JL = JS["reward"].ToString().Split(new char[] {','});
						if(JL[0] == "1"){
							Hero.Instance.AddGold(int.Parse(JL[1]));
						}else if(JL[0] == "2"){
							Hero.Instance.AddTcystal(int.Parse(JL[1]));
						}else if(JL[0] == "3"){
							PropInfo.SetPropNum("0",PropInfo.GetPropNum("0")+int.Parse(JL[1]));
						}else if(JL[0] == "4"){
							PropInfo.SetPropNum("1",PropInfo.GetPropNum("1")+int.Parse(JL[1]));
						}else if(JL[0] == "5"){
							PropInfo.SetPropNum("2",PropInfo.GetPropNum("2")+int.Parse(JL[1]));
						}
					}
					// The sign-in view is reopened only after a success, so it redraws with the
					// new Signinfo and balances.
					UIManager.m_Instance.m_UIDailySignin.Open();
				}			
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	/// <summary>
	/// Sends a sign-in for a given day. The day argument is zero-based, so day 2 sends time=3 and
	/// day=3.
	/// </summary>
	public IEnumerator Check_add(int day, string vip){
		RootURL = string.Empty;
		// The vip argument goes to the server as given. Which reward is applied locally still
		// depends on m_UITop.vip, not on this argument.
		RootURL = URL+"cmd=check_add&device="+uid+"&sign="+sign+"&time="+(day+1)+"&day="+(day+1)+"&VIP="+vip;
		Debug.Log("URL == "+RootURL);
		JsonData JS = new JsonData();
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JS = JsonMapper.ToObject(www.text);	
				Debug.Log("Check_add == "+JS.ToJson());
				string result = JS["ret"].ToString();
				// Same reward handling as Check_in, but the day5 and day7 flags are not touched.
				if(result=="0"){

					string Information = JS["sign"].ToString();
					UIManager.m_Instance.m_UIDailySignin.Signinfo = Information;
					if( UIManager.m_Instance.m_UITop.vip == 1){
						string[] JL = JS["vipreward"].ToString().Split(new char[] {','});
						if(JL[0] == "1"){
							Hero.Instance.AddGold(int.Parse(JL[1]));
						}else if(JL[0] == "2"){
							Hero.Instance.AddTcystal(int.Parse(JL[1]));
						}else if(JL[0] == "3"){
							PropInfo.SetPropNum("0",PropInfo.GetPropNum("0")+int.Parse(JL[1]));
						}else if(JL[0] == "4"){
							PropInfo.SetPropNum("1",PropInfo.GetPropNum("1")+int.Parse(JL[1]));
						}else if(JL[0] == "5"){
							PropInfo.SetPropNum("2",PropInfo.GetPropNum("2")+int.Parse(JL[1]));
						}
					}else{
						string[] JL = JS["reward"].ToString().Split(new char[] {','});
						if(JL[0] == "1"){
							Hero.Instance.AddGold(int.Parse(JL[1]));
						}else if(JL[0] == "2"){
							Hero.Instance.AddTcystal(int.Parse(JL[1]));
						}else if(JL[0] == "3"){
							PropInfo.SetPropNum("0",PropInfo.GetPropNum("0")+int.Parse(JL[1]));
						}else if(JL[0] == "4"){
							PropInfo.SetPropNum("1",PropInfo.GetPropNum("1")+int.Parse(JL[1]));
						}else if(JL[0] == "5"){
							PropInfo.SetPropNum("2",PropInfo.GetPropNum("2")+int.Parse(JL[1]));
						}
					}

					
					UIManager.m_Instance.m_UIDailySignin.Open();
				}			
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	/// <summary>
	/// 获取排行榜数据
	/// </summary>
	/// <returns>The rank.</returns>
	public IEnumerator Get_rank(){
		// Loads the leaderboard. type is always sent as 1, matching Upload_score.
		RootURL = string.Empty;
		RootURL = URL+"cmd=get_rank&device="+uid+"&sign="+sign+"&Type="+1;

		Debug.Log (RootURL);
		// All 20 rows and the player's own row are hidden before the request, so stale results do
		// not show while waiting. RankViews must have at least 20 entries.
		for (int i = 0; i < 20; i++) {
			UIManager.m_Instance.m_UIRanking.RankViews[i].gameObject.SetActive(false);
		}
		UIManager.m_Instance.m_UIRanking.MyRankView.gameObject.SetActive (false);
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				// Unlike the other methods, a network error here is shown to the player through
				// the wushuju panel before the coroutine ends.
				if(www.error!=null){
					UIManager.m_Instance.m_UIRanking.wushuju.SetActive(true);
					UIManager.m_Instance.m_UIRanking.wushuju.transform.Find("Label").GetComponent<UILabel>().text = "网络不给力啊!重新试试吧!";
					yield break;
				}
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("paihangbang == "+JS.ToJson());
				string result = JS["ret"].ToString();
				// The player's row is shown as soon as any reply parses. The 1002 and other-code
				// branches hide it again.
				UIManager.m_Instance.m_UIRanking.MyRankView.gameObject.SetActive(true);
				if(result =="0"){

					Debug.Log("rank == "+JS.ToJson());
					// nextsort is shown as a number of days until the leaderboard resets.
					string Information = JS["nextsort"].ToString();
					UIManager.m_Instance.m_UIRanking.SurplusDay.text = "排行榜重置时间"+Information+"天";
					string myrank = JS["rank"].ToString();
					string myscore = JS["score"].ToString();
					string mynickname = JS["nickname"].ToString();

					//给自己赋值
					if(myrank == "-1"){
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.gameObject.SetActive(true);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.text = "暂无成绩";
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.gameObject.SetActive(false);
					}else if(myrank == "1"){
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.gameObject.SetActive(false);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.gameObject.SetActive(true);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.spriteName = "1st";
					}else if(myrank == "2"){
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.gameObject.SetActive(false);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.gameObject.SetActive(true);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.spriteName = "2nd";
					}else if(myrank == "3"){
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.gameObject.SetActive(false);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.gameObject.SetActive(true);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.spriteName = "3rd";
					}else{
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.gameObject.SetActive(true);
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber.text = myrank;
						UIManager.m_Instance.m_UIRanking.MyRankView.RankNumber_sp.gameObject.SetActive(false);
					}
					if(myrank == "-1"){
						UIManager.m_Instance.m_UIRanking.MyRankView.Name.text = UIManager.m_Instance.PlayName;
					}else{
						UIManager.m_Instance.m_UIRanking.MyRankView.Name.text = mynickname;
					}
					UIManager.m_Instance.m_UIRanking.MyRankView.Fraction.text = myscore;

					JsonData rankjs = JS["ranklist"];
					Debug.Log("rankjs == "+rankjs.ToJson());
					// Shows at most 20 entries. Further ranklist entries are ignored, and slots
					// beyond the list length are hidden.
					for (int i = 0; i < 20; i++) {
						if(i<rankjs.Count){
							UIManager.m_Instance.m_UIRanking.RankViews[i].gameObject.SetActive(true);
						string rank = rankjs[i]["rank"].ToString();
						string score = rankjs[i]["score"].ToString();
						string nickname = rankjs[i]["nickname"].ToString();
						if(rank == "1"){
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber.gameObject.SetActive(false);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.gameObject.SetActive(true);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.spriteName = "1st";
						}else if(rank == "2"){
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber.gameObject.SetActive(false);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.gameObject.SetActive(true);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.spriteName = "2nd";
						}else if(rank == "3"){
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber.gameObject.SetActive(false);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.gameObject.SetActive(true);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.spriteName = "3rd";
						}else{
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber.gameObject.SetActive(true);
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber.text = rank;
							UIManager.m_Instance.m_UIRanking.RankViews[i].RankNumber_sp.gameObject.SetActive(false);
						}
						UIManager.m_Instance.m_UIRanking.RankViews[i].Name.text = nickname;
						UIManager.m_Instance.m_UIRanking.RankViews[i].Fraction.text = score;
						}else{
							UIManager.m_Instance.m_UIRanking.RankViews[i].gameObject.SetActive(false);
						}
						// Runs on each of the 20 passes, so the no-data panel is always hidden
						// after a successful reply.
						UIManager.m_Instance.m_UIRanking.wushuju.SetActive(false);
					}
					

					
				}else if(result =="1002"){
					UIManager.m_Instance.m_UIRanking.MyRankView.gameObject.SetActive(false);
					UIManager.m_Instance.m_UIRanking.wushuju.SetActive(true);
					UIManager.m_Instance.m_UIRanking.wushuju.transform.Find("Label").GetComponent<UILabel>().text = "排行榜更新了,暂时无新数据,小伙伴们快去冲榜吧!";
				}else{
					UIManager.m_Instance.m_UIRanking.MyRankView.gameObject.SetActive(false);
					UIManager.m_Instance.m_UIRanking.wushuju.SetActive(true);
					UIManager.m_Instance.m_UIRanking.wushuju.transform.Find("Label").GetComponent<UILabel>().text = "网络不给力啊!重新试试吧!";
				}			
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	//更新昵称
	public IEnumerator Update_nick(string name){
		RootURL = string.Empty;
		RootURL = URL+"cmd=update_nick&device="+uid+"&nickname="+WWW.EscapeURL(name)+"&sign="+sign;
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("Create_nick == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					Debug.Log("名字...");
					// After a successful rename, user info is reloaded so PlayName picks up the
					// new name, and that reload also closes an open rename view.
					StartCoroutine(GetInstance().Get_userinfo());
				}
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
		
	}
	//创建昵称
	public IEnumerator Create_nick(string name){
		// Registers a nickname for this device. Only a log reflects success, and Get_userinfo
		// reloads afterwards to read the stored name.
		RootURL = string.Empty;
		RootURL = URL+"cmd=create_nick&device="+uid+"&nickname="+WWW.EscapeURL(name)+"&sign="+sign;
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("Create_nick == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					Debug.Log("名字...");
				}
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
		
	}
	//上传分数
	public IEnumerator Upload_score(string score){
		// score is inserted without escaping, so it must already be URL-safe, such as plain
		// digits.
		RootURL = string.Empty;
		RootURL = URL+"cmd=upload_score&device="+uid+"&score="+score+"&sign="+sign+"&Type="+1;
		Debug.Log("Upload_score == "+RootURL);
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("update == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					Debug.Log("上传成功...");

				}
				// The ret code is stored whatever it is, including failures. A network error
				// returns earlier and leaves the previous value in place.
				GamePlayerUIManager.MaxScoreResult = result;
				
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
		
	}
	//购买会员
	public IEnumerator  BuyVIP ()
	{
		// Requests VIP for this device. On ret "0" it shows the badge and sets vip to 1, which
		// Check_in and Check_add read to pick vipreward.
		RootURL = string.Empty;
		
		RootURL = URL+"cmd=buy_vip&device="+uid+"&sign="+sign;
		
		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("vip == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					UIManager.m_Instance.m_UITop.VIP.gameObject.SetActive(true);
					UIManager.m_Instance.m_UITop.vip = 1;
					
				}
				
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
	/// <summary>
	/// 获取当前用户信息。
	/// </summary>
	/// <returns>The userinfo.</returns>
	public IEnumerator Get_userinfo(){
		// Fetches the whole player profile: sign-in flags, VIP state, last rank, reward-claim
		// state, current day, the sign-in reward table and the nickname.
		RootURL = string.Empty;
		RootURL = URL+"cmd=get_userinfo&device="+uid+"&sign="+sign;
		Debug.Log("URL == "+RootURL);

		if(RootURL != string.Empty)
		{
			WWW www = new WWW(RootURL);
			while(!www.isDone && www.error == null)
			{
				yield return new WaitForSeconds(0.3f);
			}
			if(www.isDone){
				if(www.error!=null)yield break;
				JsonData JS = JsonMapper.ToObject(www.text);	
				Debug.Log("Get_userinfo == "+JS.ToJson());
				string result = JS["ret"].ToString();
				if(result=="0"){
					// A value of "0" clears the flag, and any other value sets it.
					string Information = JS["day5"].ToString();
					if(Information=="0"){
						UIManager.m_Instance.m_UIDailySignin.Day5 = false;
					}else{
						UIManager.m_Instance.m_UIDailySignin.Day5 = true;
					}
					Information = JS["day7"].ToString();
					if(Information=="0"){
						UIManager.m_Instance.m_UIDailySignin.Day7 = false;
					}else{
						UIManager.m_Instance.m_UIDailySignin.Day7 = true;
					}
					Information = JS["vip"].ToString();
					if(Information=="0"){
						UIManager.m_Instance.m_UITop.VIP.gameObject.SetActive(false);
						UIManager.m_Instance.m_UITop.vip=0;
					}else{
						UIManager.m_Instance.m_UITop.VIP.gameObject.SetActive(true);
						UIManager.m_Instance.m_UITop.vip=1;
					}
					Information = JS["lastrank"].ToString();
					// int.Parse throws if lastrank is not an integer, which ends the coroutine
					// before the reward table and nickname are processed.
					UIManager.m_Instance.m_UIRanking.lastrank = int.Parse(Information);


					Information = JS["rank_reward_state"].ToString();

					// bool.Parse accepts true or false in any letter case. A numeric flag such as
					// "1" would throw.
					UIManager.m_Instance.m_UIRanking.rank_reward_state = bool.Parse(Information);

					Information = JS["currday"].ToString();
					UIManager.m_Instance.m_UIDailySignin.currday = int.Parse(Information);
					Information = JS["signinfo"].ToString();
					UIManager.m_Instance.m_UIDailySignin.Signinfo=Information;
					// Each entry has day, rewards and vipRewards, and both reward fields use the
					// "type,amount" form.
					JsonData rewardlist = JS["rewardlist"];
					for (int i = 0; i < rewardlist.Count; i++) {
						int day_id =int.Parse( rewardlist[i]["day"].ToString());
						string rewards = rewardlist[i]["rewards"].ToString();
						string vipRewards = rewardlist[i]["vipRewards"].ToString();
						// Day-by-day entries must appear in order, so the entry at position i has
						// day i+1 and fills m_ReceivingDaily[i]. For example, the third entry with
						// day 3 fills slot 2.
						if(day_id-1 == i){
							// For rewards "1,200", the label and num become 200, jlType becomes 1
							// and the icon becomes the gold sprite. The VIP fields follow the same
							// steps from vipRewards.
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].DailyReward.text = rewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipDailyReward.text = vipRewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].num = int.Parse(rewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].VIPnum = int.Parse(vipRewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].jlType = int.Parse(rewards.Split(new char[] {','})[0]);
							UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].VIPjlType = int.Parse(vipRewards.Split(new char[] {','})[0]);
							if(rewards.Split(new char[] {','})[0] =="1"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].Icon.spriteName = "gold";
							}else if(rewards.Split(new char[] {','})[0] =="2"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].Icon.spriteName = "Diamonds";
							}else if(rewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].Icon.spriteName = "sheji";
							}else if(rewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].Icon.spriteName = "fangyu";
							}else if(rewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].Icon.spriteName = "jiasu";
							}
							if(vipRewards.Split(new char[] {','})[0] =="1"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipIcon.spriteName = "gold";
							}else if(vipRewards.Split(new char[] {','})[0] =="2"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipIcon.spriteName = "Diamonds";
							}else if(vipRewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipIcon.spriteName = "sheji";
							}else if(vipRewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipIcon.spriteName = "fangyu";
							}else if(vipRewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_ReceivingDaily[i].vipIcon.spriteName = "jiasu";
							}
						}else if(day_id==50){
							UIManager.m_Instance.m_UIDailySignin.m_Day5.DailyReward.text = rewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_Day5.vipDailyReward.text = vipRewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_Day5.num = int.Parse(rewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_Day5.VIPnum= int.Parse(vipRewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_Day5.jlType = int.Parse(rewards.Split(new char[] {','})[0]);
							UIManager.m_Instance.m_UIDailySignin.m_Day5.VIPjlType = int.Parse(vipRewards.Split(new char[] {','})[0]);
							if(rewards.Split(new char[] {','})[0] =="1"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.Icon.spriteName = "gold";
							}else if(rewards.Split(new char[] {','})[0] =="2"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.Icon.spriteName = "Diamonds";
							}else if(rewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.Icon.spriteName = "sheji";
							}else if(rewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.Icon.spriteName = "fangyu";
							}else if(rewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.Icon.spriteName = "jiasu";
							}
							if(vipRewards.Split(new char[] {','})[0] =="1"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.vipIcon.spriteName = "gold";
							}else if(vipRewards.Split(new char[] {','})[0] =="2"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.vipIcon.spriteName = "Diamonds";
							}else if(vipRewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.vipIcon.spriteName = "sheji";
							}else if(vipRewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.vipIcon.spriteName = "fangyu";
							}else if(vipRewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_Day5.vipIcon.spriteName = "jiasu";
							}
						}else if(day_id==70){
							UIManager.m_Instance.m_UIDailySignin.m_Day7.DailyReward.text = rewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_Day7.vipDailyReward.text = vipRewards.Split(new char[] {','})[1];
							UIManager.m_Instance.m_UIDailySignin.m_Day7.num = int.Parse(rewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_Day7.VIPnum= int.Parse(vipRewards.Split(new char[] {','})[1]);
							UIManager.m_Instance.m_UIDailySignin.m_Day7.jlType = int.Parse(rewards.Split(new char[] {','})[0]);
							UIManager.m_Instance.m_UIDailySignin.m_Day7.VIPjlType = int.Parse(vipRewards.Split(new char[] {','})[0]);
							if(rewards.Split(new char[] {','})[0] =="1"){

								UIManager.m_Instance.m_UIDailySignin.m_Day7.Icon.spriteName = "gold";
							}else if(rewards.Split(new char[] {','})[0] =="2"){

								UIManager.m_Instance.m_UIDailySignin.m_Day7.Icon.spriteName = "Diamonds";
							}else if(rewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.Icon.spriteName = "sheji";
							}else if(rewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.Icon.spriteName = "fangyu";
							}else if(rewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.Icon.spriteName = "jiasu";
							}
							if(vipRewards.Split(new char[] {','})[0] =="1"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.vipIcon.spriteName = "gold";
							}else if(vipRewards.Split(new char[] {','})[0] =="2"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.vipIcon.spriteName = "Diamonds";
							}else if(vipRewards.Split(new char[] {','})[0] =="3"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.vipIcon.spriteName = "sheji";
							}else if(vipRewards.Split(new char[] {','})[0] =="4"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.vipIcon.spriteName = "fangyu";
							}else if(vipRewards.Split(new char[] {','})[0] =="5"){
								UIManager.m_Instance.m_UIDailySignin.m_Day7.vipIcon.spriteName = "jiasu";
							}
						}




					}
					Information = JS["nickname"].ToString();
					// An empty nickname means the device has none yet. A generated name is
					// registered, and the yield on StartCoroutine waits for Create_nick to finish
					// before a fresh Get_userinfo reloads the profile.
					if(Information==string.Empty){
						string name = UserNameInfo.GetName();
						yield return StartCoroutine(GetInstance().Create_nick(name));
						StartCoroutine(Get_userinfo());
					}else{
					UIManager.m_Instance.PlayName = Information;
					}

					// Closes the rename view if it is open, which ends the flow begun by
					// Update_nick once the reload succeeds.
					if(UIManager.m_Instance.m_UIModifyName.IsOpen){
						UIManager.m_Instance.m_UIModifyName.BackView();
					}
				}
			}else{
				Debug.Log("wwwisdone......................");
			}
		}	
	}
}
