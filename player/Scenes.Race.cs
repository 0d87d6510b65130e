// The races: the parts common to "GAMEPLAYER", "TUITU" and "XINSHOU" (the player car, the HUD, the
// road's managers, the cameras), the endless race "GAMEPLAYER", the map scenes "GAMEPLAYER1".."5"
// that MapsManager adds (the road's trigger zones), and the prefabs loaded by name ("zidan",
// "baozha"). Lanes lie at x = -3.2, 0, 3.2, 6.4 (CreateNPCCarManager's lane × 3.2); the car starts
// at x 0 and drives along +z on the ground plane.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// What RaceCommon built, for the race scenes to adjust.
        internal sealed class RaceParts
        {
            /// <summary>
            /// Each field holds an object or component that RaceCommon has already built and
            /// configured, so a race scene can adjust it after the call.
            /// </summary>
            public CarPlayer Car;
            public GamePlayerUIManager Hud;
            public MapsManager Maps;
            public CreatePropManager Props;
            public CreateNPCCarManager Traffic;
            public GameObject UICamera;
        }

        /// <summary>
        /// Read on each access. Every per-car array below is sized by it, so index i means the same
        /// car in CarInof.CarAttribute, car_speed, Max_Tiem, combo_size, ShadowSizeVector3 and
        /// CarID_Obj.
        /// </summary>
        static int CarCount { get { return CarInof.CarAttribute.Length; } }
        /// <summary>
        /// One constant sets the lane spacing, the car's RL_Distance and the zone widths, so
        /// changing it keeps them in step. Lane k's centre is at x = (k - 1) × 3.2.
        /// </summary>
        const float LaneWidth = 3.2f;

        static void RegisterRace()
        {
            Engine.RegisterScene("GAMEPLAYER", Gameplayer);
            for (int i = 1; i <= 5; i++)
            {
                // Copies the loop counter so each lambda keeps its own map. A C# for loop shares
                // one variable across iterations, so capturing i would give every scene the value
                // 6 once the loop had ended.
                int map = i;
                Engine.RegisterScene("GAMEPLAYER" + map, () => MapScene(map));
            }
            // The bullet prefab gets a trigger box 1 wide, 2 high and 6 long, raised 1 so it sits
            // above the ground. The kinematic Rigidbody lets the box raise trigger events without
            // physics moving it.
            Engine.RegisterPrefab("zidan", go =>
            {
                go.AddComponent<BulletMove>();
                RaceTrigger(go, new Vector3(0, 1, 0), new Vector3(1, 2, 6));
                go.AddComponent<Rigidbody>().isKinematic = true;
            });
            // The explosion prefab carries only a particle system and DestroyGold.
            Engine.RegisterPrefab("baozha", go =>
            {
                go.AddComponent<ParticleSystem>();
                go.AddComponent<DestroyGold>();
            });
        }

        /// The endless race: the common parts (UIManager.GameModel 1) with the random task, its
        /// "done" label and the collection's figures and medals.
        static void Gameplayer()
        {
            // The endless race passes 1, so the car's GameModel becomes 0.
            RaceParts r = RaceCommon(1);
            Obj<RandomTask>("RandomTask");
            r.Hud.TaskUIYES.gameObject.AddComponent<RandomTaskYes>();
            CollectionManager cm = Obj<CollectionManager>("CollectionManager");
            cm.PlayerCar = r.Car.transform;
            cm.FigObjs = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // Copied for the same reason as map above: the prefab builder must see this
                // iteration's value, not the shared counter.
                int id = i;
                cm.FigObjs[i] = Engine.Prefab("Fig" + i, go =>
                {
                    RaceZone(go, Vector3.zero, new Vector3(1.5f, 4, 1.5f));
                    go.AddComponent<A_收集图>().ID = id;
                    A_销毁物体 d = go.AddComponent<A_销毁物体>();
                    d.要销毁的物体 = go;
                    d.Index = 1;
                    go.AddComponent<DestroyGold>();
                });
            }
            // The medal gets a plain trigger on layer 16, not a RaceZone. So unlike the figures,
            // it has no TriggerObject reacting to the player car.
            cm.Medal = Engine.Prefab("Medal", go =>
            {
                go.layer = 16;
                RaceTrigger(go, Vector3.zero, new Vector3(1.5f, 4, 1.5f));
                go.AddComponent<DestroyGold>();
            });
        }

        /// Builds what the three races share. gameModel is UIManager.GameModel (1 endless, 2 story
        /// level, 3 tutorial); MapsManager.GameModel becomes gameModel - 1 (it adds "GAMEPLAYER1".."5"
        /// at random for 1, "GAMEPLAYER" + SetCheckpointInit1.Big_Checkpoint_ID for 2, "GAMEPLAYER1"
        /// for 3) and CarPlayer.GameModel 0 for the endless race, 1 otherwise (time counts up).
        /// Callers get: the player car (tag Player, layer 9, CharacterController; children
        /// CameraPos, CarID_Obj[12] each with "pos" = gun (GunAnimation, ShootingManager), the
        /// CarController box with its kinematic Rigidbody, ComboObj (ComboCollider),
        /// CarBoxColider_Obj (CarController1), propui), the HUD GamePlayerUIManager with its panels
        /// (321-go, pause, rebirth, result GameOverUI, buy panels m_UIGold/m_UIGold1, stamina
        /// m_BuyTiLi, loading m_UILoading, TweenProgressSprite, EffrctRoot; the story's VictoryUI with
        /// StarsUI[3] and FailureUI hidden, its Star1..3 labels blank), MapsManager with Skys[5],
        /// CreatePropManager, CreateNPCCarManager with three traffic prefabs, "Main Camera"
        /// (MainCamera, MotionBlur), "UICamera", "daoju", PayMoney. They may add their own roots
        /// and change any of these afterwards.
        internal static RaceParts RaceCommon(int gameModel)
        {
            // The order below matters. RacePlayerCar creates the CreateNPCCarManager that is read
            // back further down, and the prefab builders reuse the lane constant.
            RaceParts r = new RaceParts();

            GameObject cam = Obj("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            MotionBlur blur = cam.AddComponent<MotionBlur>();
            blur.enabled = false;
            cam.transform.position = new Vector3(1.6f, 6, -8);
            r.UICamera = Obj("UICamera");
            r.UICamera.AddComponent<Camera>();
            r.UICamera.AddComponent<UICamera>();
            // The AudioSource is named "daoju", the name the map scenes' sound zones give as their
            // sound.
            Obj<AudioSource>("daoju");
            Obj<PayMoney>("PayMoney");

            // The shared MotionBlur is built before the car so the car can hold a reference to it.
            r.Car = RacePlayerCar(gameModel, blur);
            r.Hud = RaceHud();
            // The sky and light rig that follows the car along the road.
            Obj<CameraPos>("SkyRig").FollowPos = r.Car.transform.Find("CameraPos");

            MapsManager maps = Obj<MapsManager>("MapsManager");
            // The doc comment above gives the meanings of 1, 2 and 3. Passing any other value
            // makes MapsManager.GameModel that value minus 1.
            maps.GameModel = gameModel - 1;
            maps.Skys = new GameObject[5];
            for (int i = 0; i < 5; i++) maps.Skys[i] = Obj("Sky" + (i + 1), maps.gameObject, false);
            r.Maps = maps;

            // The car's own manager, created inside RacePlayerCar. Reading it here instead of
            // making a second one means the car and the race share one traffic spawner.
            CreateNPCCarManager npc = r.Car.MyCreateNPCManager;
            npc.PlayerCar = r.Car.transform;
            npc.InitLeng = 1000;
            npc.CarSpace = 100;
            npc.CarModel = new GameObject[3];
            // NPCCar1..3 share RaceTrafficCar, so they differ only by name.
            for (int i = 0; i < 3; i++) npc.CarModel[i] = Engine.Prefab("NPCCar" + (i + 1), RaceTrafficCar);
            r.Traffic = npc;

            CreatePropManager props = Obj<CreatePropManager>("CreatePropManager");
            props.PlayerCar = r.Car.transform;
            props.PropSpace = 500;
            props.PropGoldSpace = 50;
            props.PropAddSpeedTrigger = new GameObject[2];
            for (int i = 0; i < 2; i++)
                props.PropAddSpeedTrigger[i] = Engine.Prefab("PropAddSpeed" + i, go =>
                {
                    RaceSpeedPad(go, Vector3.zero);
                    go.AddComponent<DestroyGold>();
                });
            props.PropGold = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Gives 5 coins for PropGold0 and 10 for PropGold1. At 4 apart, the rows run z
                // 0..16 and z 0..36.
                int n = 5 + 5 * i;
                props.PropGold[i] = Engine.Prefab("PropGold" + i, go =>
                {
                    for (int k = 0; k < n; k++) RaceCoin(go, new Vector3(0, 0, k * 4));
                    go.AddComponent<DestroyGold>();
                });
            }
            props.AngerValueGold = Engine.Prefab("AngerValueGold", go =>
            {
                // Lanes -1..2 give x = -3.2, 0, 3.2 and 6.4, the four lane centres. Each lane gets
                // 10 coins at z = 20, 28, … 92, so the prefab holds 40 coins.
                for (int lane = -1; lane <= 2; lane++)
                    for (int k = 0; k < 10; k++) RaceCoin(go, new Vector3(lane * LaneWidth, 0, 20 + k * 8));
                go.AddComponent<DestroyGold>().z = 200;
            });
            props.GoldBullionObj = Engine.Prefab("GoldBullion", go =>
            {
                // A bullion block is a RaceZone, so it reacts when the player car enters. It also
                // carries the A_金砖 behaviour.
                go.layer = 13;
                RaceZone(go, Vector3.zero, new Vector3(1.5f, 4, 1.5f));
                go.AddComponent<A_金砖>();
                go.AddComponent<DestroyGold>();
            });
            r.Props = props;
            return r;
        }

        static CarPlayer RacePlayerCar(int gameModel, MotionBlur blur)
        {
            GameObject p = Obj("PlayerCar");
            p.tag = "Player";
            p.layer = 9;
            CharacterController cc = p.AddComponent<CharacterController>();
            cc.center = new Vector3(0, 1, 0);
            cc.radius = 0.9f;
            cc.height = 2;
            CarPlayer cp = p.AddComponent<CarPlayer>();
            // Endless mode (1) maps to 0. Story (2) and tutorial (3) both map to 1.
            cp.GameModel = gameModel == 1 ? 0 : 1;
            cp.RL_Distance = LaneWidth;
            cp.FX_Speed = 20;
            cp.motionblur = blur;
            cp.MaxCarSpeed = new float[] { 0, 0, 120 };   // [0] stop after the end, [1] set in Start, [2] boost
            // RaceFill gives each car the same 30.
            cp.Max_Tiem = RaceFill(CarCount, 30f);
            cp.car_speed = new float[CarCount];     // each car's base speed in CarInof's table
            // Takes the first comma item of the second '|' field of the car's attribute string.
            // float.Parse uses the current culture, which Host.Start sets to invariant, so a point
            // decimal parses. A string with no '|' throws here.
            for (int i = 0; i < CarCount; i++) cp.car_speed[i] = float.Parse(CarInof.CarAttribute[i].Split('|')[1].Split(',')[0]);
            cp.combo_size = RaceFill(CarCount, 1f);
            cp.ShadowSizeVector3 = new Vector3[CarCount];
            for (int i = 0; i < CarCount; i++) cp.ShadowSizeVector3[i] = Vector3.one;
            // These thresholds match the HUD's ComboReward labels set from the same list in
            // RaceHud. Change both together.
            cp.ComboRewardID = new[] { 5, 10, 20, 30 };
            cp.PilotSX = new float[8];
            cp.PorpTextures = new Texture[4];
            // Four 1×1 textures give each slot a real texture.
            for (int i = 0; i < 4; i++) cp.PorpTextures[i] = new Texture2D(1, 1);
            cp.SpecialSkill_Gold = 1;
            cp.SpecialSkill_CollisionSpeedDrop = 0.5f;

            // The camera anchor is 6 behind the car. The SkyRig in RaceCommon looks it up by the
            // name "CameraPos", so renaming it breaks that link.
            Obj("CameraPos", p).transform.localPosition = new Vector3(0, 0, -6);
            cp.CarGmaeObj = Obj("CarGmaeObj", p).transform;
            cp.CarShadow = Obj("CarShadow", p).transform;
            cp.CarID_Obj = new GameObject[CarCount];
            for (int i = 0; i < CarCount; i++)
            {
                // CarID_Obj[i] is "Car" + (i + 1), so slot 0 is Car1.
                GameObject car = cp.CarID_Obj[i] = Obj("Car" + (i + 1), p, false);
                GameObject gun = Obj("pos", car, false);
                gun.AddComponent<GunAnimation>();
                gun.AddComponent<ShootingManager>();
                // Gun mount offsets: the right mounts sit at x +1 and their left twins mirror them
                // at x -1. pos1 raises its pair 0.5 and sits level with the gun, while pos2
                // repeats the base pair's offset.
                Obj("hybrid_right", gun).transform.localPosition = new Vector3(1, 0, -1);
                Obj("hybrid_left", gun).transform.localPosition = new Vector3(-1, 0, -1);
                Obj("hybrid_right_pos1", gun).transform.localPosition = new Vector3(1, 0.5f, 0);
                Obj("hybrid_left_pos1", gun).transform.localPosition = new Vector3(-1, 0.5f, 0);
                Obj("hybrid_right_pos2", gun).transform.localPosition = new Vector3(1, 0, -1);
                Obj("hybrid_left_pos2", gun).transform.localPosition = new Vector3(-1, 0, -1);
            }

            // The car's body: picks up coins, bullion and medals, hits traffic and walls.
            CarController body = Obj<CarController>("CarController", p);
            // The body box is 1.8 wide and 4 long, centred 0.75 up. Traffic cars use the same 1.8
            // × 1.5 × 4 size for their solid box.
            RaceTrigger(body.gameObject, new Vector3(0, 0.75f, 0), new Vector3(1.8f, 1.5f, 4));
            body.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            body.carplayer = cp;
            // The near-miss box, out to the next lanes; on while the car changes lane.
            GameObject combo = Obj("ComboObj", p, false);
            combo.AddComponent<ComboCollider>();
            // Half-width 4.2 reaches past the next lane's centre at 3.2 by 1.0, which is more than
            // a traffic car's half-width of 0.9. The body's own half-width of 0.9 stops short of
            // that car's near edge at 2.3. Example: with the car at x 0 and traffic at x 3.2, only
            // this box overlaps the traffic.
            RaceTrigger(combo, new Vector3(0, 0.75f, 0), new Vector3(8.4f, 1.5f, 6));
            combo.AddComponent<Rigidbody>().isKinematic = true;
            // The car and its body share one combo object, so switching it on from either side
            // affects the same box.
            cp.ComboObj = body.ComboObj = combo;
            // The invincible car's box; on while invincible.
            GameObject shield = Obj("CarBoxColider_Obj", p, false);
            shield.AddComponent<CarController1>();
            // RaceTrigger returns the new BoxCollider, so the car keeps that collider as well as
            // its object.
            cp.CarBoxColider = RaceTrigger(shield, new Vector3(0, 1, 0), new Vector3(1.8f, 2, 4));
            shield.AddComponent<Rigidbody>().isKinematic = true;
            cp.CarBoxColider_Obj = shield;

            cp.propui = Obj<PropUI>("propui", p, false);
            cp.PorpUI = Obj("PorpUI", cp.propui.gameObject);
            cp.PorpUI.AddComponent<MeshRenderer>();
            cp.ZPScore3D = Engine.Prefab("ZPScore3D", RaceScorePopup);
            cp.MaxZPScore3D = Engine.Prefab("MaxZPScore3D", RaceScorePopup);
            // Created at the scene root, not under the car. RaceCommon then fills in its player,
            // spacing and models.
            cp.MyCreateNPCManager = Obj<CreateNPCCarManager>("CreateNPCCarManager");

            // None of the effect fields below is assigned in this method. They are read only after
            // Engine.Fill(cp) has run, and the same order holds for body and GoldEffect.
            Engine.Fill(cp);
            foreach (GameObject fx in new[] { cp.CarAddSpeedEffect, cp.CarAddSpeedEffect1, cp.CarAddSpeedEffect2,
                cp.CarAddSpeedEffect3, cp.CarAddSpeedEffect4, cp.CamearCarGoldEffect, cp.CarGoldEffect, cp.CarDownEffect,
                cp.InvincibleEffect, cp.ProtectCarEffect, cp.CarAddSpeedProp, cp.CarAddTimeEffect.gameObject, cp.AddGoldEffect.gameObject })
                fx.SetActive(false);
            Engine.Fill(body);
            body.GoldEffect.gameObject.SetActive(false);
            return cp;
        }

        static GamePlayerUIManager RaceHud()
        {
            GamePlayerUIManager gp = Obj<GamePlayerUIManager>("GamePlayerUI");
            GameObject ui = gp.gameObject;
            gp.lb_321go = new UISprite[4];
            string[] go321 = { "3", "2", "1", "GO" };
            for (int i = 0; i < 4; i++)
            {
                gp.lb_321go[i] = Obj<UISprite>("321go_" + go321[i], ui, false);
                // Each countdown sprite's name is the same string as its object suffix: "3", "2",
                // "1", "GO".
                gp.lb_321go[i].spriteName = go321[i];
            }
            gp.Go321AudioClip = new AudioSource[4];
            for (int i = 0; i < 4; i++) gp.Go321AudioClip[i] = Obj<AudioSource>("Go321Audio" + i, ui);
            gp.Go321 = new bool[4];

            gp.ComboReward_lb = new UILabel[4];
            gp.IsComboReward = new bool[4];
            // Keep this list in step with CarPlayer.ComboRewardID in RacePlayerCar. Reward i here
            // is labelled "5 Combo!", "10 Combo!" and so on.
            int[] rewards = { 5, 10, 20, 30 };
            for (int i = 0; i < 4; i++)
            {
                gp.ComboReward_lb[i] = Obj<UILabel>("ComboReward" + i, ui, false);
                gp.ComboReward_lb[i].text = rewards[i] + " Combo!";
            }
            gp.Combo_lb = Obj<UILabel>("Combo_lb", ui, false);
            gp.ComboScale = gp.Combo_lb.gameObject.AddComponent<TweenScale>();
            gp.ComboScale.enabled = false;
            gp.Anger_btn = Obj<UIButton>("Anger_btn", ui, false);
            gp.ComboBtnScale = gp.Anger_btn.gameObject.AddComponent<TweenScale>();
            gp.ComboBtnScale.enabled = false;
            gp.ComboEffect = Obj("ComboEffect", ui, false);
            gp.AngerEff = Obj<ParticleSystem>("AngerEff", ui, false);
            gp.TimeCountDownTimeUI = Obj<UISprite>("TimeCountDownTimeUI", ui, false);
            gp.TaskUIYES = Obj<UILabel>("TaskUIYES", ui, false);
            // The fixed "task done" text that Gameplayer's RandomTaskYes is attached to.
            gp.TaskUIYES.text = "任务完成";
            gp.TaskTieXiao = Obj("TaskTieXiao", ui, false);
            gp.NPCUI = Obj<UISprite>("NPCUI", ui, false);

            gp.AddSpeedBtn = Obj<UIButton>("AddSpeedBtn", ui);
            gp.AddSpeedNum = Obj<UILabel>("AddSpeedNum", gp.AddSpeedBtn.gameObject);
            // Each power button has a child sprite named "Buy", showing "Diamonds".
            Obj<UISprite>("Buy", gp.AddSpeedBtn.gameObject, false).spriteName = "Diamonds";
            gp.GunBtn = Obj<UIButton>("GunBtn", ui);
            gp.GunBtnNum = Obj<UILabel>("GunBtnNum", gp.GunBtn.gameObject);
            Obj<UISprite>("Buy", gp.GunBtn.gameObject, false).spriteName = "Diamonds";

            gp.FigRoot = Obj("FigRoot", ui, false);
            gp.FigsObj = new GameObject[4];
            for (int i = 0; i < 4; i++) gp.FigsObj[i] = Obj("Fig" + i, gp.FigRoot);

            // Pause.
            gp.SotpBJ = Obj<UISprite>("SotpBJ", ui, false);
            gp.Back_btn = Obj<UIButton>("Back_btn", gp.SotpBJ.gameObject);
            gp.Continue_btn = Obj<UIButton>("Continue_btn", gp.SotpBJ.gameObject);
            gp.Restart_btn = Obj<UIButton>("Restart_btn", gp.SotpBJ.gameObject);

            // Rebirth.
            gp.RebirthUI = Obj("RebirthUI", ui, false);
            gp.RebirthBtn = Obj<UIButton>("RebirthBtn", gp.RebirthUI);
            gp.RebirthIcon = Obj<UISprite>("RebirthIcon", gp.RebirthUI);
            gp.RebirthNum = Obj<UILabel>("RebirthNum", gp.RebirthUI);
            gp.RebirthCloseBtn = Obj<UIButton>("RebirthCloseBtn", gp.RebirthUI);

            // The result.
            GameObject over = gp.GameOverUI = Obj("GameOverUI", ui, false);
            gp.StartGameBtn = Obj<UIButton>("StartGameBtn", over);
            gp.RestartBtn = Obj<UIButton>("RestartBtn", over);
            gp.GoldNumberUI = Obj<UILabel>("GoldNumberUI", over);
            gp.ScoreUI = Obj<UILabel>("ScoreUI", over);
            gp.ComboUI = Obj<UILabel>("ComboUI", over);
            gp.MaxComboUI = Obj<UILabel>("MaxComboUI", over);
            gp.HistoryMaxScoreUI = Obj<UILabel>("HistoryMaxScoreUI", over);
            gp.PilotIcon = Obj<UISprite>("PilotIcon", over);
            gp.ScoreUIObj = Obj("ScoreUIObj", over);
            gp.GrossScoreUI = Obj<UILabel>("GrossScoreUI", gp.ScoreUIObj);
            gp.m_TweenProgressSprite = RaceProgressBar(over);
            gp.VictoryUI = Obj("VictoryUI", ui, false);
            gp.FailureUI = Obj("FailureUI", ui, false);
            gp.StarsUI = new GameObject[3];
            // The stars are named Star0..Star2 under VictoryUI.
            for (int i = 0; i < 3; i++) gp.StarsUI[i] = Obj("Star" + i, gp.VictoryUI);

            gp.m_UIGold = Obj<GamePlayerBuyGold>("m_UIGold", ui, false);
            gp.m_UIGold.m_UIBuyGem = Obj<UIBuyGem>("m_UIBuyGem", gp.m_UIGold.gameObject, false);
            gp.m_UIGold.BackBtn = Obj<UIButton>("GemBackBtn", gp.m_UIGold.gameObject);
            gp.m_UIGold1 = Obj<GamePlayerBuyGold1>("m_UIGold1", ui, false);
            gp.m_UIGold1.m_UIBuyGold = Obj<UIBuyGold>("m_UIBuyGold", gp.m_UIGold1.gameObject, false);
            gp.m_UIGold1.BackBtn = Obj<UIButton>("GoldBackBtn", gp.m_UIGold1.gameObject);
            // Five gem types and five gold types. Type i is the index, and each type gets its own
            // UIButton as BuyBtn.
            for (int i = 0; i < 5; i++)
            {
                UIPlayGenType gem = Obj<UIPlayGenType>("GemType" + i, gp.m_UIGold.m_UIBuyGem.gameObject);
                gem.Type = i;
                gem.BuyBtn = gem.gameObject.AddComponent<UIButton>();
                UIPlayGoldType gold = Obj<UIPlayGoldType>("GoldType" + i, gp.m_UIGold1.m_UIBuyGold.gameObject);
                gold.Type = i;
                gold.BuyBtn = gold.gameObject.AddComponent<UIButton>();
            }
            gp.m_BuyTiLi = Obj<UIBuyTiLi>("m_BuyTiLi", ui, false);
            gp.m_BuyTiLi.BackBtn = Obj<UIButton>("TiLiBackBtn", gp.m_BuyTiLi.gameObject);
            gp.m_BuyTiLi.BuyBtn = Obj<UIButton>("TiLiBuyBtn", gp.m_BuyTiLi.gameObject);
            gp.m_UILoading = Obj<UILoading>("m_UILoading", ui, false);
            gp.effectroot = Obj<EffrctRoot>("EffrctRoot", ui);
            // The HUD's decor: the anger spark that flies to its end and hides, a rocking needle.
            Obj("AngerEnd", ui).transform.localPosition = new Vector3(0, 0.5f, 0);
            // AngerEnd is found by name, so it must be created first, as it is on the line above.
            Obj<AngerMove>("AngerMove", ui).endPos = ui.transform.Find("AngerEnd");
            Obj<CarRotation>("CarRotation", ui).transform.eulerAngles = new Vector3(0, 0, 180);

            Engine.Fill(gp);
            // The effect root is filled separately after the HUD. Its AngerButtonEff is only read
            // after this fill.
            Engine.Fill(gp.effectroot);
            gp.effectroot.AngerButtonEff.SetActive(false);
            return gp;
        }

        /// A result panel's experience bar, its slider empty until the result fills it.
        static TweenProgressSprite RaceProgressBar(GameObject panel)
        {
            TweenProgressSprite bar = Obj<TweenProgressSprite>("m_TweenProgressSprite", panel);
            bar.mUIslider = Obj<UISlider>("mUIslider", bar.gameObject);
            // Starts at 0 so a result screen shows an empty bar until it is filled.
            bar.mUIslider.value = 0;
            return bar;
        }

        static void RaceTrafficCar(GameObject go)
        {
            // Traffic is tagged "MonsterCar" on layer 8. Its box is solid, not a trigger, so the
            // player's trigger boxes detect it.
            go.tag = "MonsterCar";
            go.layer = 8;
            go.AddComponent<CarNPCMove>();
            go.AddComponent<BoxCollider>().size = new Vector3(1.8f, 1.5f, 4);
        }

        static void RaceScorePopup(GameObject go)
        {
            // The score popup's label is a child named "ScoreLB", assigned to PZScore.
            go.AddComponent<PZScore>().ScoreLB = Obj<UILabel>("ScoreLB", go);
        }

        static void RaceCoin(GameObject parent, Vector3 at)
        {
            GameObject c = Obj("jinbi", parent);
            c.transform.localPosition = at;
            c.tag = "jinbi";
            c.layer = 10;
            c.AddComponent<GoldRotation>();
            RaceTrigger(c, new Vector3(0, 1, 0), new Vector3(1, 1, 1));
        }

        /// <summary>
        /// The returned collider lets callers keep a reference, as the car does for CarBoxColider.
        /// </summary>
        static BoxCollider RaceTrigger(GameObject go, Vector3 center, Vector3 size)
        {
            BoxCollider b = go.AddComponent<BoxCollider>();
            b.isTrigger = true;
            b.center = center;
            b.size = size;
            return b;
        }

        /// A zone: a trigger box that acts when the player car (layer 9) enters it.
        static TriggerObject RaceZone(GameObject go, Vector3 center, Vector3 size)
        {
            RaceTrigger(go, center, size);
            TriggerObject t = go.AddComponent<TriggerObject>();
            // TriggerObject is set to its default trigger. C_判断进入区域 is added after the box so the
            // object already has its collider.
            t.defaultTrigger = true;
            go.AddComponent<C_判断进入区域>();
            return t;
        }

        static void RaceSpeedPad(GameObject go, Vector3 at)
        {
            go.transform.localPosition = at;
            RaceZone(go, new Vector3(0, 0.5f, 0), new Vector3(2.4f, 1, 6));
            go.AddComponent<A_加速行驶>();
        }

        /// <summary>
        /// Returns n copies of v. n = 0 gives an empty array.
        /// </summary>
        static float[] RaceFill(int n, float v)
        {
            float[] a = new float[n];
            for (int i = 0; i < n; i++) a[i] = v;
            return a;
        }

        /// A map scene: two road chunks of 1000, each moved 1000 past the other when the car
        /// reaches its end. Lanes 0..3 lie at x -3.2, 0, 3.2, 6.4; the car starts in lane 1. The
        /// first chunk holds a roadside sign shown (50), the windmill turning (100) and stopping
        /// (900), the zone that sets the next gas station (500), random prop boxes in lane 1 (300)
        /// and lane 2 (200) and an obstacle in lane 0 (800); the second a row of traffic (50), a speed pad in
        /// lane 1 (300), a gun pickup in lane 2 (600), an obstacle in lane 0 (800), and the blur on
        /// (100) and off (900).
        static void MapScene(int map)
        {
            GameObject root = Obj("Map" + map);
            Animation windmill = Obj<Animation>("Windmill", root);
            // The clip is named "turn" and the object "Windmill". The TurnWindmill and
            // StopWindmill zones below refer to both by these strings, so they must match.
            windmill.AddClip(new AnimationClip { length = 5 }, "turn");
            GameObject station = Engine.Prefab("GasStation", go =>
            {
                // The station zone is 14 wide, centred 1.6 to the side. That covers more than the
                // 12.8 spanned by the four lanes' edges.
                RaceZone(go, new Vector3(LaneWidth / 2, 1, 0), new Vector3(14, 2, 10));
                go.AddComponent<A_增加时间>();
                // Plays the sound named "daoju", the AudioSource that RaceCommon creates under
                // that name.
                go.AddComponent<A_播放音乐>().音效的名字 = "daoju";
                go.AddComponent<DestroyGold>();
            });
            GameObject effect = Engine.Prefab("PropEffect", go => go.AddComponent<DestroyGold>());
            for (int c = 0; c < 2; c++)
            {
                GameObject chunk = Obj("Road" + (c + 1), root);
                // Chunks start at z 0 and 1000, so the second one begins where the first ends.
                chunk.transform.position = new Vector3(0, 0, c * 1000);
                // The move zone sits at local z 995 and spans four lanes, so the car enters it 5
                // before its chunk's end whatever lane it drives in.
                A_移动地图位置 move = RoadZone("MoveMap", chunk, 0, 995, 4).gameObject.AddComponent<A_移动地图位置>();
                move.移动的地图 = chunk.transform;
                // Both chunks get an obstacle in lane 0 at 800. It is destroyed after a delay of 2
                // with Index 1.
                GameObject block = RoadZone("Obstacle", chunk, 0, 800, 1).gameObject;
                block.AddComponent<A_减速>();
                A_销毁物体 gone = block.AddComponent<A_销毁物体>();
                gone.要销毁的物体 = block;
                gone.延迟销毁时间 = 2;
                gone.Index = 1;
                if (c == 0)
                {
                    GameObject sign = Obj("Sign", chunk, false);
                    RoadZone("ShowSign", chunk, 0, 50, 4).gameObject.AddComponent<A_显示隐藏物品>().显示的物品 = sign;
                    A_播放动画 turn = RoadZone("TurnWindmill", chunk, 0, 100, 4).gameObject.AddComponent<A_播放动画>();
                    turn.对象名称 = "Windmill";
                    turn.动画名称 = "turn";
                    RoadZone("StopWindmill", chunk, 0, 900, 4).gameObject.AddComponent<A_停止动画>().对象名称 = "Windmill";
                    RoadZone("CreateGasStation", chunk, 0, 500, 4).gameObject.AddComponent<A_创建加油站>().模型 = station;
                    for (int lane = 1; lane <= 2; lane++)
                    {
                        // Lane 1 gives z 400 - 100 = 300, and lane 2 gives z 200.
                        GameObject box = RoadZone("RandomProp", chunk, lane, 400 - 100 * lane, 1).gameObject;
                        box.AddComponent<A_随机道具>().道具特效 = effect;
                        box.AddComponent<A_播放音乐>().音效的名字 = "daoju";
                    }
                }
                else
                {
                    A_创造NPC cars = RoadZone("CreateNPC", chunk, 0, 50, 4).gameObject.AddComponent<A_创造NPC>();
                    // This chunk's traffic row uses only NPCCar1 and NPCCar2, built with the same
                    // RaceTrafficCar setup as the race's own traffic.
                    cars.最大距离 = 150;
                    cars.汽车模型 = new[] { Engine.Prefab("NPCCar1", RaceTrafficCar), Engine.Prefab("NPCCar2", RaceTrafficCar) };
                    RoadZone("SpeedPad", chunk, 1, 300, 1).gameObject.AddComponent<A_加速行驶>();
                    RoadZone("GunProp", chunk, 2, 600, 1).gameObject.AddComponent<A_枪道具>();
                    RoadZone("BlurOn", chunk, 0, 100, 4).gameObject.AddComponent<A_开启或关闭模糊效果>().是否开启模糊效果 = true;
                    // Left with its flag at the default, so this zone turns the blur off where
                    // BlurOn turned it on.
                    RoadZone("BlurOff", chunk, 0, 900, 4).gameObject.AddComponent<A_开启或关闭模糊效果>();
                }
            }
        }

        /// A zone on a road chunk: in one lane at z, or across `lanes` lanes from that one.
        static TriggerObject RoadZone(string name, GameObject chunk, int lane, float z, int lanes)
        {
            GameObject go = Obj(name, chunk);
            // Lane 0 goes to x -3.2, lane 1 to 0, lane 2 to 3.2 and lane 3 to 6.4. z is local to
            // the chunk.
            go.transform.localPosition = new Vector3((lane - 1) * LaneWidth, 0, z);
            // The box starts at the given lane and spreads rightwards. For lanes = 4 the centre is
            // at +4.8 and the width is 12.0, so from lane 0 it spans x -4.4..7.6, 0.4 inside the
            // outer lanes' edges. For lanes = 1 it is 2.4 wide on the lane centre.
            return RaceZone(go, new Vector3((lanes - 1) * LaneWidth / 2, 1, 0), new Vector3(lanes * LaneWidth - 0.8f, 2, 6));
        }
    }
}
