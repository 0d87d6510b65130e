/*
 * Lazily created singleton that holds the UI and gameplay scene names; StartGame clears
 * UIBuyTiLi.IsOpen and starts loading the gameplay scene.
 */
using UnityEngine;

public class UIGameSceneManager
{
    public const string UISceneName = "UI";

    public const string GAMESceneName = "GAMEPLAYER";

    static UIGameSceneManager m_Instance;

    private UIGameSceneManager()
    {
    }

    public static UIGameSceneManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIGameSceneManager();
            }
            return m_Instance;
        }

        private set
        {
            m_Instance = value;
        }
    }

    //开始游戏
    public void StartGame()
    {
        UIBuyTiLi.IsOpen = false;
        // The returned operation is discarded; the scene becomes active once loading finishes.
        Application.LoadLevelAsync(GAMESceneName);
    }
}
