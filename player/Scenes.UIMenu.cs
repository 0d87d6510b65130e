// The menu's own parts: the top bar (wallet, level, five stamina icons, pilot, achievement marker),
// the bottom bar on UIManager.BomObj, the mode choice (story and endless, each with its "guanxiao"
// glow, and the first-race tips), the back key (ControlEsc on UIManager.ESC) with the escape
// screen, settings and the about screen, the menu's NGUI camera, and the self-contained panels,
// labels and decor of the menu. Each screen starts hidden until its Open shows it.
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void UIMenu(UIManager uim)
        {
            Obj<UICamera>("UICamera");

            UITopManager top = uim.m_UITop;
            top.m_SpriteLifes = new List<UISprite>();
            for (int i = 0; i < 5; i++) top.m_SpriteLifes.Add(Obj<UISprite>("Life" + i, top.gameObject));

            uim.BomObj.AddComponent<UIBomManager>();

            UICarModel model = uim.m_UICarModel;
            model.listModel = new List<GameObject> { Obj("StoryModel", model.gameObject), Obj("EndlessModel", model.gameObject) };
            foreach (GameObject m in model.listModel) Obj("guanxiao", m);
            TutorialTips(model.NewProcessObj1, model.NewProcessBtn1, model.NewProcessObj2, model.NewProcessBtn2);

            uim.ESC.AddComponent<ControlEsc>();
            uim.m_UIEscapeGame.gameObject.SetActive(false);
            uim.m_UISetup.gameObject.SetActive(false);
            uim.m_UIGYWM.gameObject.SetActive(false);
            uim.m_UILoading.gameObject.SetActive(false);

            //无人打开的提示框、最高分、屏幕适配与装饰
            Obj<UIPrompt>("UIPrompt", uim.gameObject, false);
            Obj<UILevelModel>("UILevelModel", uim.gameObject, false);
            Obj<ShowMaxScore>("ShowMaxScore", uim.gameObject);
            Obj<NGUIAdaptSize>("NGUIAdaptSize", uim.gameObject);
            Obj<NGUIAdaptSize1>("NGUIAdaptSize1", uim.gameObject);
            Obj<UIPanel>("NGUIAdaptSize2", uim.gameObject).gameObject.AddComponent<NGUIAdaptSize2>();
            Obj<Yangguangpian>("Yangguangpian", uim.gameObject);
        }
    }
}
