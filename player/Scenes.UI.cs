// The "UI" scene (the main menu): UIManager with its screens. Each part of the menu is built in
// its own file; UIManager's screens are its placeholders, which each part then adjusts.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void UI()
        {
            UIManager uim = Obj<UIManager>("UIManager");
            Engine.Fill(uim);
            UIMenu(uim);
            UICars(uim);
            UIShop(uim);
            UIServer(uim);
            UIStory(uim);
            UITutorial(uim);
        }
    }
}
