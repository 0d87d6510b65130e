// The start's scene builders: for each scene the game loads, the root objects with the game's own
// components, and only what the blank placeholders cannot give (array sizes, numbers, names and
// children that the code finds, tags, layers, panels that start hidden). No art, no layout.
using System;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("Logo", Logo);
            Engine.RegisterScene("Load", Load);
            Engine.RegisterScene("UI", UI);
            RegisterRace();
            RegisterStory();
            RegisterTutorial();
            RegisterExtras();
        }

        /// A new object under the parent (a root when null).
        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            if (!active) go.SetActive(false);
            return go;
        }

        /// A new object carrying the component.
        public static T Obj<T>(string name, GameObject parent = null, bool active = true) where T : Component
        {
            return Obj(name, parent, active).AddComponent<T>();
        }

        static void Logo()
        {
            Obj<LogoScene>("LogoScene");
        }

        static void Load()
        {
            LoadUIManager m = Obj<LoadUIManager>("LoadUIManager");
            m.BJ_Alpha = Obj<TweenAlpha>("BJ_Alpha", m.gameObject);
            m.BJ_Alpha.enabled = false;
            m.m_UILoading = Obj<UILoading>("m_UILoading", m.gameObject, false);
        }

    }
}
