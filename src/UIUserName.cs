/*
 * Asks for a nickname. OK with a non-empty label starts HttpManager's Create_nick request, saves
 * the name locally and hides the panel; an empty label keeps it open.
 */
using UnityEngine;

public class UIUserName : MonoBehaviour {

    public UIButton OkBtn;

    public UILabel Name;
    
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(OkBtn.gameObject).onClick = OnCloseView;
	}

    public void OnOpenView()
    {
        gameObject.SetActive(true);
    }

	private void OnCloseView(GameObject go)
    {
        if (Name.text != "")
        {
            HttpManager.GetInstance().StartCoroutine(HttpManager.GetInstance().Create_nick(Name.text));
            UserNameInfo.SetName(Name.text);
            gameObject.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () 
    {
	    
	}
}
