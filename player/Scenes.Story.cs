using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterStory()
        {
        }

        static void UIStory(UIManager uim)
        {
        }
    }
}
