// The menu's cars: the car shop, upgrades, skills, paint and one-key max (UIManager's screens, each
// hidden until its Open), the store's and the car panel's tab strips, UICarAdministrate, and the
// 3D car show (UI3DManager with the camera and TDCarManager's twelve car models, each with the
// material that the paint screen colours). The builder adds the arrays, the children the code finds
// by name, and puts each tutorial tip's button inside its tip.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the car screens in an order the wiring needs: the 3D show first, because its
        /// twelve car materials go into materials and are handed to the paint screen later on; the
        /// buy, upgrade, skill and paint screens are then finished before the store and car-panel
        /// tab managers receive references to them.
        /// </summary>
        static void UICars(UIManager uim)
        {
            //3D 展示：相机与十二辆车（TDCarManager.cars[i].id = i + 1，开始时都隐藏，当前车由 Start 显示）
            UI3DManager show = Obj<UI3DManager>("UI3DManager");
            TDCarManager carManager = Obj<TDCarManager>("TDCarManager", show.gameObject);
            carManager.cars = new System.Collections.Generic.List<UICarManager>();
            Material[] materials = new Material[12];
            for (int i = 0; i < 12; i++)
            {
                // Car i+1 is created hidden, like every car here, so index 0 of cars holds id 1
                // and index 11 holds id 12.
                UICarManager car = Obj<UICarManager>("Car" + (i + 1), carManager.gameObject, false);
                car.id = i + 1;
                car.m_frontLight = Obj("m_frontLight", car.gameObject).transform;
                car.m_backLight = Obj("m_backLight", car.gameObject).transform;
                // materials[i] is the material of the renderer just added to car id i+1; the same
                // array becomes color.CarMaterials, so paint index 0 belongs to car id 1.
                materials[i] = car.gameObject.AddComponent<MeshRenderer>().material;
                carManager.cars.Add(car);
            }
            show.m_TDCarManager = carManager;
            GameObject cam = Obj("TDCamera", show.gameObject);
            cam.AddComponent<Camera>();
            show.m_TDCameraController = cam.AddComponent<TDCameraController>();
            // The camera targets the common parent of all twelve cars, not any single car model.
            show.m_TDCameraController.target = carManager.gameObject;
            cam.AddComponent<TDCameraFingerSliderController>();
            Obj<CameraMove>("CameraMove", show.gameObject);
            EffectOpen effects = Obj<EffectOpen>("EffectOpen", show.gameObject);
            effects.Effects = new ParticleSystem[9];
            // Nine particle effects, Effect0 to Effect8, each created hidden under EffectOpen.
            for (int i = 0; i < 9; i++) effects.Effects[i] = Obj<ParticleSystem>("Effect" + i, effects.gameObject, false);

            //买车
            UICarService service = uim.m_UICarService;
            Engine.Fill(service);
            service.priceType = ObjArray("priceType", service.gameObject, 2);
            // Both confirm and cancel buttons are moved under m_ConfirmTips, so deactivating the
            // tip at the next steps hides the two buttons with it.
            service.m_ConfirmBtn.transform.parent = service.m_ConfirmTips.transform;
            service.m_CancelBtn.transform.parent = service.m_ConfirmTips.transform;
            service.m_ConfirmTips.SetActive(false);
            service.bj.SetActive(false);
            service.gameObject.SetActive(false);

            //升级
            UICarAttUpdate update = uim.m_UICarAttUpdate;
            // The upgrade screen's own object serves as its attribute view, and this is set before
            // Engine.Fill runs.
            update.m_updateAttView = update.gameObject; //车辆面板的"改装升级"页
            Engine.Fill(update);
            //三行共用一键满级区（m_btnMax 与 m_Max_lb）和满级标志
            GameObject oneKeyMax = Obj("m_1Max1", update.gameObject), allMax = Obj("m_1Max2", update.gameObject);
            // The max button and its label are moved under m_1Max1; every row then receives these
            // same two shared objects instead of its own copies.
            update.m_btnMax.transform.parent = oneKeyMax.transform;
            update.m_Max_lb.transform.parent = oneKeyMax.transform;
            UICarAttUpdateItem[] items = { update.m_maxSpeed, update.m_accelerate, update.m_capacity };
            for (int i = 0; i < 3; i++)
            {
                items[i].m_1Max1 = oneKeyMax;
                items[i].m_1Max2 = allMax;
                Engine.Fill(items[i]);
                // The type comes from the row's position: m_maxSpeed gets ItemType 1, m_accelerate
                // 2 and m_capacity 3. It is assigned after Engine.Fill.
                items[i].m_Type = (UICarAttUpdateItem.ItemType)(i + 1);
                // Each row has five price images for the current level and five for the next
                // level.
                items[i].UpdatePriceImage = ObjArray("UpdatePriceImage", items[i].gameObject, 5);
                items[i].NextUpdatePriceImage = ObjArray("NextUpdatePriceImage", items[i].gameObject, 5);
            }
            TutorialTips(update.NewProcessObj1, update.NewProcessBtn1, update.NewProcessObj2, update.NewProcessBtn2);
            update.gameObject.SetActive(false);

            //技能：六个技能（m_id 0..5），四个装备栏（豹子车 10 号四个都用）
            UICarSkillInfo skills = uim.m_UICarSkillInfo;
            skills.m_skillView = skills.gameObject; //车辆面板的"特殊技能"页
            Engine.Fill(skills);
            // m_allSkills must already be a list here, because this loop only adds to it; items
            // arrive with m_id 0 to 5 in list order.
            for (int i = 0; i < 6; i++)
            {
                UICarSkillItem item = Obj<UICarSkillItem>("UICarSkillItem" + i, skills.gameObject);
                item.m_id = i;
                skills.m_allSkills.Add(item);
            }
            skills.m_equipSkill = new UICarEquipSkill[4];
            for (int i = 0; i < 4; i++)
            {
                // Slot i gets SkillNumber i, so the slot's array index and its number always
                // match.
                skills.m_equipSkill[i] = Obj<UICarEquipSkill>("UICarEquipSkill" + i, skills.gameObject);
                skills.m_equipSkill[i].SkillNumber = i;
            }
            foreach (UISprite add in new[] { skills.AddAttribute1, skills.AddAttribute2, skills.AddAttribute3 })
                Obj<UILabel>("addnum", add.gameObject);
            TutorialTips(skills.NewProcessObj1, skills.NewProcessBtn1, skills.NewProcessObj2, skills.NewProcessBtn2);
            skills.gameObject.SetActive(false);

            //改色：四个颜色按钮，各有 YES（已选）、NO（未拥有）、xuanzhong（预览中）和名字
            UICarColorView color = uim.m_CarColorView;
            Engine.Fill(color);
            // The four paint buttons are gathered into an array so the loop below can index them;
            // button i is labelled "涂装" + (i + 1), e.g. i = 0 gives "涂装1".
            color.ModelingBtns = new[] { color.ModelingBtn1.gameObject, color.ModelingBtn2.gameObject,
                color.ModelingBtn3.gameObject, color.ModelingBtn4.gameObject };
            for (int i = 0; i < 4; i++)
            {
                Obj("YES", color.ModelingBtns[i], false);
                Obj("NO", color.ModelingBtns[i], false);
                Obj("xuanzhong", color.ModelingBtns[i], false);
                Obj<UILabel>("Label", color.ModelingBtns[i]).text = "涂装" + (i + 1);
            }
            // The buy button and its count are moved under BuyBJ, so hiding BuyBJ also hides both
            // of them.
            color.BuyBtn.transform.parent = color.BuyBJ.transform;
            color.BuyNum.transform.parent = color.BuyBJ.transform;
            color.BuyBJ.SetActive(false);
            color.CarMaterials = materials;
            TutorialTips(color.NewProcessObj1, color.NewProcessBtn1, color.NewProcessObj2, color.NewProcessBtn2);
            color.gameObject.SetActive(false);

            //商城的页签：买车、召唤、道具
            UIGameStore store = Obj<UIGameStore>("UIGameStore", uim.gameObject);
            // The three store pages are assigned before Engine.Fill; each tab button then gets its
            // own hidden "select" child.
            store.m_UICarService = service;
            store.m_UISummon = uim.m_UISummon;
            store.m_UIProp = uim.m_UIProp;
            Engine.Fill(store);
            foreach (UIButton b in new[] { store.CarBtn, store.SummonBtn, store.PropBtn }) Obj("select", b.gameObject, false);

            //车辆面板的页签：改装升级、特殊技能、改色、关闭（各页就是对应的界面）
            UICarAttAndSkillManager panel = Obj<UICarAttAndSkillManager>("UICarAttAndSkillManager", uim.gameObject);
            // The panel's three pages are the upgrade, skill and paint screens built above; its
            // select markers, content and BJ all start hidden.
            panel.m_carAttUpdate = update;
            panel.m_carSkillInfo = skills;
            panel.m_CarColorView = color;
            Engine.Fill(panel);
            foreach (GameObject go in new[] { panel.m_UpdateBtn_select, panel.m_SkillBtn_select, panel.m_CarColorBtn_select, panel.m_ContentGo, panel.BJ })
                go.SetActive(false);

            //车库管理：升级、改装、出售三页，开始都隐藏
            UICarAdministrate admin = Obj<UICarAdministrate>("UICarAdministrate", uim.gameObject);
            Engine.Fill(admin);
            // All three management panels start hidden.
            admin.m_LevelPanel.SetActive(false);
            admin.m_DefinePanel.SetActive(false);
            admin.m_SellPanel.SetActive(false);
        }
    }
}
