/*
 * Marks collectible ID as collected, shows the collection UI and makes FigsObj[ID] pulse between
 * scale 1 and 1.2 every 0.25 seconds. Each call adds another TweenScale.
 */
using UnityEngine;
public class A_收集图 : IAction {
    public int ID = 0;

    public A_收集图 () {

    }

    public override void Do () {
        CollectionInfo.SetFig(ID, "YES");
        GamePlayerUIManager.GetInstance().FigRoot.SetActive(true);
        TweenScale tweenScale = GamePlayerUIManager.GetInstance().FigsObj[ID].AddComponent<TweenScale>();
        tweenScale.from = new Vector3(1, 1, 1);
        tweenScale.to = new Vector3(1.2f, 1.2f, 1.2f);
        tweenScale.style = UITweener.Style.PingPong;
        tweenScale.duration = 0.25f;
        GamePlayerUIManager.GetInstance().FigsObj[ID].SetActive(true);
    }
}
