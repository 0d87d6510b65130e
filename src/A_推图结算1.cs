/*
 * Settles a finished level: it grades the run against the goal loaded by TuiTuOver1, stores win or
 * loss and a one-to-three star rating on CarPlayer, then updates saved progress and pays rewards.
 * Do is what the owning TriggerObject calls. It runs SetTuiTuOver only while CarPlayer.GameState
 * is 1. SetTuiTuOver reads TuiTuOver1's static TaskType and Victory_Ask, plus Grade_Target from a
 * TuiTuOver1 on the same GameObject, so that component's Start must already have run. Progress
 * goes through GuanKaInfo, currency through GoldInfo, and reward data comes from UILevelView
 * statics.
 */
using UnityEngine;

public class A_推图结算1 : IAction
{
	public A_推图结算1()
	{

	}
	public override void Do()
	{
		if(CarPlayer.GameState == 1)
        {
			SetTuiTuOver();
            // Moving the state to 2 right after settling means a second firing of this action does
            // nothing, so rewards are not paid again while the state stays 2.
            CarPlayer.GameState = 2;
        }
	}


    /// <summary>
    /// Each TaskType branch picks one CarPlayer counter and sets Victory_and_Failure to 1 for a win
    /// or 2 for a loss. On a win it ranks stars, with Grade_Target[2] as the three-star bound and
    /// Grade_Target[1] as the two-star bound. A TaskType matching no branch leaves
    /// Victory_and_Failure and Stars_Number at whatever values they already held.
    /// </summary>
    private void SetTuiTuOver()
    {
		TuiTuOver1 tuiTuOver = gameObject.GetComponent<TuiTuOver1>();
		if (TuiTuOver1.TaskType == "jinbi")
        {
            // Higher is better here. Example: Victory_Ask 100, Grade_Target[1] 200,
            // Grade_Target[2] 300 and 250 gold: 250 >= 100 wins, 250 < 300 but 250 >= 200, so 2
            // stars.
            if(CarPlayer.GoldNumber >= TuiTuOver1.Victory_Ask)
            {
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.GoldNumber >= tuiTuOver.Grade_Target[2])
                {
					CarPlayer.Stars_Number = 3;
                }
				else if(CarPlayer.GoldNumber >= tuiTuOver.Grade_Target[1])
                {
					CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
				CarPlayer.Victory_and_Failure  = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.GoldNumber;
        }
		else if (TuiTuOver1.TaskType == "AllCombo")
        {
            if (CarPlayer.AllComboNumber >= TuiTuOver1.Victory_Ask)
            {
                CarPlayer.Victory_and_Failure = 1;
                if (CarPlayer.AllComboNumber >= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.AllComboNumber >= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.AllComboNumber;
        }
        else if (TuiTuOver1.TaskType == "MaxCombo")
        {
            if (CarPlayer.MaxComboNumber >= TuiTuOver1.Victory_Ask)
            {
                CarPlayer.Victory_and_Failure = 1;
                if (CarPlayer.MaxComboNumber >= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.MaxComboNumber >= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.MaxComboNumber;

        }
        else if (TuiTuOver1.TaskType == "PZNumber")
        {
            // Crash count is lower-is-better, so every test is <=. Example: Victory_Ask 5,
            // Grade_Target[1] 3, Grade_Target[2] 1 and 2 crashes: 2 <= 5 wins, 2 > 1 but 2 <= 3,
            // so 2 stars.
            if (CarPlayer.CarCrashNumber <= TuiTuOver1.Victory_Ask)
            {
                CarPlayer.Victory_and_Failure = 1;
                if (CarPlayer.CarCrashNumber <= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.CarCrashNumber <= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.CarCrashNumber;
        }
        else if (TuiTuOver1.TaskType == "GunPZNumber")
        {
            if (CarPlayer.HitNumber >= TuiTuOver1.Victory_Ask )
            {
                CarPlayer.Victory_and_Failure = 1;
                if (CarPlayer.HitNumber >= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.HitNumber >= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.HitNumber;
        }
        else if (TuiTuOver1.TaskType == "ExceedAI")
        {
            // A win needs CarRanking to be 0; C_判断进入区域推图终点 sets it to 1 when a layer-15 collider
            // reaches the finish. Stars then come from tuituTime, lower being better.
            if (CarPlayer.CarRanking == 0)
            {
                CarPlayer.Victory_and_Failure = 1;
                if (CarPlayer.InitCarPlayer().tuituTime <= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.InitCarPlayer().tuituTime <= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.CarRanking;
        }
        else if (TuiTuOver1.TaskType == "NOPZ")
        {
            // Only a crash-free run wins; stars are graded on tuituTime as in ExceedAI.
            if (CarPlayer.CarCrashNumber == 0)
            {
                CarPlayer.Victory_and_Failure = 1;
                if(CarPlayer.InitCarPlayer().tuituTime <= tuiTuOver.Grade_Target[2])
                {
                    CarPlayer.Stars_Number = 3;
                }
                else if (CarPlayer.InitCarPlayer().tuituTime <= tuiTuOver.Grade_Target[1])
                {
                    CarPlayer.Stars_Number = 2;
                }
                else
                {
                    CarPlayer.Stars_Number = 1;
                }
            }
            else
            {
                CarPlayer.Victory_and_Failure = 2;
            }
            CarPlayer.PlayBestResults = CarPlayer.CarCrashNumber;
        }
        
        // Saved progress and currency change only on a win.
        if (CarPlayer.Victory_and_Failure == 1)
        {
            // Saved stars use the key big_small, e.g. chapter 2 level 3 gives "2_3", while the
            // achievement key below uses "guanka2-3".
            int starNumber = GuanKaInfo.GetStarsNumber(string.Empty + SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID );
            if(CarPlayer.Stars_Number == 3)
            {
                string key = "guanka" + SetCheckpointInit1.Big_Checkpoint_ID + "-" + SetCheckpointInit1.Small_Checkpoint_ID;
                AchievementInfo.SetAchievement(key, 1);
            }
            // Stars are saved only when they beat the stored count, so a weaker replay never
            // lowers the record. Raising stars on an earlier level of the newest chapter, once its
            // pointer is at 10, can lift the total to 27 and open the next chapter, at most
            // chapter 5.
            if (CarPlayer.Stars_Number > starNumber)
            {
                GuanKaInfo.SetStarsNumber(string.Empty + SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID, CarPlayer.Stars_Number);
                //第10关由下面的通关奖励解锁下一章，已解锁的章节不回退
                if(GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10 && SetCheckpointInit1.Small_Checkpoint_ID < 10 && SetCheckpointInit1.Big_Checkpoint_ID == GuanKaInfo.GetGuankaMaxSchedule())
                {
                    if(SetCheckpointInit1.Big_Checkpoint_ID < 5)
                    {
                        if(GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
                        {
                            GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID + 1);
                        }
                    }
                }
            }
            // Only the frontier level (chapter equal to the saved maximum, level equal to that
            // chapter's pointer) gets first-clear rewards and advances progress; every other win
            // earns RepeatRewardNum gold.
            if (SetCheckpointInit1.Big_Checkpoint_ID == GuanKaInfo.GetGuankaMaxSchedule() && SetCheckpointInit1.Small_Checkpoint_ID == GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID))
            {
                TUITU_UIManager.IsNew = true;
                // RewardNumber 1 or 2 selects how many reward slots are paid. Icon name "1" adds
                // to gold, "2" adds to gems, and other names add nothing. int.Parse throws
                // FormatException on a non-integer RewardValue.
                if(UILevelView.RewardNumber == 1)
                {
                    if (UILevelView.RewardIconName[0] == "1")
                    {
                        int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[0]);
                        GoldInfo.SetGold(gold);
                    }
                    else if (UILevelView.RewardIconName[0] == "2")
                    {
                        int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[0]);
                        GoldInfo.SetGem(gem);
                    }
                }
                else if (UILevelView.RewardNumber == 2)
                {
                    if (UILevelView.RewardIconName[0] == "1")
                    {
                        int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[0]);
                        GoldInfo.SetGold(gold);
                    }
                    else if (UILevelView.RewardIconName[0] == "2")
                    {
                        int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[0]);
                        GoldInfo.SetGem(gem);
                    }

                    if (UILevelView.RewardIconName[1] == "1")
                    {
                        int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[1]);
                        GoldInfo.SetGold(gold);
                    }
                    else if (UILevelView.RewardIconName[1] == "2")
                    {
                        int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[1]);
                        GoldInfo.SetGem(gem);
                    }
                }
                // At level 10 the pointer stays put and the next chapter opens only with at least
                // 27 stars and a chapter below 5. Otherwise the pointer advances one level, e.g.
                // clearing level 3 moves it to 4.
                if(GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10)
                {
                    if (SetCheckpointInit1.Big_Checkpoint_ID < 5)
                    {
                        if (GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
                        {
                            GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID + 1);
                        }
                    }
                }
                else
                {
                    GuanKaInfo.SetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID, SetCheckpointInit1.Small_Checkpoint_ID + 1);
                }
            }
            else
            {
                int gold = GoldInfo.GetGold() + UILevelView.RepeatRewardNum;
                GoldInfo.SetGold(gold);
            }
        }
    }

}
