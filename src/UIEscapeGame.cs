/*
 * Quit confirmation panel: Open shows it with the top bar, the continue button or Escape hides it,
 * and the quit button exits the application.
 */
using UnityEngine;

public class UIEscapeGame : MonoBehaviour
{
    public UIButton jxBtn;

    public UIButton EscBtn;

    void Start()
    {
        UIEventListener.Get(jxBtn.gameObject).onClick = OnjxBtn;
        UIEventListener.Get(EscBtn.gameObject).onClick = OnEscBtn;
    }

    public void OnjxBtn(GameObject go)
    {
        UIManager.m_Instance.m_UITop.IsHidden(true);

        gameObject.SetActive(false);
    }

    void Update()
    {
        // Escape continues the game; it does not quit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnjxBtn(jxBtn.gameObject);
        }
    }

    public void OnEscBtn(GameObject go)
    {
        Application.Quit();
    }

    public void Open()
    {

        UIManager.m_Instance.m_UITop.IsHidden(false);
        gameObject.SetActive(true);
    }
}
