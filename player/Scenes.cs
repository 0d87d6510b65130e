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

        /// n new objects under the parent, named name0, name1, ...
        static GameObject[] ObjArray(string name, GameObject parent, int n)
        {
            GameObject[] a = new GameObject[n];
            for (int i = 0; i < n; i++) a[i] = Obj(name + i, parent);
            return a;
        }

        /// n new objects under the parent carrying the component, named name0, name1, ...
        static T[] ObjArray<T>(string name, GameObject parent, int n) where T : Component
        {
            T[] a = new T[n];
            for (int i = 0; i < n; i++) a[i] = Obj<T>(name + i, parent);
            return a;
        }

        /// A screen's tutorial tip in two steps: each button lies in its tip, both tips start hidden.
        static void TutorialTips(GameObject tip1, UIButton btn1, GameObject tip2, UIButton btn2)
        {
            btn1.transform.parent = tip1.transform;
            btn2.transform.parent = tip2.transform;
            tip1.SetActive(false);
            tip2.SetActive(false);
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
