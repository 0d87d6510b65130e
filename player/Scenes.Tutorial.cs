using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterTutorial()
        {
        }

        static void UITutorial(UIManager uim)
        {
        }
    }
}
