/*
 * Settles a level when its end trigger fires. It scores the run against the level's task type to
 * decide win or loss, the star count and the best-result value. On a win it then saves stars,
 * grants the achievement and the first-time gem bonus, pays clear or repeat rewards, and moves the
 * unlocked level or chapter forward. The result goes into CarPlayer's static fields, and progress
 * is saved through GuanKaInfo and GoldInfo.
 */
using UnityEngine;
/* 推图结算 */
public class A_推图结算 : IAction 
{
	public override void Do()
	{
		// The GameState 1 guard, followed by setting state 2, makes the settlement run only once
		// per run, even if the trigger fires again.
		if(CarPlayer.GameState == 1){
			CarPlayer.TuiTuIsOver = true;
			SetTuiTuOver();
			CarPlayer.GameState = 2;
		}
	}
	/// <summary>
	/// Task type and pass target are static on TuiTuOver, while the star thresholds come from the
	/// TuiTuOver component on this same object. Victory_and_Failure is set to 1 on a win and 2 on a
	/// loss. If no task type matches, it keeps its earlier value.
	/// </summary>
	void SetTuiTuOver(){
		TuiTuOver mTuiTuOver = (TuiTuOver)gameObject.GetComponent("TuiTuOver");
		if(TuiTuOver.TaskType == "jinbi"){
			// Higher counts are better here. With a target of 100 and thresholds [_, 150, 200],
			// 180 gold wins with 2 stars and 90 gold loses. Grade_Target[2] is the three-star bar.
			if(CarPlayer.GoldNumber >= TuiTuOver.Victory_Ask){//金币
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.GoldNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.GoldNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			// The raw metric is recorded as the best result whether the run was won or lost.
			CarPlayer.PlayBestResults = CarPlayer.GoldNumber;
		}else if(TuiTuOver.TaskType == "AllCombo"){//所有Combo
			if(CarPlayer.AllComboNumber >= TuiTuOver.Victory_Ask){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.AllComboNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.AllComboNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.AllComboNumber;
		}else if(TuiTuOver.TaskType == "MaxCombo"){//最大Combo
			if(CarPlayer.MaxComboNumber >= TuiTuOver.Victory_Ask){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.MaxComboNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.MaxComboNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.MaxComboNumber;
		}else if(TuiTuOver.TaskType == "PZNumber"){//碰撞次数
			// For crash counts lower is better, so every comparison is flipped. With target 5 and
			// thresholds [_, 3, 1], two crashes win with 2 stars.
			if(CarPlayer.CarCrashNumber <= TuiTuOver.Victory_Ask){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.CarCrashNumber <= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.CarCrashNumber <= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.CarCrashNumber;
		}else if(TuiTuOver.TaskType == "GunPZNumber"){//击坏障碍
			if(CarPlayer.HitNumber >= TuiTuOver.Victory_Ask){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.HitNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.HitNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.HitNumber;
		}else if(TuiTuOver.TaskType == "ExceedAI"){//超越所有车辆
			// A ranking of 0 is the only win here. Stars then depend on the finishing time.
			if(CarPlayer.CarRanking == 0){
				CarPlayer.Victory_and_Failure = 1;
				// Time thresholds are upper limits, so a faster finish earns more stars.
				if(CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if( CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.CarRanking;
		}else if(TuiTuOver.TaskType == "NOPZ"){//完美无碰撞
			// Zero crashes is the pass condition. Stars come from the finish time, and the best
			// result stored is the crash count.
			if(CarPlayer.CarCrashNumber == 0){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.CarCrashNumber;
		}else if(TuiTuOver.TaskType == "Time"){//完成时间
			// The time target is a maximum. The best result is stored with its fraction cut off by
			// the int cast.
			if(CarPlayer.InitCarPlayer().tuituTime <= TuiTuOver.Victory_Ask){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.InitCarPlayer().tuituTime <= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else{
					CarPlayer.Stars_Number = 1;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = (int)CarPlayer.InitCarPlayer().tuituTime;
		}else if(TuiTuOver.TaskType == "NOGoldNumber"){//金币且无碰撞
			// The no-crash variants set a win first, then fall back to a loss if the metric is
			// below Grade_Target[0]. This makes index 0 the one-star minimum, while the other task
			// types rely on Victory_Ask for that.
			if(CarPlayer.CarCrashNumber == 0){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.GoldNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.GoldNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else if(CarPlayer.GoldNumber >= mTuiTuOver.Grade_Target[0]){
					CarPlayer.Stars_Number = 1;
				}else{
					CarPlayer.Victory_and_Failure = 2;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.GoldNumber;
		}else if(TuiTuOver.TaskType == "NOAllCombo"){//某数所有Combo且无碰撞
			if(CarPlayer.CarCrashNumber == 0){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.AllComboNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.AllComboNumber >= mTuiTuOver.Grade_Target[1] ){
					CarPlayer.Stars_Number = 2;
				}else if(CarPlayer.AllComboNumber >= mTuiTuOver.Grade_Target[0]){
					CarPlayer.Stars_Number = 1;
				}else{
					CarPlayer.Victory_and_Failure = 2;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.AllComboNumber;
		}else if(TuiTuOver.TaskType == "NOMaxCombo"){//某数最大Combo且无碰撞
			if(CarPlayer.CarCrashNumber == 0){
				CarPlayer.Victory_and_Failure = 1;
				if(CarPlayer.MaxComboNumber >= mTuiTuOver.Grade_Target[2]){
					CarPlayer.Stars_Number = 3;
				}else if(CarPlayer.MaxComboNumber >= mTuiTuOver.Grade_Target[1]){
					CarPlayer.Stars_Number = 2;
				}else if(CarPlayer.MaxComboNumber >= mTuiTuOver.Grade_Target[0]){
					CarPlayer.Stars_Number = 1;
				}else{
					CarPlayer.Victory_and_Failure = 2;
				}
			}else{
				CarPlayer.Victory_and_Failure = 2;
			}
			CarPlayer.PlayBestResults = CarPlayer.MaxComboNumber;
		}
		
		// Everything below runs only on a win. The stars saved earlier are read first, so the new
		// result can be compared with the previous best.
		if(CarPlayer.Victory_and_Failure == 1){
			// Star records are keyed as "big_small", for example "2_4". The achievement ID uses a
			// dash, as in "guanka2-4".
			int StarNumber = GuanKaInfo.GetStarsNumber(""+ SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID);
			if(CarPlayer.Stars_Number == 3){
				string IDName = "guanka" + SetCheckpointInit1.Big_Checkpoint_ID + "-" + SetCheckpointInit1.Small_Checkpoint_ID;
				AchievementInfo.SetAchievement(IDName,1);
				
				// The gem bonus is paid only the first time a level reaches three stars. SC3x
				// tells the UI whether it was paid this time.
				if(StarNumber != 3){
					int gem = GoldInfo.GetGem() + UILevelView.RewardStarNum3;
					TUITU_UIManager.SC3x = true;
					GoldInfo.SetGem(gem);
				}else{
					TUITU_UIManager.SC3x = false;
				}
			}
			
			// Stars are saved only when they beat the stored value, so a worse replay never lowers
			// the record.
			if(CarPlayer.Stars_Number > StarNumber){
				GuanKaInfo.SetStarsNumber(""+ SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID,CarPlayer.Stars_Number);
				//第10关由下面的通关奖励解锁下一章，已解锁的章节不回退
				if(GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10 && SetCheckpointInit1.Small_Checkpoint_ID < 10 && SetCheckpointInit1.Big_Checkpoint_ID == GuanKaInfo.GetGuankaMaxSchedule()){
					if(SetCheckpointInit1.Big_Checkpoint_ID < 5){
						if(GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27){
							GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID+1);
						}
					}	
				}
			}
			
			// True only when the cleared level is the frontier level, meaning the furthest chapter
			// and its furthest unlocked level. Replays of other levels go to the repeat reward
			// instead.
			if(SetCheckpointInit1.Big_Checkpoint_ID == GuanKaInfo.GetGuankaMaxSchedule()
				&& SetCheckpointInit1.Small_Checkpoint_ID == GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID)){
				// 获取通关奖励
				TUITU_UIManager.IsNew = true;
				// Reward icon "1" pays gold and "2" pays gems. Values are parsed from strings, and
				// one or two reward slots are handled.
				if(UILevelView.RewardNumber == 1){
					if(UILevelView.RewardIconName[0] == "1"){
						int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[0]);
						GoldInfo.SetGold(gold);
					}else if(UILevelView.RewardIconName[0] == "2"){
						int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[0]);
						GoldInfo.SetGem(gem);
					}
				}else if(UILevelView.RewardNumber == 2){
					if(UILevelView.RewardIconName[0] == "1"){
						int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[0]);
						GoldInfo.SetGold(gold);
					}else if(UILevelView.RewardIconName[0] == "2"){
						int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[0]);
						GoldInfo.SetGem(gem);
					}
					if(UILevelView.RewardIconName[1] == "1"){
						int gold = GoldInfo.GetGold() + int.Parse(UILevelView.RewardValue[1]);
						GoldInfo.SetGold(gold);
					}else if(UILevelView.RewardIconName[1] == "2"){
						int gem = GoldInfo.GetGem() + int.Parse(UILevelView.RewardValue[1]);
						GoldInfo.SetGem(gem);
					}
				}
				// Clearing level 10 does not move the level pointer. Instead the chapter advances,
				// but only with at least 27 stars and below chapter 5.
				if(GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10)
				{
					if(SetCheckpointInit1.Big_Checkpoint_ID < 5)
					{ 
						if(GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
						{
							GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID+1);
						}
					}	
				}
				else
				{
					// Any other frontier clear unlocks the next level. For example, clearing 2_4
					// moves chapter 2's pointer to 5.
					GuanKaInfo.SetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID,SetCheckpointInit1.Small_Checkpoint_ID + 1);
				}
			}else{
				// Won replays that are not the frontier level pay a fixed gold amount.
				int gold = GoldInfo.GetGold() + UILevelView.RepeatRewardNum;
				GoldInfo.SetGold(gold);
			}
		}
	}
}
