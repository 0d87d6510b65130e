using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterExtras()
        {
        }

        static void UIExtras(UIManager uim)
        {
        }
    }
}
