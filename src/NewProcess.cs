/*
 * Drives the step-by-step new-player tutorial. Each step is a panel in NewProcessObj, and the
 * shared NewProcessInfo.NewProcessID holds the index of the panel showing. Start resumes from the
 * saved stage (stages 0, 1, 2 and 3 open panels 0, 4, 10 and 14) and wires every button. Each
 * handler hides the current panel, sets the next index and shows that panel, sometimes also
 * calling UIManager, Hero or PropInfo. OnBtn4 and OnBtn10 save stages 1 and 2, and OnBtn15 saves
 * -1 and closes the tutorial.
 */
using UnityEngine;

public class NewProcess : MonoBehaviour
{
    public UIButton Btn1;
    public UIButton Btn2;
    public UIButton Btn3;
    public UIButton Btn4;
    public UIButton Btn5;
    public UIButton Btn6;
    public UIButton Btn7;
    public UIButton Btn8;
    public UIButton Btn9;
    public UIButton Btn10;
    public UIButton Btn11;
    public UIButton Btn12;
    public UIButton Btn13;
    public UIButton Btn14;
    public UIButton Btn15;
    public UIButton Btn6_1;
    public UIButton Btn6_2;
    public UIButton Btn6_3;

    public UILabel Name;
    public string UserName;

    /// <summary>
    /// TeXiao1 to TeXiao3 are hidden during the tutorial and shown again at its end; TeXiao4 is
    /// toggled around the car-service steps.
    /// </summary>
    public GameObject TeXiao1;
    public GameObject TeXiao2;
    public GameObject TeXiao3;
    public GameObject TeXiao4;

    /// <summary>
    /// Step panels indexed by NewProcessID; the array needs at least 18 entries, since the handlers
    /// use indices up to 17.
    /// </summary>
    public GameObject[] NewProcessObj;
    public GameObject Bj;
    public GameObject BrackBtn; 
	// Use this for initialization 

    void Start()
    {
        // Stages outside 0 to 3, such as the -1 saved on finishing, open no panel and leave the
        // effects as they are in the scene.
        if (NewProcessInfo.GetNewProcess1() == 0)
        {
            NewProcessObj[0].SetActive(true);
            TeXiao1.SetActive(false);
            TeXiao2.SetActive(false);
            TeXiao3.SetActive(false);
        }
        else if (NewProcessInfo.GetNewProcess1() == 1)
        {
            NewProcessInfo.NewProcessID = 4;
            NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
            TeXiao1.SetActive(false);
            TeXiao2.SetActive(false);
            TeXiao3.SetActive(false);
        }
        else if (NewProcessInfo.GetNewProcess1() == 2)
        {
            NewProcessInfo.NewProcessID = 10;
            NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
            TeXiao1.SetActive(false);
            TeXiao2.SetActive(false);
            TeXiao3.SetActive(false);
        }
        else if (NewProcessInfo.GetNewProcess1() == 3)
        {
            NewProcessInfo.NewProcessID = 14;
            NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
            TeXiao1.SetActive(false);
            TeXiao2.SetActive(false);
            TeXiao3.SetActive(false);
        }



        // Assigning onClick replaces any handler already on each button rather than adding one.
        UIEventListener.Get(Btn1.gameObject).onClick = OnBtn1;
        UIEventListener.Get(Btn2.gameObject).onClick = OnBtn2; //输入上传
        UIEventListener.Get(Btn3.gameObject).onClick = OnBtn3;
        UIEventListener.Get(Btn4.gameObject).onClick = OnBtn4; //发放奖励
        UIEventListener.Get(Btn5.gameObject).onClick = OnBtn5;
        UIEventListener.Get(Btn6.gameObject).onClick = OnBtn6;

        UIEventListener.Get(Btn7.gameObject).onClick = OnBtn7;
        UIEventListener.Get(Btn8.gameObject).onClick = OnBtn8;
        UIEventListener.Get(Btn9.gameObject).onClick = OnBtn9;
        UIEventListener.Get(Btn10.gameObject).onClick = OnBtn10;

        UIEventListener.Get(Btn11.gameObject).onClick = OnBtn11;
        UIEventListener.Get(Btn12.gameObject).onClick = OnBtn12;
        UIEventListener.Get(Btn13.gameObject).onClick = OnBtn13;

        UIEventListener.Get(Btn14.gameObject).onClick = OnBtn14;
        UIEventListener.Get(Btn15.gameObject).onClick = OnBtn15;

        UIEventListener.Get(Btn6_1.gameObject).onClick = OnBtn6_1;
        UIEventListener.Get(Btn6_2.gameObject).onClick = OnBtn6_2;
        UIEventListener.Get(Btn6_3.gameObject).onClick = OnBtn6_3;
    }

