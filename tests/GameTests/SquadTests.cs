/*
 * Drives the squad-building screens through the Play host and checks shared game state, saved
 * PlayerPrefs and the current scene after each step. Each test opens its own Play, runs NewGame to
 * reach S4_Main, then writes straight into GameData through Gd to set points, tickets, lists or
 * the turn before sending click, call, wait, touch and scene commands. Fresh and Price take
 * members and costs from the database singleton through Db, so expected values follow the loaded
 * data instead of fixed numbers. GameData and the database are process-wide singletons, so these
 * tests depend on the assembly turning off parallel test runs. Each test ends by asserting that
 * Player.Exceptions is empty.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Building the squad: scouting and the star lottery (S10), coach and manager (S8, S9),
    // releasing members (S15), the draft (S14) and duplicates (S27).
    public class SquadTests
    {
        /// <summary>
        /// Returns GameData.Instance on every access instead of caching it, so each test reads the
        /// instance its own Play started with.
        /// </summary>
        private static GameData Gd
        {
            get { return GameData.Instance; }
        }

        /// <summary>
        /// Database singleton that start-up fills; StartTests checks that its lists are loaded.
        /// </summary>
        private static DbData Db
        {
            get { return SingletonMonoBehaviour<DbData>.Instance; }
        }

        // A member of this round's cycle who is not on the team, at rarity N.
        private static MemberData Fresh(int index)
        {
            // The parameter row is found from the cycle member id as (id − 1) * 5 + 1, so a cycle
            // id of 7 loads row 31; the comment above this helper takes that first row of each
            // block of five as rarity N.
            MemberData member = new MemberData(Db.getMemberParameters((Gd.CycleMemberList[index] - 1) * 5 + 1), 0);
            // Grade 1 keeps the member clear of the draft tests' third-year rules; Position 11 is
            // the value the scouting test later expects to be unchanged.
            member.Grade = 1;
            member.Position = 11;
            return member;
        }

        private static int Price(MemberData member)
        {
            // Reads the price from the member's own parameter row, so tests can set points
            // relative to the cost the scout screen charges.
            return Db.getMemberParameters(member.SerialId).Price;
        }

        /// <summary>
        /// The happy path: an affordable scout spends its price, lands in SubMember2List, is saved,
        /// and the display toggles update GameData.
        /// </summary>
        [Fact]
        public void ScoutingAMemberSpendsPointsAndPlacesItInTheSecondSubList()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                MemberData member = Fresh(0);
                // ScoutList and ScoutMemberElapsedTurnList are added to together so the two
                // parallel lists keep the same length.
                Gd.ScoutList.Add(member);
                Gd.ScoutMemberElapsedTurnList.Add(10);
                // Price + 5 leaves exactly 5 after the purchase, which both GameData and the saved
                // "Point" key are then checked against.
                Gd.Point = Price(member) + 5;
                // The wait lets S10_Scout load; the click on the first list's entry opens the
                // confirm panel that is read next.
                play.Run("call MainController.OnClick_ScoutButton", "wait 1", "click ScoutController/ParentList[0]/1");
                ScoutController scout = Object.FindObjectOfType<ScoutController>();
                // The expected text ends with the dominant arm name, found by taking the member's
                // DominantArm through its member row and subtracting 1 to index DominantArmList,
                // so arm 1 reads entry 0.
                Assert.EndsWith("年生/" + Db.DominantArmList[Db.getMember(Db.getMemberParameters(member.SerialId).MemberId).DominantArm - 1].DominantArm + ")を獲得しますか？",
                    scout.ConfirmPanel.transform.Find("Confirm/Text").GetComponent<Text>().text);

                // Assert.Same checks that the same instance moved from ScoutList to SubMember2List
                // rather than a copy.
                play.Run("call ScoutController.OnClick_ScoutConfirmPanelYes");
                Assert.Equal(5, Gd.Point);
                Assert.Same(member, Gd.SubMember2List.Single());
                Assert.Equal(11, member.Position);
                Assert.Empty(Gd.ScoutList);
                Assert.Equal(5, PlayerPrefs.GetInt("Point"));
                // The save key joins the list name, index 0 and the suffix _1, and that slot holds
                // the serial id.
                Assert.Equal(member.SerialId, PlayerPrefs.GetInt("SubMember2List0_1"));

                // One press of each display toggle is enough to reach pattern Value, type Pitcher
                // and the second field list shown.
                play.Run("call ScoutController.OnClick_BackButton", "call ScoutController.OnClick_DisplayChangeButton",
                    "call ScoutController.OnClick_DisplayStatusChangeButton", "call ScoutController.OnClick_StarMemberDisplayChangeButton");
                Assert.Equal(MemberFieldController.DisplayPattern.Value, Gd.ScoutSceneDisplayPattern);
                Assert.Equal(MemberFieldController.DisplayType.Pitcher, Gd.ScoutSceneDisplayType);
                Assert.True(scout.FieldList[1].activeSelf);
                Assert.False(scout.FieldList[0].activeSelf);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// Covers a scout refused for lack of points, a scout that overflows into DeleteMemberList,
        /// and where each release path ends.
        /// </summary>
        [Fact]
        public void ScoutRefusesShortPointsAndOverflowGoesToTheReleaseList()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                MemberData member = Fresh(0);
                Gd.ScoutList.Add(member);
                Gd.ScoutMemberElapsedTurnList.Add(10);
                // One point short of the price, so tapping the entry must do nothing.
                Gd.Point = Price(member) - 1;
                // Indexes 1 to 9 fill SubMember2List to 9 and 10 to 17 put 8 members in
                // DeleteMemberList; no index repeats Fresh(0), so no duplicates arise.
                for (int i = 1; i <= 17; i++)
                {
                    (i <= 9 ? Gd.SubMember2List : Gd.DeleteMemberList).Add(Fresh(i));
                }
                play.Run("call MainController.OnClick_ScoutButton", "wait 1");
                // Run returns only this command's output, so the host's no-target message proves
                // the entry could not be tapped.
                Assert.Contains("[host] nothing to tap at ScoutController/ParentList[0]/1", play.Run("click ScoutController/ParentList[0]/1"));
                Assert.Single(Gd.ScoutList);

                // Enough points: the second sub list is full, so the member waits for release.
                Gd.Point = Price(member);
                // Reloading S10_Scout makes the screen pick up the new point total before the tap.
                play.Run("scene S10_Scout", "wait 1", "click ScoutController/ParentList[0]/1", "call ScoutController.OnClick_ScoutConfirmPanelYes");
                Assert.Equal(0, Gd.Point);
                // The purchase brings DeleteMemberList to 9, the count that opens the release
                // screen on the way back.
                Assert.Same(member, Gd.DeleteMemberList.Last());

                // Back from the result with 9 waiting opens the release screen, which returns to Scout.
                play.Run("call ScoutController.OnClick_BackButton", "wait 1", "call DeleteMemberController.OnClick_MemberChangeConfirmButton",
                    "call DeleteMemberController.OnClick_MemberChangeConfirmYesButton", "call DeleteMemberController.OnClick_MemberChangeFinishPanelButton", "wait 1");
                // A release started from the scout result returns to S10_Scout, not to Main.
                Assert.Equal("S10_Scout", Player.CurrentScene);
                Assert.Empty(Gd.DeleteMemberList);

                // Back from the list leaves Scout: after the release screen it ends on Main.
                Gd.DeleteMemberList.Add(Fresh(18));
                play.Run("call ScoutController.OnClick_BackButton", "wait 1", "call DeleteMemberController.OnClick_MemberChangeConfirmYesButton",
                    "call DeleteMemberController.OnClick_MemberChangeFinishPanelButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// Two seeded draws, one with each ticket kind, with a check on the three-second delay
        /// before the result can be confirmed.
        /// </summary>
        [Fact]
        public void StarLotteryDrawsWithTicketsAndShowsTheResultAfterThreeSeconds()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Fixing Unity's random seed at 8 makes the second draw land on SSR, which is
                // asserted below.
                UnityEngine.Random.InitState(8);
                Gd.Ticket = 1;
                Gd.Ticket2 = 1;
                // After 2.5 seconds the confirm button must still be hidden; after 0.6 more, 3.1
                // in total, it must be shown.
                play.Run("call MainController.OnClick_ScoutButton", "wait 1", "call ScoutController.OnClick_StarMemberDisplayChangeButton",
                    "call ScoutController.OnClick_LotteryButton 0", "wait 2.5");
                ScoutController scout = Object.FindObjectOfType<ScoutController>();
                Assert.False(scout.LotteryConfirmButton.activeSelf);
                play.Run("wait 0.6");
                Assert.True(scout.LotteryConfirmButton.activeSelf);
                play.Run("click ScoutController/LotteryConfirmButton", "call ScoutController.OnClick_BackButton");
                Assert.Equal(0, Gd.Ticket);
                Assert.Equal(1, Gd.StarMemberScoutCount);
                Assert.Single(Gd.SubMember2List);

                // Lottery button 1 spends Ticket2 where button 0 spent Ticket.
                play.Run("call ScoutController.OnClick_LotteryButton 1", "wait 3", "click ScoutController/LotteryConfirmButton");
                MemberParametersEntity drawn = Db.getMemberParameters(Gd.SubMember2List.Last().SerialId);
                Assert.Equal("SSR", drawn.GetRareName2());
                Assert.Equal(0, Gd.Ticket2);
                // The saved star count and achievement slot 5 both reach 2 after the two draws.
                Assert.Equal(2, PlayerPrefs.GetInt("StarMemberScoutCount"));
                Assert.Equal(2, Gd.LastScoreAchievementList[5]);
                Assert.Equal("レベル" + Gd.LotteryLevel, Object.FindObjectOfType<LotteryFieldController>().LotteryLogicLvText.text);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// Covers three refusals: no ticket, the paid draw answered as unpaid, and a star count of
        /// 17.
        /// </summary>
        [Fact]
        public void StarLotteryRefusesWithoutTicketsAtSeventeenStarsAndWhenTheStoreAnswersUnpaid()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // No tickets but plenty of points, so button 0 must show NoTicketPanel instead of
                // drawing.
                Gd.Ticket = 0;
                Gd.Point = 1000;
                play.Run("call MainController.OnClick_ScoutButton", "wait 1", "call ScoutController.OnClick_StarMemberDisplayChangeButton",
                    "call ScoutController.OnClick_LotteryButton 0");
                ScoutController scout = Object.FindObjectOfType<ScoutController>();
                Assert.True(scout.NoTicketPanel.activeSelf);
                Assert.Equal(0, Gd.StarMemberScoutCount);

                // The paid draw: the store answers unpaid, nothing is drawn or charged, pausing works again.
                play.Run("call ScoutController.OnClick_NoTicketPanelConfirmButton", "call ScoutController.OnClick_LotteryButton 2", "wait 3");
                Assert.Equal(0, Gd.StarMemberScoutCount);
                Assert.Equal(1000, Gd.Point);
                Assert.Empty(Gd.SubMember2List);
                // Reads PauseController's private isInvalid by reflection; false means the paid
                // flow turned pausing back on after the store answered.
                Assert.False((bool)typeof(PauseController).GetField("isInvalid", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(SingletonMonoBehaviour<PauseController>.Instance));

                Gd.Ticket = 1;
                // At 17 stars the lottery shows the full panel and keeps the ticket, even though
                // one is available.
                Gd.StarMemberScoutCount = 17;
                play.Run("call ScoutController.OnClick_LotteryButton 0");
                Assert.True(scout.StarMemberFullInfomationPanel.activeSelf);
                Assert.Equal(1, Gd.Ticket);
                Assert.Empty(Gd.SubMember2List);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// Scouts coach index 1 and manager index 2, appoints each, and checks both stay saved and
        /// the back buttons return to S10_Scout.
        /// </summary>
        [Fact]
        public void ScoutedCoachAndManagerAreAppointedAndKept()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Only these flags make a coach and a manager available to scout.
                Gd.CoachScoutList[1] = true;
                Gd.ManagerScoutList[2] = true;
                int coachPrice = Db.CoachList[1].Price;
                int managerPrice = Db.ManagerList[2].Price;
                // Points equal the two prices together, so after both purchases exactly 0 is left.
                Gd.Point = coachPrice + managerPrice;
                play.Run("call MainController.OnClick_ScoutButton", "wait 1", "call ScoutController.OnClick_CoachDisplayChangeButton",
                    "click ScoutController/ParentList[2]/2", "call ScoutController.OnClick_ScoutStaffButton", "call ScoutController.OnClick_ScoutConfirmPanelYes");
                // Only the coach has been bought here, so the manager's price remains.
                Assert.Equal(managerPrice, Gd.Point);
                Assert.True(Gd.CycleCoachList[1]);

                play.Run("call ScoutController.OnClick_ResultCoachSelectButton", "wait 1", "click CoachSelectController/List/2",
                    "call CoachSelectController.OnClick_CoachSelectButton", "call CoachSelectController.OnClick_ConfirmPanelYes");
                // Selecting row 2 gives Coach 2, one above the CoachScoutList index 1 that was
                // scouted.
                Assert.Equal(2, Gd.Coach);
                Assert.Equal(2, PlayerPrefs.GetInt("Coach"));
                play.Run("call CoachSelectController.OnClick_BackButon", "wait 1");
                Assert.Equal("S10_Scout", Player.CurrentScene);

                play.Run("call ScoutController.OnClick_ManagerDisplayChangeButton", "click ScoutController/ParentList[3]/3",
                    "call ScoutController.OnClick_ScoutStaffButton", "call ScoutController.OnClick_ScoutConfirmPanelYes",
                    "call ScoutController.OnClick_ResultManagerSelectButton", "wait 1");
                Assert.Equal(0, Gd.Point);
                // Manager row 4 was never scouted, so the host finds nothing to tap there.
                Assert.Contains("[host] nothing to tap", play.Run("click ManagerSelectController/List/4"));
                play.Run("click ManagerSelectController/List/3", "call ManagerSelectController.OnClick_ManagerSelectButton",
                    "call ManagerSelectController.OnClick_ConfirmPanelYes", "call ManagerSelectController.OnClick_BackButon", "wait 1");
                Assert.Equal(3, Gd.Manager);
                Assert.Equal(3, PlayerPrefs.GetInt("Manager"));
                Assert.Equal("S10_Scout", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// Swaps a waiting member with the first sub from the release screen opened by Scout's main
        /// button.
        /// </summary>
        [Fact]
        public void ReleasingMembersFromScoutsMainButtonEndsOnMain()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                MemberData waiting = Fresh(0);
                MemberData sub = Gd.SubMember1List[0];
                Gd.DeleteMemberList.Add(waiting);
                // The two ChangeMemberButton calls, each followed by a click on row 0, pick the
                // waiting member and the sub to exchange.
                play.Run("call MainController.OnClick_ScoutButton", "wait 1", "call ScoutController.OnClick_MainButton", "wait 1",
                    "call DeleteMemberController.OnClick_ChangeMemberButton 2", "click DeleteMemberController/MemberGameObjectList[0]",
                    "call DeleteMemberController.OnClick_ChangeMemberButton 4", "click DeleteMemberController/MemberGameObjectList[0]",
                    "call DeleteMemberController.OnClick_MemberChangeConfirmButton");
                // The incoming member takes the sub's place and position 10, and the outgoing sub
                // becomes the only member waiting for release.
                Assert.Equal(waiting.SerialId, Gd.SubMember1List[0].SerialId);
                Assert.Equal(10, Gd.SubMember1List[0].Position);
                Assert.Equal(sub.SerialId, Gd.DeleteMemberList.Single().SerialId);

                // The finish panel empties DeleteMemberList, saves a count of 0 and the new sub,
                // and ends on S4_Main.
                play.Run("call DeleteMemberController.OnClick_MemberChangeConfirmYesButton", "call DeleteMemberController.OnClick_MemberChangeFinishPanelButton", "wait 1");
                Assert.Empty(Gd.DeleteMemberList);
                Assert.Equal(0, PlayerPrefs.GetInt("DeleteMemberCount"));
                Assert.Equal(waiting.SerialId, PlayerPrefs.GetInt("SubMember1List0_1"));
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        // The draft turn with a strong third-year in the third fielder row.
        private static MemberData DraftTurn()
        {
            // Turn 148 is the draft turn; row index 2 is set to grade 3 to match the
            // MemberGameObjectList[2] clicks, and the same instance is returned so tests can use
            // Assert.Same.
            Gd.Turn = 148;
            MemberData pick = Gd.FielderList[2];
            pick.Grade = 3;
            return pick;
        }

        /// <summary>
        /// A strong third-year drafted first should update achievement slot 6 and title 7, then
        /// join the team and move the turn to 149.
        /// </summary>
        [Fact]
        public void DraftingAThirdYearRanksItAndAddsItToMyTeam()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                MemberData pick = DraftTurn();
                // Setting every status to 200 makes the pick strong enough to be ranked first.
                for (int i = 0; i < pick.StatusList.Count; i++)
                {
                    pick.StatusList[i] = 200;
                }
                string name = Db.getMemberBySerialId(pick.SerialId).Name;
                play.Run("scene S14_Draft", "wait 1", "click MemberField/MemberGameObjectList[2]", "call DraftController.OnClick_YesButton");
                Assert.Equal(1, Gd.LastScoreAchievementList[6]);
                Assert.True(Gd.TitleCollectionList[7]);
                // Two touches advance the story, and show prints the screen text that carries the
                // member's name.
                string story = play.Run("touch", "touch", "show");
                Assert.Contains(name + "が1位で指名された！", story);

                play.Run("touch", "wait 1");
                Assert.Equal("S29_SchoolEntry", Player.CurrentScene);
                Assert.Same(pick, Gd.MyTeamSubMember2List.Last());
                Assert.Equal(11, pick.Position);
                Assert.NotNull(Db.GetMyTeamMember(pick.SerialId));
                Assert.Equal(149, Gd.Turn);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// With no third-years the draft only shows information; with a full team list the drafted
        /// member goes through release first.
        /// </summary>
        [Fact]
        public void DraftWithoutThirdYearsMovesOnAndAFullMyTeamGoesThroughRelease()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                Gd.Turn = 148;
                // Grade 1 for all fielders, pitchers and first subs leaves no third-year to draft.
                foreach (MemberData member in Gd.FielderList.Concat(Gd.PitcherList).Concat(Gd.SubMember1List))
                {
                    member.Grade = 1;
                }
                play.Run("scene S14_Draft", "wait 1", "touch");
                Assert.True(Object.FindObjectOfType<DraftController>().InfomationPanel.activeSelf);
                play.Run("touch", "wait 1");
                Assert.Equal("S29_SchoolEntry", Player.CurrentScene);
                Assert.Equal(149, Gd.Turn);

                MemberData pick = DraftTurn();
                // Fresh is passed the current count, so every added member comes from a different
                // cycle entry until the list holds 9.
                while (Gd.MyTeamSubMember2List.Count < 9)
                {
                    Gd.MyTeamSubMember2List.Add(Fresh(Gd.MyTeamSubMember2List.Count));
                }
                // The three touches run the draft story to its end, and the wait lets the next
                // scene load.
                play.Run("scene S14_Draft", "wait 1", "click MemberField/MemberGameObjectList[2]", "call DraftController.OnClick_YesButton",
                    "touch", "touch", "touch", "wait 1");
                Assert.Equal("S15_DeleteMember", Player.CurrentScene);
                Assert.Same(pick, Gd.DeleteMemberList.Single());
                play.Run("call DeleteMemberController.OnClick_MemberChangeConfirmButton", "call DeleteMemberController.OnClick_MemberChangeConfirmYesButton",
                    "call DeleteMemberController.OnClick_MemberChangeFinishPanelButton", "wait 1");
                Assert.Empty(Gd.DeleteMemberList);
                Assert.Equal("S29_SchoolEntry", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// A drafted member who counts as a copy of a held one leads to S27, where keeping the new
        /// copy replaces the held one.
        /// </summary>
        [Fact]
        public void DraftingAHeldMemberLetsThePlayerKeepTheNewCopy()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                MemberData held = Fresh(0);
                Gd.MyTeamSubMember2List.Add(held);
                // The pick loads the row just after the held member's serial id, which the draft
                // treats as a copy, as the S27 scene asserted below shows.
                MemberData pick = new MemberData(Db.getMemberParameters(held.SerialId + 1), 0);
                Gd.FielderList[2] = pick;
                // DraftTurn runs after the replacement, so the grade 3 is set on the pick itself.
                DraftTurn();
                play.Run("scene S14_Draft", "wait 1", "click MemberField/MemberGameObjectList[2]", "call DraftController.OnClick_YesButton",
                    "touch", "touch", "touch", "wait 1");
                Assert.Equal("S27_DeleteDuplicateMember", Player.CurrentScene);

                // Choosing row 1, the new copy, keeps the pick; it takes the held member's
                // position and is saved at the list's last index.
                play.Run("click DeleteDuplicateMemberController/MemberGameObjectList[1]", "call DeleteDuplicateMemberController.OnClick_ConfirmPanelYes");
                Assert.Same(pick, Gd.MyTeamSubMember2List.Last());
                Assert.Equal(held.Position, pick.Position);
                Assert.NotNull(Db.GetMyTeamMember(pick.SerialId));
                Assert.Equal(pick.SerialId, PlayerPrefs.GetInt("MyTeamSubMember2List" + (Gd.MyTeamSubMember2List.Count - 1) + "_1"));
                play.Run("call DeleteDuplicateMemberController.OnClick_ResultPanelOk", "wait 1");
                Assert.Equal("S29_SchoolEntry", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
