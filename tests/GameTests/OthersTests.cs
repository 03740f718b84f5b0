/*
 * Drives the game through a scripted Play session to check the Others menu, the collection album,
 * the tutorial list and tutorial pages, the shop and stamina panels, and the MyTeam screens. Each
 * test opens a Play in a using block and starts either from NewGame or from the title's first-run
 * agreement. It then sends text commands such as "call", "click", "scene", "type" and "wait"
 * through Play.Run, and asserts on scene names, GameData and PlayerPrefs state, and live UI
 * components found with FindObjectOfType. Run returns the session's output as text, which tests
 * split into lines and scan for "[url] ", "[log] " or "[host] " prefixes. Static state such as
 * StandInStore.AnswerPaid and MyTeamDetails.TargetMemberPosition is set or read inside the tests
 * that use it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// Tests take no shared fixture: every game state is built inside each test's own Play session,
    /// so the order the tests run in does not matter to their setup.
    /// </summary>
    public class OthersTests
    {
        /// <summary>
        /// Returns the first active loaded object of type T, or null if there is none; tests call
        /// it only after a "wait" has let the target scene load.
        /// </summary>
        private static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        [Fact]
        public void OthersSwitchesSoundAtOnceOpensLinksAndGoesBackToMain()
        {
            // Disposing the Play at the end of the using block ends the session even when an
            // assertion throws.
            using (Play play = new Play())
            {
                play.NewGame();
                // The "wait 1" after a scene change gives the next scene time to load before Find
                // looks for its controller.
                play.Run("call MainController.OnClick_OthersButton", "wait 1");
                // Entered from Main, the Others screen shows its in-game header; the title-route
                // test below expects it hidden.
                Assert.True(Find<OthersController>().Head.activeSelf);
                // All six clicks go through one Run so their output is collected into a single
                // string; four of them are link buttons that each print one "[url] " line.
                string links = play.Run("call OthersController.OnClick_BgmOffButton", "call OthersController.OnClick_SeOffButton",
                    "call OthersController.OnClick_HelpButton", "call OthersController.OnClick_WikiButton",
                    "call OthersController.OnClick_WriteReviewButton", "call OthersController.OnClick_QuestionnairesButton");
                // The first AudioSource on SoundManager carries the background music, so BGM off
                // shows up as its volume dropping to 0.
                Assert.Equal(0f, SoundManager.Instance.GetComponents<AudioSource>()[0].volume);
                Assert.Equal(0f, SoundManager.Instance.seVolume);
                // The sound switches are kept as PlayerPrefs ints, 0 for off and 1 for on.
                Assert.Equal(0, PlayerPrefs.GetInt("PlayBGM"));
                Assert.Equal(0, PlayerPrefs.GetInt("PlaySE"));
                // Help, Wiki, WriteReview and Questionnaires give four url lines; the sound
                // buttons add none.
                Assert.Equal(4, links.Split('\n').Count(l => l.StartsWith("[url] ")));
                play.Run("call OthersController.OnClick_BgmOnButton");
                // Turning BGM back on restores the volume to 0.8 rather than 1.
                Assert.Equal(0.8f, SoundManager.Instance.GetComponents<AudioSource>()[0].volume);
                Assert.Equal(1, PlayerPrefs.GetInt("PlayBGM"));
                // The round trip through the collection must land back on Others, not on Main.
                play.Run("call OthersController.OnClick_CollectionButton", "wait 1", "call CollectionController.OnClick_BackButton", "wait 1");
                Assert.Equal("S16_Others", Player.CurrentScene);
                play.Run("call OthersController.OnClick_BackButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                // Going back to Main through Others clears IsFromOtherScene.
                Assert.False(GameData.Instance.IsFromOtherScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        // SchoolEdit, opened from Others, must not overwrite the scene Others was entered from.
        [Fact]
        public void OthersFromTheTitleGoesBackToTheTitleEvenAfterSchoolEdit()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Route: Main, then Others, then the title, then Others again from the title, so
                // Others now counts as entered from the title.
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_TitleButton", "wait 1",
                    "call TitleController.OnClick_OthersButton", "wait 1");
                // Entered from the title, the in-game header stays hidden.
                Assert.False(Find<OthersController>().Head.activeSelf);
                // Confirming SchoolEdit returns to Others instead of going on into the game.
                play.Run("call OthersController.OnClick_SchoolEditButton", "wait 1", "call SchoolEditController.OnClick_OKButton", "wait 1");
                Assert.Equal("S16_Others", Player.CurrentScene);
                Assert.False(Find<OthersController>().Head.activeSelf);
                play.Run("call OthersController.OnClick_BackButton", "wait 1");
                // Back still reaches the title, so the entry point recorded before SchoolEdit
                // survived it.
                Assert.Equal("S1_Title", Player.CurrentScene);
            }
        }

        [Fact]
        public void CollectionShowsNamesOrLocksSwitchesTabsAndDescribesCells()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // TitleCollectionList is 0-based while title cells are named from 1, so index 3
                // unlocks cell "4", which is clicked near the end of this test.
                GameData.Instance.TitleCollectionList[3] = true;
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1");
                CollectionController collection = Find<CollectionController>();
                // Cells are named by 1-based position: if the first owned member is at index 0,
                // its cell is "1". IndexOf returns -1 when nothing matches, which would give the
                // cell name "0".
                int owned = GameData.Instance.MemberCollectionList.IndexOf(true) + 1;
                int locked = GameData.Instance.MemberCollectionList.IndexOf(false) + 1;
                Transform cell = collection.MemberField.transform.Find(owned.ToString());
                Assert.Equal(DbData.Instance.MemberList[owned - 1].Name, cell.Find("Name").GetComponent<Text>().text);
                // A locked member's cell button is disabled, so it cannot be selected.
                Assert.False(collection.MemberField.transform.Find(locked.ToString()).GetComponent<Button>().interactable);
                play.Run("click CollectionController/MemberField/" + owned);
                // The ?? "" on both sides lets a member with a null Personality match an empty
                // detail text.
                Assert.Equal(DbData.Instance.MemberList[owned - 1].Personality ?? "", collection.DetailText.text ?? "");
                play.Run("call CollectionController.OnClick_TitlesButton");
                Assert.True(collection.Title.activeSelf);
                Assert.False(collection.Member.activeSelf);
                Assert.False(collection.TabList[3].interactable);
                Assert.True(collection.TabList[0].interactable);
                // Back on Members, the member tapped before the switch is selected again by a tap.
                play.Run("call CollectionController.OnClick_MemberButton", "click CollectionController/MemberField/" + owned);
                // An alpha of 1 on the cell's Frame2 image marks it as the selected cell.
                Assert.Equal(1f, cell.Find("Frame2").GetComponent<Image>().color.a);
                Assert.Equal(DbData.Instance.MemberList[owned - 1].Personality ?? "", collection.DetailText.text ?? "");
                play.Run("call CollectionController.OnClick_TitlesButton", "click CollectionController/TitleField/4");
                // Cell "4" is the title unlocked through TitleCollectionList[3], so its
                // description is shown and not a lock.
                Assert.Equal("甲子園高校が称号4を手に入れた。", collection.DetailText.text);
                play.Run("call CollectionController.OnClick_BackToMainButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void CollectionCountsTheThreeCompletionTitlesAndSavesThem()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData data = GameData.Instance;
                // 239 of 480: none; then 384 with the reward: the first two; then all 480.
                data.MemberCollectionList = Enumerable.Range(0, 401).Select(i => i < 239).ToList();
                // Coaches and managers start empty, so only the member list sets the first count.
                data.CoachCollectionList = Enumerable.Repeat(false, 39).ToList();
                data.ManagerCollectionList = Enumerable.Repeat(false, 39).ToList();
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1");
                // Titles 1 to 3 are the completion titles; the count is done when the collection
                // opens, which is why each new state is followed by leaving and reopening.
                Assert.Equal(new[] { false, false, false }, data.TitleCollectionList.Take(3));
                data.MemberCollectionList = Enumerable.Range(0, 401).Select(i => i < 383).ToList();
                // The reward flag is set together with 383 members so that the two reach 384
                // between them.
                data.IsGetCollectionCompleteReward = true;
                play.Run("call CollectionController.OnClick_BackButton", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1");
                Assert.Equal(new[] { true, true, false }, data.TitleCollectionList.Take(3));
                data.MemberCollectionList = Enumerable.Repeat(true, 401).ToList();
                data.CoachCollectionList = Enumerable.Repeat(true, 39).ToList();
                data.ManagerCollectionList = Enumerable.Repeat(true, 39).ToList();
                play.Run("call CollectionController.OnClick_BackButton", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1");
                // Reading through GameDataUtil.LoadBoolList checks the saved copy, so the titles
                // must have been written out and not only set in memory.
                Assert.Equal(new[] { true, true, true }, GameDataUtil.LoadBoolList("TitleCollectionList").Take(3));
                // With all 401 member entries owned, cell "402" is expected to show the name of
                // the member whose serial id is 2027.
                Assert.Equal(DbData.Instance.getMemberBySerialId(2027).Name,
                    Find<CollectionController>().MemberField.transform.Find("402/Name").GetComponent<Text>().text);
                // Leaving by the title button goes to S1_Title even though Others was entered from
                // Main.
                play.Run("call CollectionController.OnClick_BackToTitleButton", "wait 1");
                Assert.Equal("S1_Title", Player.CurrentScene);
            }
        }

        // Leaving the Others screens for Main or the title clears the flag that sends SchoolEdit and
        // the tutorial back to Others.
        [Fact]
        public void LeavingOthersThroughCollectionOrTutorialListForgetsOthers()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // The tutorial list is entered from Others and left for Main; Main's own tutorial
                // must then close back to Main, not to Others.
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_TutorialButton", "wait 1",
                    "call TutorialListController.OnClick_BackButton", "wait 1",
                    "call MainController.OnClick_TutorialButton", "wait 1", "call TutorialController.OnClick_CloseButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                // Collection to the title, then a new game: SchoolEdit must go on to the opening,
                // showing the Others flag was cleared on the way out.
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1",
                    "call CollectionController.OnClick_BackToTitleButton", "wait 1",
                    "call TitleController.OnClick_NewGameButton", "call TitleController.OnClick_InitialPanelYesButton", "wait 1",
                    "type SchoolEditController/SchoolName 甲子園", "call ComboBox.set_SelectedIndex 13",
                    "call SchoolEditController.OnClick_OKButton", "wait 1");
                Assert.Equal("S2_Opening", Player.CurrentScene);
            }
        }

        // An end-of-game player (from SchoolEntry) sees the album as from the title.
        [Fact]
        public void CollectionFromSchoolEntryHidesTheInGameHeader()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Setting PreviousScenesId and loading S16_Others directly with "scene" makes that
                // id alone decide where Others counts as entered from.
                GameData.Instance.PreviousScenesId = 27;
                play.Run("scene S16_Others", "wait 1", "call OthersController.OnClick_CollectionButton", "wait 1");
                CollectionController collection = Find<CollectionController>();
                // Seen as from the title, the album hides the header and the Back-to-Main button
                // and shows only Back-to-Title.
                Assert.False(collection.Head.activeSelf);
                Assert.False(collection.BackToMainButton.activeSelf);
                Assert.True(collection.BackToTitleButton.activeSelf);
            }
        }

        [Fact]
        public void TutorialListOpensUnlockedGroupsPageByPage()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Main's own tutorial, closed, takes its cover away with it.
                Transform cover = Find<MainController>()._TutorialPanelController.Parent.GetChild(0);
                Tap(play, cover.GetChild(cover.childCount - 1).gameObject, "CloseButton");
                // Unity's == treats a destroyed object as null, so this checks that closing
                // destroyed the cover.
                Assert.True(cover == null);
                // Only group 1 is unlocked, so group 9 stays locked with a placeholder title and a
                // disabled button.
                GameData.Instance.TutorialUnlockList[0] = true;
                play.Run("call MainController.OnClick_OthersButton", "wait 1", "call OthersController.OnClick_TutorialButton", "wait 1");
                TutorialListController list = Find<TutorialListController>();
                Assert.Equal("その1：はじめに", list.ContentParent.Find("Tutorial1/Title").GetComponent<Text>().text);
                Assert.Equal("その9：？？？？？？", list.ContentParent.Find("Tutorial9/Title").GetComponent<Text>().text);
                Assert.False(list.ContentParent.Find("Tutorial9").GetComponent<Button>().interactable);
                play.Run("click TutorialListController/ContentParent/Tutorial1");
                Assert.True(list.DetailPanel.activeSelf);
                // Pages are children last to first: page 0 is the last child.
                Transform panel = list.TutorialPanelParent.GetChild(0);
                // The panel holds two pages: GetChild(1) is page 0 and GetChild(0) is page 1.
                GameObject page0 = panel.GetChild(1).gameObject, page1 = panel.GetChild(0).gameObject;
                Tap(play, page0, "NextButton");
                Assert.False(page0.activeSelf);
                Assert.True(page1.activeSelf);
                Tap(play, page1, "PrevButton");
                Assert.True(page0.activeSelf);
                Tap(play, page0, "NextButton");
                // Next on the last page ends the tutorial: the detail panel closes and the page
                // panel is destroyed.
                Tap(play, page1, "NextButton");
                Assert.False(list.DetailPanel.activeSelf);
                Assert.True(panel == null);
                play.Run("click TutorialListController/ContentParent/Tutorial1");
                // Reopening builds a fresh panel, so its pages are looked up again; Close from
                // page 0 must also shut the detail panel.
                Tap(play, list.TutorialPanelParent.GetChild(0).GetChild(1).gameObject, "CloseButton");
                Assert.False(list.DetailPanel.activeSelf);
                play.Run("call TutorialListController.OnClick_BackButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        // A tap on a page's button (pages share one name, so a path cannot tell them apart).
        private static void Tap(Play play, GameObject page, string button)
        {
            // Invoking onClick directly skips any path lookup; the "wait 0" lets a frame pass so
            // that activation changes and Unity's end-of-frame Destroy have taken effect before
            // the asserts.
            page.transform.Find(button).GetComponent<Button>().onClick.Invoke();
            play.Run("wait 0");
        }

        [Fact]
        public void TutorialFlipsPagesAndLeavesPastTheLastForMain()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                play.Run("call MainController.OnClick_TutorialButton", "wait 1");
                TutorialController tutorial = Find<TutorialController>();
                // On the first page Prev is disabled.
                Assert.False(tutorial.PrevButton.interactable);
                play.Run("call TutorialController.OnClick_NextButton", "call TutorialController.OnClick_NextButton");
                // Two Nexts from image 0 reach image 2; Assert.Same checks that the very sprite
                // from TutorialImageList is shown.
                Assert.Same(tutorial.TutorialImageList[2], tutorial.Background.sprite);
                play.Run("call TutorialController.OnClick_PrevButton", "call TutorialController.OnClick_PrevButton");
                Assert.Same(tutorial.TutorialImageList[0], tutorial.Background.sprite);
                Assert.False(tutorial.PrevButton.interactable);
                // From image 0, three Nexts go to 1, to 2 and then past the last page, which
                // leaves for Main; the "wait 1" covers the scene load.
                play.Run("call TutorialController.OnClick_NextButton", "call TutorialController.OnClick_NextButton",
                    "call TutorialController.OnClick_NextButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
            }
        }

        [Fact]
        public void ShopPurchasesAnsweredUnpaidGrantNothingAndGiveInputBack()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData data = GameData.Instance;
                // Stamina below the maximum with a running countdown is what enables the Freezing
                // refill button.
                data.CurrentStamina = 5;
                data.FirstStaminaLostTime = DateTime.Now;
                // A copy of the levels is taken so a later change to the live list would show as a
                // mismatch.
                int[] levels = data.TrainingLevelList.ToArray();
                play.Run("call MainController.OnClick_ContributeButton", "wait 1");
                ContributeController shop = Find<ContributeController>();
                Assert.True(shop.FreezingButton.interactable);
                // Facility, Sponsor and Freezing each go to the store and are answered unpaid;
                // Specify opens a link instead.
                string output = play.Run("call ContributeController.OnClick_FacilityButton 1", "call ContributeController.OnClick_SponsorButton 0",
                    "call ContributeController.OnClick_FreezingButton 4", "call ContributeController.OnClick_SpecifyButton");
                // Exactly three "Purchase failed" lines are expected, one for each store purchase.
                Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("[log] Purchase failed")));
                Assert.Contains("[url] http://www.publisher.example/", output);
                // An unpaid answer grants nothing: levels, the sponsor flag and stamina are
                // unchanged and no result panel opens.
                Assert.Equal(levels, data.TrainingLevelList);
                Assert.False(data.Sponser);
                Assert.Equal(5, data.CurrentStamina);
                Assert.False(shop.Result.activeSelf);
                // The shop buttons are interactable again after the failed purchases, so the
                // player can try again.
                Assert.True(shop.FacilityButton.interactable);
                Assert.True(shop.SponsorButton.interactable);
                play.Run("call ContributeController.OnClick_BackButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
            }
        }

        // Only the store calls what the code hands to OnPurchaseComplete; call reaches public methods only.
        [Fact]
        public void StoreCallbacksCannotBeCalled()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData.Instance.CurrentStamina = 1;
                // The host refuses to call the store callback and prints a "[host]" line; stamina
                // staying at 1 shows that nothing ran.
                Assert.Contains("[host] only the store calls StaminaPanelController.OnMarketPurchase", play.Run("call StaminaPanelController.OnMarketPurchase"));
                Assert.Equal(1, GameData.Instance.CurrentStamina);
                // buySponser is reached only through the store, so call reports that no live
                // public method of that name exists.
                string output = play.Run("call MainController.OnClick_ContributeButton", "wait 1", "call ContributeController.buySponser");
                Assert.Contains("[host] no live public ContributeController.buySponser", output);
                Assert.False(GameData.Instance.Sponser);
            }
        }

        [Fact]
        public void StaminaComesBackOnePerMinuteOfClockTimeUpToTheMaximum()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData data = GameData.Instance;
                StaminaPanelController panel = Find<StaminaPanelController>();
                data.CurrentStamina = 10;
                // 15 s into the minute leaves 45 s; the pattern also accepts 44 for the time the
                // wait takes. Text1 reads current/maximum.
                data.FirstStaminaLostTime = DateTime.Now.AddSeconds(-15);
                play.Run("wait 0.1");
                Assert.Equal("10/20", panel.Text1.text);
                Assert.Matches("^あと0:4[45]で\\+1$", panel.Text2.text);
                // 61 s elapsed is one whole minute, so stamina goes from 10 to 11.
                data.FirstStaminaLostTime = DateTime.Now.AddSeconds(-61);
                play.Run("wait 0.1");
                Assert.Equal(11, data.CurrentStamina);
                // 200 s away: one point per whole minute, the 20 s left over carried on.
                data.FirstStaminaLostTime = DateTime.Now.AddSeconds(-200);
                play.Run("wait 0.1");
                Assert.Equal(14, data.CurrentStamina);
                Assert.Matches("^あと0:(39|40)で\\+1$", panel.Text2.text);
                // 3600 s would be 60 points, but stamina stops at the maximum of 20; at the
                // maximum the countdown start becomes null and Text2 is emptied.
                data.FirstStaminaLostTime = DateTime.Now.AddSeconds(-3600);
                play.Run("wait 0.1");
                Assert.Equal(20, data.CurrentStamina);
                Assert.Null(data.FirstStaminaLostTime);
                Assert.Equal("", panel.Text2.text);
            }
        }

        [Fact]
        public void LowStaminaOfferGoesThroughTheStoreAnsweredUnpaid()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData.Instance.CurrentStamina = 1;
                GameData.Instance.FirstStaminaLostTime = DateTime.Now;
                // Reloading Main with stamina 1 makes the offer panel appear on arrival.
                play.Run("scene S4_Main", "wait 0.1");
                StaminaPanelController panel = Find<StaminaPanelController>();
                Assert.True(panel.StaminaOfferPanel.activeSelf);
                Assert.True(panel.FreezingButton.interactable);
                // The refill goes through the store like the shop's, and the unpaid answer leaves
                // stamina at 1 and shows no result.
                string output = play.Run("call StaminaPanelController.OnClick_FreezingButton 4");
                Assert.Contains("[log] Purchase failed: freezing", output);
                Assert.Equal(1, GameData.Instance.CurrentStamina);
                Assert.False(panel.Result.activeSelf);
                // Once stamina is back above 2 the declined offer goes.
                GameData.Instance.CurrentStamina = 3;
                play.Run("wait 0.1");
                // The panel is destroyed, which Unity's == reports as null.
                Assert.True(panel == null);
            }
        }

        // A full stamina leaves no old countdown start in the save, so after a restart one training costs 2.
        [Fact]
        public void AFullStaminaKeepsNoOldCountdownAcrossARestart()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData.Instance.CurrentStamina = 18;
                // Twelve minutes are enough to take 18 back to 20 within one wait.
                GameData.Instance.FirstStaminaLostTime = DateTime.Now.AddMinutes(-12);
                // The save is written while the old countdown start is still set; the refill
                // during the following wait must clear it.
                GameData.Instance.Save();
                play.Run("wait 0.1");
                Assert.Equal(20, GameData.Instance.CurrentStamina);
                // Starts the program again on the same save folder, so the game state comes back
                // from disk.
                Host.Program.Start(play.SaveFolder);
                // A fixed random seed keeps the training run the same on every run.
                UnityEngine.Random.InitState(1);
                play.Run("wait 3", "call TitleController.OnClick_ContinueButton", "wait 1", "call MainController.OnClick_TrainingButton", "wait 1",
                    "call TrainingController.OnClick_TrainingA1Button", "call TrainingController.OnClick_TrainingA2Button", "wait 0.3",
                    "call TrainingController.OnClick_TapButton", "wait 0.5");
                // 18 is 20 minus the 2 one training costs; a refill from a leftover
                // twelve-minute-old countdown start would show up as a higher value.
                Assert.Equal(18, GameData.Instance.CurrentStamina);
            }
        }

        // The panel's refill is the stamina product (4), as in every other refill; the shop's paid
        // facility upgrade raises every facility below 20 by 4.
        [Fact]
        public void PaidStaminaOfferRefillsToTheMaximumAndPaidUpgradeRaisesEveryFacility()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData.Instance.CurrentStamina = 1;
                GameData.Instance.FirstStaminaLostTime = DateTime.Now;
                play.Run("wait 0.1");
                // AnswerPaid is static, so the finally block sets it back to false even when an
                // assert throws, and other tests still get unpaid answers.
                StandInStore.AnswerPaid = true;
                try
                {
                    play.Run("call StaminaPanelController.OnClick_FreezingButton 4");
                    // A paid refill brings stamina from 1 to the maximum of 20 and shows the
                    // full-refill message.
                    Assert.Equal(20, GameData.Instance.CurrentStamina);
                    Assert.Equal("鮮度が全回復しました。", Find<StaminaPanelController>().ResultText.text);
                    play.Run("call MainController.OnClick_ContributeButton", "wait 1", "call ContributeController.OnClick_FacilityButton 1");
                }
                finally
                {
                    StandInStore.AnswerPaid = false;
                }
                ContributeController shop = Find<ContributeController>();
                // All six facility levels end at 5.
                Assert.Equal(Enumerable.Repeat(5, 6), GameData.Instance.TrainingLevelList);
                // Splitting on the "raised" marker and subtracting one counts its occurrences: one
                // line for each of the six facilities.
                Assert.Equal(6, shop.ResultText.text.Split("に上昇！").Length - 1);
                Assert.True(shop.Result.activeSelf);
                // Reading PlayerPrefs.json from the save folder checks that each level key,
                // TrainingLevelList0 to TrainingLevelList5, was written with the value 5.
                string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(play.SaveFolder, "PlayerPrefs.json"));
                Assert.All(Enumerable.Range(0, 6), i => Assert.Contains("\"TrainingLevelList" + i + "\":5", saved));
                Assert.Empty(Player.Exceptions);
            }
        }

        private static string[] FielderNames()
        {
            // Maps each fielder's SerialId to its parameters' MemberId and then to that member's
            // Name, keeping the fielder list order.
            return GameData.Instance.MyTeamFielderList.Select(m => DbData.Instance.getMember(DbData.Instance.getMemberParameters(m.SerialId).MemberId).Name).ToArray();
        }

        [Fact]
        public void MyTeamShowsItsLineUpEditsTacticsSortsAndLeaves()
        {
            using (Play play = new Play())
            {
                // No NewGame here: the title's first-run screens are accepted and MyTeam is loaded
                // directly, so its Back leads to the title.
                play.Run("wait 3", "call TitleController.OnClick_InitialNextButton", "call TitleController.OnClick_AgreeButton", "wait 1",
                    "scene S20_MyTeam", "wait 1");
                MyTeamController team = Find<MyTeamController>();
                // The names before any edit serve as the expected order after the automatic sort.
                string[] sorted = FielderNames();
                Assert.Equal(sorted[0], team._MemberfieldController.MemberGameObjectList[0].transform.Find("Detail/Name").GetComponent<Text>().text);
                Assert.NotEqual("", team._TeamPowerController.TeamPowerText.text);
                Assert.False(team.DuplicateMemberPanel.activeSelf);
                // The scene's tactics buttons call both handlers of the same name.
                play.Run("call MyTeamController.OnClick_OrderChangeButton", "call MemberFieldController.OnClick_OrderChangeButton",
                    "call MyTeamController.OnClick_BattingOrderChangeButton", "call MemberFieldController.OnClick_BattingOrderChangeButton");
                Assert.True(team.TacticsPanel.activeSelf);
                // The first order-change button is disabled while the tactics panel is open.
                Assert.False(team.TacticsOrderChangerButtonList[0].interactable);
                // Selecting rows 1 and 2 and accepting swaps the first two fielders.
                play.Run("call MemberFieldController.OnClick_Member 1", "call MemberFieldController.OnClick_Member 2",
                    "call MyTeamController.OnClick_MemberChangeAcceptButton", "call MemberFieldController.OnClick_MemberChangeAcceptButton");
                Assert.Equal(new[] { sorted[1], sorted[0] }, FielderNames().Take(2));
                Assert.False(team.TacticsPanel.activeSelf);
                play.Run("call MyTeamController.OnClick_AutoSortButton", "call MyTeamController.OnClick_AutoSortInfomationYes",
                    "call MemberFieldController.OnClick_AutoSortInfomationYes");
                // Auto sort puts the line-up back in the order captured at the start.
                Assert.Equal(sorted, FielderNames());
                play.Run("call MyTeamController.OnClick_CpuMatchButton", "wait 1");
                Assert.Equal("S24_CpuTeamSelect", Player.CurrentScene);
                // CpuTeamSelect goes back to MyTeam, and MyTeam goes back to the title.
                play.Run("call CpuTeamSelectController.OnClick_BackButton", "wait 1", "call MyTeamController.OnClick_BackButton", "wait 1");
                Assert.Equal("S1_Title", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void MyTeamReportsADuplicateOrAFullListAndSendsItOn()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3", "call TitleController.OnClick_InitialNextButton", "call TitleController.OnClick_AgreeButton", "wait 1");
                GameData data = GameData.Instance;
                // Adding the first fielder again as a reward member creates a duplicate.
                data.RewardMyTeamMemberList.Add(data.MyTeamFielderList[0]);
                play.Run("scene S20_MyTeam", "wait 1");
                Assert.Equal("選手が重複して登録されています。", Find<MyTeamController>().DuplicateMemberTitleText.text);
                // Exactly one duplicate is recorded.
                Assert.Single(data.DuplicateMemberList);
                play.Run("call MyTeamController.OnClick_DuplicateMemberOkButton", "wait 1");
                Assert.Equal("S27_DeleteDuplicateMember", Player.CurrentScene);
                // Clearing the duplicates lets the next load report the full list instead.
                data.DuplicateMemberList.Clear();
                // A new member from MemberParametersList[2022] with 0 pushes the team past its
                // limit.
                data.RewardMyTeamMemberList.Add(new MemberData(DbData.Instance.MemberParametersList[2022], 0));
                play.Run("scene S20_MyTeam", "wait 1");
                Assert.Equal("選手がいっぱいです。", Find<MyTeamController>().DuplicateMemberTitleText.text);
                play.Run("call MyTeamController.OnClick_DuplicateMemberOkButton", "wait 1");
                Assert.Equal("S15_DeleteMember", Player.CurrentScene);
                // The recorded value, 20, matches the number in the S20_MyTeam scene the player
                // was sent from.
                Assert.Equal(20, data.PreviousDeleteMyTeamMemberScene);
            }
        }

        [Fact]
        public void MemberDetailsShowsARowsMemberAndBrowsesTheGroups()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3", "call TitleController.OnClick_InitialNextButton", "call TitleController.OnClick_AgreeButton", "wait 1",
                    "scene S20_MyTeam", "wait 1");
                GameData data = GameData.Instance;
                // Picks the first fielder whose MemberId divides by 7 and turns its index into a
                // 1-based row; FindIndex returning -1 would give 0, which the next assert rejects.
                int row = data.MyTeamFielderList.FindIndex(m => DbData.Instance.getMemberParameters(m.SerialId).MemberId % 7 == 0) + 1;
                Assert.True(row > 0);
                play.Run("call MemberFieldController.OnClick_Member " + row, "wait 1");
                Assert.Equal("S22_MyTeamDetails", Player.CurrentScene);
                MyTeamDetails details = Find<MyTeamDetails>();
                Assert.Equal(FielderNames()[row - 1], details.MemberName.text);
                Assert.NotEqual("", details.DominantArm.text);
                Assert.True(details.Skill1Image.gameObject.activeSelf);
                Assert.False(details.Skill2Image.gameObject.activeSelf);
                Assert.NotEqual("", details.FielderPowerAbilityValueText.text);
                Assert.NotEqual("", details.PitcherPowerAbilityValueText.text);
                Assert.False(details.FieldList[5].activeSelf);
                // The first press switches the ability view: the first field's name changes and
                // field 7 appears.
                play.Run("call MyTeamDetails.OnClick_DisplayStatusChangeButton");
                Assert.Equal("球速", details.FieldList[0].transform.Find("AbilityName").GetComponent<Text>().text);
                Assert.True(details.FieldList[7].activeSelf);
                // A second press restores the first view, showing field 6 and hiding field 7.
                play.Run("call MyTeamDetails.OnClick_DisplayStatusChangeButton");
                Assert.True(details.FieldList[6].activeSelf);
                Assert.False(details.FieldList[7].activeSelf);
                // Back to the first fielder, on to the last of sub 1 (sub 2 is empty), then forward again.
                for (int i = 1; i <= row; i++)
                {
                    play.Run("call MyTeamDetails.OnClick_PreviousMemberButton");
                }
                // TargetMemberPosition is a static pair of group and 1-based index, so [0, 1] is
                // the first fielder and the wrap lands on group 2 at the size of
                // MyTeamSubMember1List.
                Assert.Equal(new[] { 2, data.MyTeamSubMember1List.Count }, MyTeamDetails.TargetMemberPosition);
                // Next from the last position wraps forward to the first fielder.
                play.Run("call MyTeamDetails.OnClick_NextMemberButton");
                Assert.Equal(new[] { 0, 1 }, MyTeamDetails.TargetMemberPosition);
                Assert.Equal(FielderNames()[0], details.MemberName.text);
                // Back from the details returns to MyTeam.
                play.Run("call MyTeamDetails.OnClick_BackButton", "wait 1");
                Assert.Equal("S20_MyTeam", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
