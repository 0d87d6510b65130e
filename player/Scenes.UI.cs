// The "UI" scene (the main menu): UIManager with its screens. Each part of the menu is built in
// its own file; UIManager's screens are its placeholders, which each part then adjusts.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void UI()
        {
            GameObject info = Obj("Info");
            foreach (System.Type t in new[] { typeof(CarInof), typeof(GoldInfo), typeof(Physicals), typeof(SkillInfo),
                typeof(DailyTasksInfo), typeof(GuanKaInfo), typeof(LVInfo), typeof(PropInfo), typeof(PackageInfo),
                typeof(linghangyuanInfo), typeof(CollectionInfo), typeof(choujiangInfo), typeof(SetupInfo),
                typeof(AchievementInfo), typeof(UserNameInfo) })
                info.AddComponent(t);
            Obj<PayMoney>("PayMoney");
            UIManager uim = Obj<UIManager>("UIManager");
            Engine.Fill(uim);
            UIMenu(uim);
            UICars(uim);
            UIShop(uim);
            UIServer(uim);
            UIStory(uim);
            UITutorial(uim);
            UIExtras(uim);
        }
    }
}
