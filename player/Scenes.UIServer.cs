using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void UIServer(UIManager uim)
        {
        }
    }
}
