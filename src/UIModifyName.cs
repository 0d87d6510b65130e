/*
 * Lets the player change a saved nickname. OK with a non-empty label starts HttpManager's
 * Update_nick request, stores the name through UserNameInfo and closes after one second. Back or
 * Escape closes at once. Both paths clear UISetup.IsOpen.
 */
using UnityEngine;

public class UIModifyName : MonoBehaviour {

    public UIButton OkBtn;

    public UIButton BackBtn;

    public UILabel Name;

    public bool IsOpen;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(OkBtn.gameObject).onClick = OnCloseView;
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        IsOpen = false;

    }

    private void OnBackBtn(GameObject go)
    {
        UISetup.IsOpen = false;
        gameObject.SetActive(false);
    }

    public void OnOpenView()
    {
        gameObject.SetActive(true);
    }

    private void OnCloseView(GameObject go)
    {
        if (Name.text != "")
        {
            StartCoroutine(HttpManager.GetInstance().Update_nick(Name.text));
            UserNameInfo.SetName(Name.text);
            IsOpen = true;
            // BackView is invoked by name, so the string must match the method; IsOpen stays true
            // during the delay.
            Invoke("BackView", 1f);
        }
    }

    public void BackView()
    {
        IsOpen = false;
        UISetup.IsOpen = false;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }
}
