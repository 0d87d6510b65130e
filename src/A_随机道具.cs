/*
 * Grants one of four random power-ups, counts it in a saved achievement, spawns a copy of 道具特效
 * here and tells the player UI which one was chosen.
 */
using UnityEngine;

public class A_随机道具 : IAction
{
    public GameObject 道具特效;
	public A_随机道具()
    {

    }

    public override void Do()
    {
		// Int Range excludes its upper bound, so 道具ID is 0 to 3.
		int 道具ID = UnityEngine.Random.Range(0, 4);
		if (道具ID == 0)
		{
			CarPlayer.IsEatGold = true;
			// Pilot stats lengthen durations: PilotSX[1] of 2 gives 7 here.
			CarPlayer.MaxEatTime = 5 + CarPlayer.InitCarPlayer().PilotSX[1];
		}
		else if (道具ID == 1)
		{
			CarPlayer.IsInvincible = true;
			CarPlayer.MaxInvincibleTime = 3 + CarPlayer.InitCarPlayer().PilotSX[0];
			CarPlayer.InitCarPlayer().AddTime(3 + CarPlayer.InitCarPlayer().PilotSX[0]);
		}
		else if (道具ID == 2)
		{
			CarPlayer.IsGold = true;
		}
		else if (道具ID == 3)
		{
			CarPlayer.IsAddTime = true;
		}

        AchievementInfo.SetAchievement("leijisuijidaoju", AchievementInfo.GetAchievement("leijisuijidaoju") + 1);
		
		GameObject tex = (GameObject)Instantiate(道具特效, transform.position, 道具特效.transform.rotation);
		tex.SetActive(true);

        CarPlayer.InitCarPlayer().ShowPorpUI(道具ID);
	}

}