    /// <summary>
    /// Every step handler hides the current panel before changing NewProcessID, because the old
    /// index is known only from that shared value.
    /// </summary>
    public void OnBtn1(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 1;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn2(GameObject go)
    {
        // An empty name keeps the player on this step. The name is stored locally at once without
        // waiting on the nickname request, and both requests run as coroutines on this object.
        if (Name.text != string.Empty)
        {
            StartCoroutine(HttpManager.GetInstance().Create_nick(Name.text));
            UserName = Name.text; 
            UserNameInfo.SetName(Name.text);
            NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
            NewProcessInfo.NewProcessID = 2;
            NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
            StartCoroutine(HttpManager.GetInstance().Get_userinfo());
        }
    }

    public void OnBtn3(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 3;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    /// <summary>
    /// Saving stage 1 first means a later Start resumes at panel 4. The rewards are 4000 gold, 50
    /// through AddTcystal, and each of the three prop counts set, not added, to 3.
    /// </summary>
    public void OnBtn4(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.SetNewProcess1(1);
        Hero.Instance.AddGold(4000);
        Hero.Instance.AddTcystal(50);
        PropInfo.SetPropNum("0", 3);
        PropInfo.SetPropNum("1", 3);
        PropInfo.SetPropNum("2", 3);
        NewProcessInfo.NewProcessID = 4;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn5(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 5;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
        // Hides the top bar and slides Btn6 to local position (-432, -880, 0) over 1.2 s.
        UIManager.m_Instance.m_UITop.IsHidden(true);
        BomTransformMoveBack();
    }

    /// <summary>
    /// Opens car service and moves to panel 15; the 6_1, 6_2 and 6_3 buttons then walk through
    /// panels 16 and 17 and back to 6.
    /// </summary>
    public void OnBtn6(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        UIManager.m_Instance.m_UICarService.Open();
        TeXiao4.SetActive(false);
        NewProcessInfo.NewProcessID = 15;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn6_1(GameObject go)
    {
        // Hides the back button and background while the clicked button is passed to
        // UIManager.UIOnClick; OnBtn6_3 shows both again.
        BrackBtn.SetActive(false);
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        UIManager.m_Instance.UIOnClick(go);
        TeXiao4.SetActive(false);
        NewProcessInfo.NewProcessID = 16;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
        Bj.SetActive(false);
    }

    public void OnBtn6_2(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        TeXiao4.SetActive(false);
        NewProcessInfo.NewProcessID = 17;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }
    public void OnBtn6_3(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        UIManager.m_Instance.UIBackShow(go);
        TeXiao4.SetActive(false);
        NewProcessInfo.NewProcessID = 6;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
        Bj.SetActive(true);
        BrackBtn.SetActive(true);
    }

    public void OnBtn7(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 7;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    void SetNextView()
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 8;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn8(GameObject go)
    {
        // The gold label only displays 2000 here; OnBtn10 takes the matching 2000 from Hero.
        // Invoke finds SetNextView by name after 0.5 s, so renaming that method breaks this step.
        go.SetActive(false);
        UIManager.m_Instance.m_UITop.m_LabelGold.text = string.Empty + 2000;
        Invoke("SetNextView", 0.5f);
    }

    public void OnBtn9(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 9;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn10(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        // Leaves car service, subtracts 2000 gold, shows TeXiao4 again and saves stage 2, so a
        // later Start resumes at panel 10.
        UIManager.m_Instance.m_UICarService.OnBackBtn(go);
        NewProcessInfo.NewProcessID = 10;
        TeXiao4.SetActive(true);
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
        Hero.Instance.SubGold(2000);
        NewProcessInfo.SetNewProcess1(2);
    }

    public void OnBtn11(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 11;
        TeXiao2.SetActive(true);
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn12(GameObject go)
    {
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);

        TeXiao2.SetActive(false);
        NewProcessInfo.NewProcessID = 12;
        // Starts story mode through UIManager's car model view before showing panel 12.
        UIManager.m_Instance.m_UICarModel.STORYMODELStartGame(go);
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);
    }

    public void OnBtn13(GameObject go)
    {

        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.NewProcessID = 13;
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(true);

    }

    public void OnBtn14(GameObject go)
    {
        // Only forwards to the level view; the panel and NewProcessID stay as they are.
        UIManager.m_Instance.m_UILeveView.OnStart(go);
      
    }

    public void OnBtn15(GameObject go)
    {
        // Deactivating this object also stops any coroutine it started, such as the requests from
        // OnBtn2. Stage -1 marks the tutorial as finished, so neither Start nor
        // NewProcessInfo.Awake opens a panel again.
        this.gameObject.SetActive(false);
        
        NewProcessObj[NewProcessInfo.NewProcessID].SetActive(false);
        NewProcessInfo.SetNewProcess1(-1);
        TeXiao1.SetActive(true);
        TeXiao2.SetActive(true);
        TeXiao3.SetActive(true); 
       

    }

    public void BomTransformMoveBack()
    {
        // iTween moves the button in local space because islocal is true.
        iTween.MoveTo(Btn6.gameObject, iTween.Hash("target", Btn6.gameObject, "time", 1.2f,
           "position", new Vector3(-432, -880, 0), "islocal", true));
    }

	// Update is called once per frame
	void Update () 
    {
	}
}
