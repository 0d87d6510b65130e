/*
 * Shows a one-button message box: OnOpenView sets the text and activates it, and OK hides it
 * again.
 */
using UnityEngine;

public class UIPrompt : MonoBehaviour {

    public UIButton OkBtn;

    public UILabel Content;
	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(OkBtn.gameObject).onClick = OnCloseView;
	}
	
    public void OnOpenView(string con)
    {
        Content.text = con;
        gameObject.SetActive(true);
    }
    private void OnCloseView(GameObject go)
    {
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () 
    {
	    
	}
}
