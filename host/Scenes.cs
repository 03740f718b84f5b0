/*
 * Builds each scene in code from a table of name-to-builder pairs. A builder creates root
 * GameObjects, attaches controller components, fills the fields and list counts those controllers
 * rely on, and places panels as inactive children. Get pairs each builder with a later step that
 * adds a Wiring object, whose Awake binds any public Button field X to a public OnClick_X method
 * on the same component. Each button bound by Wire, whether from a builder or from Wiring, is
 * recorded in the shared wired list, which ButtonsOf queries. The program's own code reads the
 * onClick of some Button fields; those fields are found once by scanning method bodies and are
 * left to that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The scene table: for each scene name, its GameObjects with their components and only the
    /// Inspector values the code cannot run without. What else a scene held is supplied blank.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Key of the first builder in the table. Other builders also use table keys as values for
        /// scene-name fields, so Get can find a builder for them.
        /// </summary>
        public const string First = "Logo";

        /// <summary>
        /// Keys are matched exactly by the default case-sensitive comparer, and any name not listed
        /// here gets no builder from Get.
        /// </summary>
        private static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
        {
            [First] = Logo,
            ["S1_Title"] = Title,
            ["S2_Opening"] = Opening,
            ["S3_DefaultMember"] = DefaultMember,
            ["S4_Main"] = MainScene,
            ["S5_Training"] = Training,
            ["S6_Event"] = Event,
            ["S7_ExpExchange"] = ExpExchange,
            ["S8_CoachSelect"] = CoachSelect,
            ["S9_ManagerSelect"] = ManagerSelect,
            ["S10_Scout"] = Scout,
            ["S11_Contribute"] = Contribute,
            ["S12_Match"] = EnemyMatch,
            ["S13_EnemyTeam"] = EnemyTeam,
            ["S14_Draft"] = Draft,
            ["S15_DeleteMember"] = DeleteMember,
            ["S16_Others"] = Others,
            ["S17_Collection"] = Collection,
            ["S19_TutorialList"] = TutorialList,
            ["S20_MyTeam"] = MyTeam,
            ["S21_Ending"] = Ending,
            ["S22_MyTeamDetails"] = MyTeamDetail,
            ["S23_Tutorial"] = Tutorial,
            ["S24_CpuTeamSelect"] = CpuTeamSelect,
            ["S25_CpuTeam"] = CpuTeam,
            ["S26_CpuMatch"] = CpuMatch,
            ["S27_DeleteDuplicateMember"] = DeleteDuplicateMember,
            ["S28_ManagerReward"] = ManagerReward,
            ["S29_SchoolEntry"] = SchoolEntry,
            ["S30_SchoolEdit"] = SchoolEdit,
            ["S31_TournamentInformation"] = TournamentInformation,
            ["DbDataEdit"] = DbDataEdit,
        };

        public static Action Get(string name)
        {
            // Returns null for an unknown name. For a known name it returns a new action that runs
            // the builder and only then adds the Wiring object, so Wiring's Awake runs after the
            // builder's components and fields exist.
            return table.TryGetValue(name, out Action build) ? () => { build(); Add<Wiring>("Wiring"); } : null;
        }

        // The buttons the scenes wired, each with the component and handler it taps.
        private static readonly List<(Button Button, Component Target, string Handler)> wired = new List<(Button, Component, string)>();

        // The Button fields whose listeners the code adds itself: it reads their onClick.
        private static readonly HashSet<FieldInfo> listened = Listened();

        /// <summary>
        /// Walks every instruction that Program.Instructions yields while remembering the one
        /// before it. A field qualifies when a ldfld is followed, in the same method, by a call or
        /// callvirt resolving to a member named get_onClick. That is the IL shape of reading
        /// someField.onClick. Each token is resolved in the context of the method it came from.
        /// </summary>
        private static HashSet<FieldInfo> Listened()
        {
            HashSet<FieldInfo> found = new HashSet<FieldInfo>();
            (MethodBase, OpCode, int) before = (null, OpCodes.Nop, 0);
            foreach ((MethodBase m, OpCode op, int token) in Program.Instructions())
            {
                if (before.Item1 == m && before.Item2 == OpCodes.Ldfld && (op == OpCodes.Callvirt || op == OpCodes.Call)
                    && Program.Resolve(m, token).Name == "get_onClick")
                {
                    // The ldfld token resolves to the field that was read; the set keeps each
                    // field once, however often it is read.
                    found.Add((FieldInfo)Program.Resolve(m, before.Item3));
                }
                // Updated after the test, so each instruction is compared only with the
                // instruction directly before it.
                before = (m, op, token);
            }
            return found;
        }

        // The buttons wired to that handler of that component.
        public static Button[] ButtonsOf(Component target, MethodInfo handler)
        {
            // Matches handlers by name only, so overloads are not told apart. A handler with
            // parameters gets an empty array, because Wire only binds parameterless UnityAction
            // methods. The null test uses Unity's equality, so buttons destroyed with an earlier
            // scene are skipped even before Wiring prunes them.
            return wired.Where(w => w.Button != null && w.Target == target && w.Handler == handler.Name && handler.GetParameters().Length == 0)
                .Select(w => w.Button).ToArray();
        }

        // A listener as a scene file holds it: a tap on the button runs that handler of the component.
        private static Button Wire(Button button, Component target, string handler)
        {
            // CreateDelegate looks the handler up by name on the target's type. It throws if no
            // instance method fits UnityAction's void, parameterless signature, so a misspelled
            // handler fails while the scene is being built.
            button.onClick.AddListener((UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), target, handler));
            // Recorded so ButtonsOf can find the button and so Wiring will not bind the same
            // button a second time.
            wired.Add((button, target, handler));
            return button;
        }

        // Once the scene's blank fields are filled: each Button field X whose component has a public OnClick_X
        // gets it as its listener, unless the code adds that button's listeners itself.
        private sealed class Wiring : MonoBehaviour
        {
            /// <summary>
            /// Checks every MonoBehaviour on every object that Player.AllObjects returns. A field
            /// qualifies only if it is public and exactly of type Button and the component has a
            /// public parameterless method named OnClick_ plus the field name. Its Button must also
            /// be live and not already in wired. For example, a public Button field RetryButton
            /// next to a public void OnClick_RetryButton() gets that method as its tap listener.
            /// </summary>
            private void Awake()
            {
                foreach (MonoBehaviour c in Player.AllObjects().SelectMany(g => g.GetComponents<MonoBehaviour>()))
                {
                    foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(Button) && !listened.Contains(f)))
                    {
                        if (c.GetType().GetMethod("OnClick_" + f.Name, Type.EmptyTypes) != null && f.GetValue(c) is Button b && b != null
                            && !wired.Any(w => w.Button == b))
                        {
                            Wire(b, c, "OnClick_" + f.Name);
                        }
                    }
                }
                // Drops entries whose button has been destroyed, which Unity's equality reports as
                // null, so buttons from scenes already left do not pile up in the list.
                wired.RemoveAll(w => w.Button == null);
                // Wiring makes a single pass and then removes its own object; every scene built
                // through Get adds a fresh one.
                Destroy(gameObject);
            }
        }

        // A Button field's object wired to a handler that sits on another component.
        private static Button ButtonTo(Component owner, string field, Component target, string handler)
        {
            // The button is a new child named after the field it fills.
            Button button = Under<Button>(owner.gameObject, field);
            // GetField without binding flags finds only public fields. If the name matches no
            // public field, GetField returns null and SetValue throws.
            owner.GetType().GetField(field).SetValue(owner, button);
            // Once the button is in wired, Wiring will not also bind it to an OnClick_ method of
            // the owner.
            return Wire(button, target, handler);
        }

        private static T Add<T>(string name) where T : Component
        {
            // Each call makes a new active root object that holds only this component and its
            // Transform.
            return new GameObject(name).AddComponent<T>();
        }

        // A child object with that component, under the parent.
        private static T Under<T>(GameObject parent, string name) where T : Component
        {
            T child = Add<T>(name);
            // Passing false for worldPositionStays keeps the child's local position, rotation and
            // scale as created, instead of adjusting them for the parent's transform.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        private static T With<T>(Component on) where T : Component
        {
            // Adds the component to the same GameObject, where a GetComponent call on that object
            // will find it.
            return on.gameObject.AddComponent<T>();
        }

        // The count a list field of the scene held, by "Type.field".
        private static void Count(string field, int n)
        {
            // Stores n under the "Type.field" key in Player.ListCounts. Every builder here calls
            // this before adding the component that the key names.
            Player.ListCounts[field] = n;
        }

        // A GameObject field's object that the scene held hidden until the code shows it.
        private static GameObject Hidden(Component owner, string field)
        {
            // The object takes the field's name and is parented under the owner before being
            // deactivated, so it stays inactive until code activates it.
            GameObject go = new GameObject(field);
            go.transform.SetParent(owner.transform, false);
            go.SetActive(false);
            // Searches public and non-public instance fields, unlike ButtonTo. The field must
            // exist and accept a GameObject, or the call throws.
            owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, go);
            return go;
        }

        private static void Hidden(Component owner, params string[] fields)
        {
            // Creates the fields in the order given, each as its own hidden child of the owner.
            foreach (string field in fields)
            {
                Hidden(owner, field);
            }
        }

        // A hidden pop-up panel whose PanelController animates the panel itself.
        private static PanelController Panel(Component owner, string field)
        {
            GameObject go = Hidden(owner, field);
            PanelController panel = go.AddComponent<PanelController>();
            // AnimationObject points at the panel's own object, so the controller animates the
            // same hidden object that the owner's field holds.
            panel.AnimationObject = go;
            return panel;
        }

        // The share-reward pop-up of S12/S26/S21, closed through its own PanelController.
        private static void SharePanel(Component owner)
        {
            PanelController panel = Panel(owner, "GetSharePointPanel");
            // The share controller sits on the panel object and receives that panel's controller,
            // so it closes the same pop-up.
            With<SnsShareController>(panel).panelControler = panel;
        }

        // The roster panel with the Inspector values of its scene (notes C.md §1, §3 Host implications).
        private static MemberFieldController Field(MemberFieldController.SceneType scene, MemberFieldController.TeamType team,
            bool rowButton, bool rot, bool grade, TeamPowerController power)
        {
            // Every roster records nine row objects and nine ability images, whichever scene
            // builds it.
            Count("MemberFieldController.MemberGameObjectList", 9);
            Count("MemberFieldController.AbilityImageList", 9);
            // Each call makes a new root MemberField object. The caller passes in the
            // TeamPowerController so it can give the same instance to its own controller.
            MemberFieldController field = Add<MemberFieldController>("MemberField");
            field._SceneType = scene;
            field._TeamType = team;
            // The callers set these flags as follows: the main, default-member and draft scenes
            // pass all three as true, My Team passes only the row button, and the enemy and CPU
            // rosters pass none.
            field.IsSetMemberRowButton = rowButton;
            field.IsDisplayRotObject = rot;
            field.IsDisplayGrade = grade;
            field._TeamPowerController = power;
            return field;
        }

        // The stamina bar, its refill offer (with its two buttons) and result (with its text) hidden until stamina runs low.
        private static void Stamina(GameObject go)
        {
            StaminaPanelController stamina = go.AddComponent<StaminaPanelController>();
            // This call must come first: it creates StaminaOfferPanel and Result and stores them
            // in the controller's fields, and the following lines use them as parents.
            Hidden(stamina, "StaminaOfferPanel", "Result");
            // Both offer buttons are children of the hidden offer panel, so they show only with
            // it. They are assigned here but not wired, so Wiring binds them only if matching
            // OnClick_ methods exist.
            stamina.FreezingButton = Under<Button>(stamina.StaminaOfferPanel, "FreezingButton");
            stamina.StaminaMovieButton = Under<Button>(stamina.StaminaOfferPanel, "StaminaMovieButton");
            stamina.ResultText = Under<Text>(stamina.Result, "ResultText");
        }

        // The first scene, with the singletons that live on through every scene.
        private static void Logo()
        {
            // Each singleton is its own root object named after its type; the only other object in
            // this scene is the logo controller.
            Add<GameData>("GameData");
            Add<DbData>("DbData");
            Add<FadeFilter>("FadeFilter");
            Add<SoundManager>("SoundManager");
            Add<PauseController>("PauseController");
            Add<StaminaController>("StaminaController");
            Add<UnityIAPManager>("UnityIAPManager");
            Add<AdGenerationBannerManager>("AdGenerationBannerManager");
            Add<AdfurikunManager>("AdfurikunManager");
            Add<ResourcesData>("ResourcesData");
            // UsualScenesName is set to a table key, so Get has a builder for that name.
            Add<LogoController>("LogoController").UsualScenesName = "S1_Title";
        }

        // TitleController.cs:536,550,565 get the three turn processes from its own GameObject.
        private static void Title()
        {
            TitleController title = Add<TitleController>("TitleController");
            With<TrainingNextScenesProcess>(title);
            With<EventNextScenesProcess>(title);
            With<MatchNextScenesProcess>(title);
            // These six panels stay plain hidden objects; the three pop-ups below also get a
            // PanelController that animates their own object.
            Hidden(title, "Confirm", "ThanksPanel", "PolicyPanel", "NeedAgreePanel", "NewMember", "InitialPanel");
            Panel(title, "TitleCompleteRewardPanel");
            Panel(title, "LoginBonusPanel");
            Panel(title, "CampaignPanel");
            GameObject web = Hidden(title, "WebViewPanel");
            // The web view component sits on the hidden panel object, and the close button below
            // is a child of that same panel.
            web.AddComponent<WebViewObject>();
            // The close button is held disabled until WaitAndEnableButton enables it (TitleController.cs:294).
            title.WebViewCloseButton = Under<Button>(web, "WebViewCloseButton");
            title.WebViewCloseButton.interactable = false;
        }

        // OpeningController.cs:36 gets the TextController from its own GameObject.
        private static void Opening()
        {
            With<TextController>(Add<OpeningController>("OpeningController"));
        }

        private static void DefaultMember()
        {
            // One TeamPowerController is given both to the controller and to the roster built for
            // it.
            TeamPowerController power = Add<TeamPowerController>("TeamPower");
            DefaultMemberController member = Add<DefaultMemberController>("DefaultMemberController");
            member._TeamPowerController = power;
            member._MemberFieldController = Field(MemberFieldController.SceneType.DefaultMemberScene,
                MemberFieldController.TeamType.MainTeam, true, true, true, power);
            Hidden(member, "AcceptPanel", "TutorialPanel");
        }

        // The hub: MainController with the panels that notes G.md (Extra b, c) place in it.
        private static void MainScene()
        {
            TeamPowerController power = Add<TeamPowerController>("TeamPower");
            MainController main = Add<MainController>("MainController");
            main._TeamPowerController = power;
            main._MemberFieldController = Field(MemberFieldController.SceneType.MainScene,
                MemberFieldController.TeamType.MainTeam, true, true, true, power);
            main._TutorialPanelController = Add<TutorialPanelController>("TutorialPanel");
            // The information Text sits on the hidden panel object itself, so it shows only when
            // that panel is activated.
            main.InfomationText = Hidden(main, "InfomationPanel").AddComponent<UnityEngine.UI.Text>();
            Add<HeaderController>("Header");
            // Here the stamina panel is an active root object, whereas DeleteMember, Others and
            // Collection build it as a hidden child of their controller.
            Stamina(new GameObject("StaminaPanel"));
            Add<TipsController>("Tips");
            Add<ClubroomTimer>("ClubroomTimer");
            // The MovieTimer's MovieButton field holds the button, but a tap runs MainController's
            // OnClick_MovieButton. Because the button is in wired, Wiring will not bind it to a
            // MovieTimer method as well.
            ButtonTo(Add<MovieTimer>("MovieTimer"), "MovieButton", main, "OnClick_MovieButton");
        }

        // TrainingController.cs:180,509 get the turn process and TextController from its own GameObject.
        private static void Training()
        {
            TrainingController training = Add<TrainingController>("TrainingController");
            With<TrainingNextScenesProcess>(training);
            With<TextController>(training);
            // The header is a separate root object, reached only through the controller's field.
            training._HeaderController = Add<HeaderController>("Header");
            Hidden(training, "Training", "Result");
            // setTrainingInfo shows the TrainingInfo field and then finds its image by path (TrainingController.cs:1006-1008).
            training.TrainingInfo = new GameObject("TrainingInfo");
            // The parent is a new root object named Canvas, so the info object's path starts at
            // Canvas; it is not a child of the controller.
            training.TrainingInfo.transform.SetParent(new GameObject("Canvas").transform, false);
            training.TrainingInfo.SetActive(false);
            // The six second-row training buttons are hidden objects assigned as GameObjects, so
            // these are not Button fields and Wiring skips them.
            Hidden(training, "TrainingA2Button", "TrainingB2Button", "TrainingC2Button", "TrainingD2Button", "TrainingE2Button", "TrainingF2Button");
        }

        // EventController.cs:41,69,92.
        private static void Event()
        {
            EventController controller = Add<EventController>("EventController");
            With<TextController>(controller);
            With<EventNextScenesProcess>(controller);
        }

        private static void ExpExchange()
        {
            Count("ExpExchangeController.FieldList", 8);
            ExpExchangeController exchange = Add<ExpExchangeController>("ExpExchangeController");
            exchange._HeaderController = Add<HeaderController>("Header");
            exchange._TeamPowerController = Add<TeamPowerController>("TeamPower");
            Hidden(exchange, "Infomation", "ConfirmSeasoningObj", "ConfirmPreservativeObj", "NoPointInfomationPanel");
        }

        private static void CoachSelect()
        {
            Hidden(Add<CoachSelectController>("CoachSelectController"), "ConfirmPanel");
        }

        private static void ManagerSelect()
        {
            Hidden(Add<ManagerSelectController>("ManagerSelectController"), "ConfirmPanel");
        }

        // One list entry per ScoutType (ScoutController.cs:128-134, 283, 954).
        private static void Scout()
        {
            // FieldList, ParentList and LotteryImageSpriteList each get four entries; the lottery
            // field holds ten images.
            Count("ScoutController.FieldList", 4);
            Count("ScoutController.ParentList", 4);
            Count("ScoutController.AbilityImageList", 9);
            Count("ScoutController.LotteryImageSpriteList", 4);
            Count("ScoutController.CoachDetailTextList", 2);
            Count("ScoutController.ManagerDetailTextList", 2);
            Count("LotteryFieldController.LotteryImageObjectList", 10);
            ScoutController scout = Add<ScoutController>("ScoutController");
            scout.HeaderController = Add<HeaderController>("Header");
            Hidden(scout, "ConfirmPanel", "StarMemberFullInfomationPanel");
            // Enabled by a row tap (ScoutController.cs:1880,1900).
            ButtonTo(scout, "CoachScoutButton", scout, "OnClick_ScoutStaffButton").interactable = false;
            // Both staff buttons go to the same handler and are recorded against it, so ButtonsOf
            // for the scout controller and OnClick_ScoutStaffButton returns both.
            ButtonTo(scout, "ManagerScoutButton", scout, "OnClick_ScoutStaffButton").interactable = false;
            // ScoutController.cs:1976 finds the panel's text under its first child.
            new GameObject("Frame").transform.SetParent(Hidden(scout, "NoTicketPanel").transform, false);
            // Shown by the lottery 3 s after a draw (ScoutController.cs:1523), wired to OnClick_LotteryPanelConfirmButton.
            Wire(Hidden(scout, "LotteryConfirmButton").AddComponent<Button>(), scout, "OnClick_LotteryPanelConfirmButton");
            // The lottery panel is a hidden child of a separate LotteryField root, not of the
            // scout controller.
            Hidden(Add<LotteryFieldController>("LotteryField"), "LotteryPanel");
        }

        private static void Contribute()
        {
            Hidden(Add<ContributeController>("ContributeController"), "Result");
        }

        // Match.cs:3270 gets the turn process from its own GameObject; Match.cs:2883,3467 find the header.
        private static Match MatchScene(Match.MatchType type)
        {
            // The header is its own root object and is not stored in any Match field.
            Add<HeaderController>("Header");
            Match match = Add<Match>("Match");
            match._MatchType = type;
            // MatchObj is created here first because ScoreLabel later parents the score labels
            // under it.
            Hidden(match, "MatchObj", "MatchResult", "NewspaperPanel", "SNS", "MatchStartConfirmPanel");
            // The boards are the objects the replay finds by path (Match.cs:1120, 2947): hiding ScoreBoard1 ends the replay.
            Transform boards = new GameObject("ScoreBoards").transform;
            // ScoreBoards hangs under a new root named Canvas that this builder creates.
            boards.SetParent(new GameObject("Canvas").transform, false);
            foreach (string board in new[] { "ScoreBoard1", "ScoreBoard2" })
            {
                // Each board is first made as a hidden child of the match so that its field is
                // filled, then moved under ScoreBoards with its local transform kept.
                Hidden(match, board).transform.SetParent(boards, false);
            }
            SharePanel(match);
            match.MatchTotalScore1Obj = ScoreLabel(match, "MatchTotalScore1Obj");
            match.MatchTotalScore2Obj = ScoreLabel(match, "MatchTotalScore2Obj");
            match.DialoguePrefab = new GameObject("DialoguePrefab");
            match.DialoguePrefab.transform.SetParent(match.transform, false);
            // The dialogue object stays active as a child of the match, with a PanelController
            // that animates the dialogue object itself.
            match.DialoguePrefab.AddComponent<PanelController>().AnimationObject = match.DialoguePrefab;
            return match;
        }

        // A running total label of the match screen: the replay adds each inning onto its text, so it starts at "0" (Match.cs:1144-1156).
        private static GameObject ScoreLabel(Match match, string name)
        {
            // MatchObj must already be filled, as MatchScene does before calling this; a null
            // parent would make Under throw.
            Text label = Under<Text>(match.MatchObj, name);
            label.text = "0";
            return label.gameObject;
        }

        private static void EnemyMatch()
        {
            Match match = MatchScene(Match.MatchType.Enemy);
            // Only the enemy match puts a MatchNextScenesProcess on the Match object; the CPU
            // match builder adds none.
            With<MatchNextScenesProcess>(match);
            // The MatchController is a separate root object that reaches the match through its
            // _Match field.
            Add<MatchController>("MatchController")._Match = match;
        }

        private static void CpuMatch()
        {
            Add<CpuMatchController>("CpuMatchController")._Match = MatchScene(Match.MatchType.Cpu);
        }

        // EnemyTeamController.cs:14 finds the TeamPowerController.
        private static void EnemyTeam()
        {
            TeamPowerController power = Add<TeamPowerController>("TeamPower");
            // Enemy rosters use the enemy team type and pass false for all three display flags;
            // the power controller goes only to the roster.
            Add<EnemyTeamController>("EnemyTeamController")._MemberFieldController = Field(MemberFieldController.SceneType.EnemyTeamScene,
                MemberFieldController.TeamType.EnemyTeam, false, false, false, power);
        }

        // DraftController.cs:446; rows need their Button (MemberFieldController.cs:1080).
        private static void Draft()
        {
            DraftController draft = Add<DraftController>("DraftController");
            With<TextController>(draft);
            draft._MemberFieldController = Field(MemberFieldController.SceneType.DraftScene,
                MemberFieldController.TeamType.MainTeam, true, true, true, Add<TeamPowerController>("TeamPower"));
            Hidden(draft, "Selected", "Confirm", "ResultInfomationObj", "InfomationPanel");
        }

        private static void DeleteMember()
        {
            Count("DeleteMemberController.MemberGameObjectList", 9);
            Count("DeleteMemberController.AbilityImageList", 9);
            DeleteMemberController delete = Add<DeleteMemberController>("DeleteMemberController");
            // The header and the stamina panel start as hidden children of this controller, unlike
            // the active root objects of the main scene.
            Hidden(delete, "Header").AddComponent<HeaderController>();
            Stamina(Hidden(delete, "StaminaPanel"));
            Hidden(delete, "MemberChangeConfirmPanel", "MemberChangeFinishPanel");
        }

        private static void Others()
        {
            OthersController others = Add<OthersController>("OthersController");
            // The header controller sits on the hidden Head object and is also stored in the
            // controller's headerController field.
            others.headerController = Hidden(others, "Head").AddComponent<HeaderController>();
            Stamina(Hidden(others, "StaminaPanel"));
        }

        // One tab per album page: members, coaches, managers, titles (CollectionController.cs:52-58).
        private static void Collection()
        {
            Count("CollectionController.TabList", 4);
            Count("CollectionController.TabImageList", 4);
            Count("CollectionController.TabSpriteList1", 4);
            Count("CollectionController.TabSpriteList2", 4);
            CollectionController collection = Add<CollectionController>("CollectionController");
            Hidden(collection, "Head").AddComponent<HeaderController>();
            Stamina(Hidden(collection, "StaminaPanel"));
        }

        private static void TutorialList()
        {
            Hidden(Add<TutorialListController>("TutorialListController"), "DetailPanel");
        }

        // The three tactics tabs: batting, defense, member (MyTeamController.cs:15-17).
        private static void MyTeam()
        {
            Count("MyTeamController.TacticsOrderChangerButtonList", 3);
            TeamPowerController power = Add<TeamPowerController>("TeamPower");
            MyTeamController team = Add<MyTeamController>("MyTeamController");
            team._TeamPowerController = power;
            // The My Team roster shows row buttons but passes false for both the rot-object and
            // grade flags.
            team._MemberfieldController = Field(MemberFieldController.SceneType.MyTeamScene,
                MemberFieldController.TeamType.MyTeam, true, false, false, power);
            Hidden(team, "DuplicateMemberPanel", "TacticsPanel", "AutoSortInfomationPanel");
        }

        // EndingController.cs:457 uses the TextController of its own GameObject.
        private static void Ending()
        {
            EndingController ending = Add<EndingController>("EndingController");
            // textController is non-public, so reflection sets it to the TextController that With
            // has just added to the controller's own object.
            typeof(EndingController).GetField("textController", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ending, With<TextController>(ending));
            Hidden(ending, "Sns");
            // Offer becomes a pop-up with its own PanelController, while Sns stays a plain hidden
            // object.
            Panel(ending, "Offer");
            SharePanel(ending);
        }

        private static void MyTeamDetail()
        {
            Count("MyTeamDetails.FieldList", 8);
            // The power controller is a separate root object, linked only through the
            // _TeamPowerController field.
            Add<MyTeamDetails>("MyTeamDetails")._TeamPowerController = Add<TeamPowerController>("TeamPower");
        }

        // A few tutorial pages to flip through.
        private static void Tutorial()
        {
            Count("TutorialController.TutorialImageList", 3);
            TutorialController tutorial = Add<TutorialController>("TutorialController");
            // Both names are table keys, so Get has builders for the scenes they name.
            tutorial.MainScenesName = "S4_Main";
            tutorial.OthersScenesName = "S16_Others";
        }

        private static void CpuTeamSelect()
        {
            Hidden(Add<CpuTeamSelectController>("CpuTeamSelectController"), "ResultPanel");
        }

        private static void CpuTeam()
        {
            TeamPowerController power = Add<TeamPowerController>("TeamPower");
            CpuTeamController team = Add<CpuTeamController>("CpuTeamController");
            team._TeamPowerController = power;
            // The header and the match timer get root objects of their own and are linked to the
            // CPU team controller through its fields.
            team._HeaderController = Add<HeaderController>("Header");
            team._MatchTimer = Add<MatchTimer>("MatchTimer");
            team._MemberFieldController = Field(MemberFieldController.SceneType.CpuScene,
                MemberFieldController.TeamType.CpuTeam, false, false, false, power);
            Hidden(team, "CantMatchPanel", "NoStaminaPanel", "MatchConfirmPanel", "ResultPanel");
        }

        private static void DeleteDuplicateMember()
        {
            // Two member objects here, against nine in DeleteMember; the ability images stay at
            // nine.
            Count("DeleteDuplicateMemberController.MemberGameObjectList", 2);
            Count("DeleteDuplicateMemberController.AbilityImageList", 9);
            Hidden(Add<DeleteDuplicateMemberController>("DeleteDuplicateMemberController"), "ConfirmPanel", "ResultPanel");
        }

        // ManagerRewardController.cs:166.
        private static void ManagerReward()
        {
            ManagerRewardController reward = Add<ManagerRewardController>("ManagerRewardController");
            With<TextController>(reward);
            Hidden(reward, "AnswerPanel", "RewardBonusPanel");
        }

        private static void SchoolEntry()
        {
            Hidden(Add<SchoolEntryController>("SchoolEntryController"), "EntryCompletedPanel");
        }

        private static void SchoolEdit()
        {
            Add<SchoolEditController>("SchoolEditController");
        }

        private static void TournamentInformation()
        {
            Add<TournamentInformationController>("TournamentInformationController");
        }

        // The debug DB editor: its table definitions, and Contents at the path it also finds (DbDataEditController.cs:60-63).
        private static void DbDataEdit()
        {
            DbDataEditController edit = Add<DbDataEditController>("DbDataEditController");
            // Resources.Load returns null if no TextAsset named DbDefinition is found in a
            // Resources folder.
            edit.DbFile = Resources.Load<TextAsset>("DbDefinition");
            // GameObject.Find matches only active objects and runs while the scene is being built,
            // so only objects already present at this point can match the path.
            edit.Contents = GameObject.Find("Canvas/ColumnsInfo/ScrollView/Contents");
            // The column prefabs: a value field that shows its text in its child Text.
            foreach (string field in new[] { "IntegerColumnPrefab", "TextColumnPrefab", "MultiTextColumnPrefab" })
            {
                // Each prefab is an active child of the editor object: a Value InputField whose
                // textComponent is its own child Text.
                GameObject prefab = new GameObject(field);
                prefab.transform.SetParent(edit.transform, false);
                InputField value = Under<InputField>(prefab, "Value");
                value.textComponent = Under<Text>(value.gameObject, "Text");
                // GetField without binding flags needs the field to be public, and it is assigned
                // the prefab object of the same name.
                typeof(DbDataEditController).GetField(field).SetValue(edit, prefab);
            }
        }
    }
}
