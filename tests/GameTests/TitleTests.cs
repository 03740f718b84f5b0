/*
 * Exercises the title scene and the paths it opens: consent, login bonus and campaign, network
 * time, collection reward, new game, continue, ranking, info page and the other buttons. Agree
 * brings a fresh title past the thanks, policy and campaign panels. Tests then change GameData
 * through Data and send "scene S1_Title" again so the title re-checks bonuses, campaigns and
 * button states against the new values. Title searches for the controller on every access because
 * each scene load brings a new instance. The restart test calls Program.Start again on the same
 * save folder to see what survives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace GameTests
{
    public class TitleTests
    {
        private static TitleController Title
        {
            get { return Object.FindObjectOfType<TitleController>(); }
        }

        private static GameData Data
        {
            get { return GameData.Instance; }
        }

        // A fresh title with the terms agreed to and the first campaign read.
        private static void Agree(Play play)
        {
            // The three-second wait lets title start-up finish before any panel button is pressed.
            play.Run("wait 3",
                "call TitleController.OnClick_InitialNextButton",
                "call TitleController.OnClick_AgreeButton",
                "call TitleController.OnClick_CampaignConfirmButton",
                "wait 1");
        }

        [Fact]
        public void FreshStartReachesTheTitleWithOnlyNewGameOpen()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3");
                TitleController title = Object.FindObjectOfType<TitleController>();
                Assert.Equal("Ver.2.0", title.VersionText.text);
                Assert.True(title.NewGameButton.interactable);
                Assert.False(title.ContinueButton.interactable);
            }
        }

        [Fact]
        public void FirstStartShowsTheThanksPanel()
        {
            using (Play play = new Play())
            {
                string screen = play.Run("wait 3", "show");
                // show lists the open panels, so the thanks panel must be there and the policy
                // panel not yet.
                Assert.Contains("TitleController/ThanksPanel [panel]", screen);
                Assert.DoesNotContain("TitleController/PolicyPanel [panel]", screen);
            }
        }

        [Fact]
        public void ConsentIsAskedOnceAndKeptAfterARestart()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3");
                Assert.True(Title.ThanksPanel.activeSelf);
                play.Run("call TitleController.OnClick_InitialNextButton");
                Assert.False(Title.ThanksPanel.activeSelf);
                Assert.True(Title.PolicyPanel.activeSelf);
                string links = play.Run("call TitleController.OnClick_PolicyButton", "call TitleController.OnClick_PrivacyPolicyButton");
                Assert.Contains("[url] http://www.publisher.example/products/games/TermsOfService.html", links);
                Assert.Contains("[url] http://www.company.example/personal-information/", links);

                // Disagreeing swaps the policy panel for the need-to-agree panel, and going back
                // leaves consent unset.
                play.Run("call TitleController.OnClick_DisagreeButton");
                Assert.True(Title.NeedAgreePanel.activeSelf);
                Assert.False(Title.PolicyPanel.activeSelf);
                play.Run("call TitleController.OnClick_BackButton");
                Assert.True(Title.PolicyPanel.activeSelf);
                Assert.False(Data.ConsentPolicy);

                play.Run("call TitleController.OnClick_AgreeButton");
                Assert.False(Title.PolicyPanel.activeSelf);

                // Starting again on the same save folder stands for a restart; consent must be
                // read back and the thanks panel skipped.
                Host.Program.Start(play.SaveFolder);
                play.Run("wait 3");
                Assert.True(Data.ConsentPolicy);
                Assert.False(Title.ThanksPanel.activeSelf);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void DailyLoginBonusAddsTheDaysTicketsThenOpensTheCampaign()
        {
            using (Play play = new Play())
            {
                Agree(play);
                Assert.False(Title.CampaignPanel.activeSelf);
                // Last bonus yesterday, first start four days ago: the fifth day's row (index 4).
                Data.LastGetLoginBonusDay = DateTime.Now.AddDays(-1);
                Data.StartTime = DateTime.Now.AddDays(-4).AddHours(-1);
                int tickets = Data.Ticket;
                // Loading the title again runs the daily bonus check with the changed dates.
                play.Run("scene S1_Title", "wait 1");

                Assert.True(Title.LoginBonusPanel.activeSelf);
                string text = Title.LoginBonusPanel.transform.Find("Frame/Text1").GetComponent<Text>().text;
                Assert.Contains("ログイン5日目のボーナス！", text);
                Assert.Contains(ConstValue.LoginBonusPoint(4) + "ポイント", text);
                Assert.Contains("ちゅうせん券" + ConstValue.LoginBonusTicket(4) + "枚", text);
                // Tickets are increased by the day's amount, while LoginBonusPoint is checked to
                // equal the day's amount exactly.
                Assert.Equal(tickets + ConstValue.LoginBonusTicket(4), Data.Ticket);
                Assert.Equal(ConstValue.LoginBonusPoint(4), Data.LoginBonusPoint);

                play.Run("call TitleController.OnClick_LoginBonusConfirmButton", "wait 1");
                Assert.True(Title.CampaignPanel.activeSelf);
                Assert.Equal("1周目は基本の確率でスカウトできます。", Title.CampaignText.text);
                play.Run("call TitleController.OnClick_CampaignConfirmButton", "wait 1");

                // Read today: the next visit shows no campaign.
                play.Run("scene S1_Title", "wait 1");
                Assert.False(Title.CampaignPanel.activeSelf);

                // With RoundCount 2 the past-campaign text begins with that round's entry and ends
                // with the first-round entry.
                Data.RoundCount = 2;
                play.Run("call TitleController.OnClick_PastCampaignButton");
                Assert.True(Title.CampaignPanel.activeSelf);
                Assert.StartsWith("3周目はさらに", Title.CampaignText.text);
                Assert.EndsWith("1周目は基本の確率でスカウトできます。", Title.CampaignText.text);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void WithoutNetworkTimeThereIsNoBonusAndNoInfoPage()
        {
            // The variable is saved and restored in finally because the process environment
            // outlives this test.
            string server = Environment.GetEnvironmentVariable("GAME_NTP_SERVER");
            try
            {
                using (Play play = new Play())
                {
                    Agree(play);
                    Data.LastGetLoginBonusDay = DateTime.Now.AddDays(-1);
                    int tickets = Data.Ticket;
                    // Set after Agree so consent used the normal time source; the title load that
                    // follows then has no network time, as the asserts expect.
                    Environment.SetEnvironmentVariable("GAME_NTP_SERVER", "127.0.0.1:9");
                    string output = play.Run("scene S1_Title", "wait 3");

                    // Without network time GameStartTime keeps MinValue, New Game still works, no
                    // bonus is given and no info page loads.
                    Assert.Equal(DateTime.MinValue, Data.GameStartTime);
                    Assert.True(Title.NewGameButton.interactable);
                    Assert.False(Title.LoginBonusPanel.activeSelf);
                    Assert.Equal(tickets, Data.Ticket);
                    Assert.DoesNotContain("[web] load", output);
                    Assert.Empty(Player.Exceptions);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_NTP_SERVER", server);
            }
        }

        [Fact]
        public void CollectionCompleteRewardPutsMember2027IntoTheSubList()
        {
            using (Play play = new Play())
            {
                // Marking everything collected between the thanks and policy panels lets the
                // reward show once consent is given.
                play.Run("wait 3", "call TitleController.OnClick_InitialNextButton");
                SetAllCollected();
                play.Run("call TitleController.OnClick_AgreeButton", "call TitleController.OnClick_CampaignConfirmButton", "wait 1");
                Assert.True(Title.TitleCompleteRewardPanel.activeSelf);

                play.Run("call TitleController.OnClick_GetCollectionCompleteReward", "wait 1");
                // Member 2027 goes straight into the team sub list when there is room, leaving the
                // reward list empty.
                Assert.Equal(2027, Data.MyTeamSubMember2List.Last().SerialId);
                Assert.Empty(Data.RewardMyTeamMemberList);
                Assert.True(Data.IsGetCollectionCompleteReward);
                Assert.False(Title.TitleCompleteRewardPanel.activeSelf);
                Assert.Equal("S1_Title", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void CollectionCompleteRewardGoesToDeleteMemberWhenTheSubListIsFull()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3", "call TitleController.OnClick_InitialNextButton");
                SetAllCollected();
                // Adding serial ids 2006 to 2014 fills the sub list with 9 members, so the reward
                // has to wait for release.
                for (int i = 0; i < 9; i++)
                {
                    Data.MyTeamSubMember2List.Add(new MemberData(DbData.Instance.getMemberParameters(2006 + i), 0));
                }
                play.Run("call TitleController.OnClick_AgreeButton", "call TitleController.OnClick_CampaignConfirmButton",
                    "call TitleController.OnClick_GetCollectionCompleteReward", "wait 1");
                Assert.Equal("S15_DeleteMember", Player.CurrentScene);
                // The release screen records 1 as the scene to return to, in the numbering where
                // S2_Opening is 2 and S4_Main is 4.
                Assert.Equal(1, Data.PreviousDeleteMyTeamMemberScene);
                Assert.Equal(2027, Data.RewardMyTeamMemberList.Single().SerialId);
            }
        }

        private static void SetAllCollected()
        {
            // Sets every flag in all three collection lists; their lengths stay as they are.
            foreach (List<bool> list in new[] { Data.MemberCollectionList, Data.CoachCollectionList, Data.ManagerCollectionList })
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = true;
                }
            }
        }

        [Fact]
        public void NewGameChecksTheSchoolThenPlaysTheOpeningAndTakesTheDrawnSquad()
        {
            using (Play play = new Play())
            {
                // Seed 4 fixes the drawn squad, so a reset gives a different fielder list.
                UnityEngine.Random.InitState(4);
                Agree(play);
                play.Run("call TitleController.OnClick_NewGameButton");
                Assert.True(Title.InitialPanel.activeSelf);
                play.Run("call TitleController.OnClick_InitialPanelYesButton", "wait 1");
                Assert.Equal("S30_SchoolEdit", Player.CurrentScene);

                SchoolEditController edit = Object.FindObjectOfType<SchoolEditController>();
                // An empty name is refused with the length message; with a name but no prefecture
                // the message asks for a district.
                play.Run("call SchoolEditController.OnClick_OKButton");
                Assert.Contains("高校名は全角6文字以内で入力してください。", edit.Message.text);
                play.Run("type SchoolEditController/SchoolName 甲子園", "call SchoolEditController.OnClick_OKButton");
                Assert.Equal("所属地区を選択してください。\n", edit.Message.text);
                play.Run("call ComboBox.set_SelectedIndex 13", "call SchoolEditController.OnClick_OKButton", "wait 1");

                Assert.Equal("S2_Opening", Player.CurrentScene);
                Assert.Equal(2, Data.CurrentScenesId);
                Assert.Equal(1, Data.Coach);
                Assert.Equal(6, Data.TrainingLevelList.Count);
                Text page = Object.FindObjectOfType<TextController>().ScenarioText;
                Assert.Contains("甲子園高校", page.text);
                string first = page.text;
                play.Run("touch");
                Assert.NotEqual(first, page.text);
                play.Run("touch", "wait 1");

                Assert.Equal("S3_DefaultMember", Player.CurrentScene);
                // The starting squad is 17 members across fielders, pitchers and first subs.
                Assert.Equal(17, Data.FielderList.Count + Data.PitcherList.Count + Data.SubMember1List.Count);
                Assert.NotEqual("", Object.FindObjectOfType<TeamPowerController>().TeamPowerText.text);
                Assert.Equal(DbData.Instance.getMemberBySerialId(Data.FielderList[0].SerialId).Name, Host.Program.Find("MemberField/MemberGameObjectList[0]/Detail/Name").GetComponent<Text>().text);
                List<int> drawn = Data.FielderList.Select(m => m.SerialId).ToList();
                play.Run("call DefaultMemberController.OnClick_MemberResetButton");
                Assert.NotEqual(drawn, Data.FielderList.Select(m => m.SerialId).ToList());

                // Meet values are taken before the squad is confirmed so the bonuses can be
                // checked one by one.
                List<double> meet = Data.FielderList.Select(m => m.StatusList[0]).ToList();
                play.Run("call DefaultMemberController.OnClick_StartWithThisMemberButton", "call MemberFieldController.OnClick_Member 1",
                    "call DefaultMemberController.OnClick_YesButton", "wait 1");
                for (int i = 0; i < meet.Count; i++)
                {
                    MemberData member = Data.FielderList[i];
                    // Grade 2 adds 2, grade 3 adds 5, and row 0, chosen as star through
                    // OnClick_Member 1, adds 5 more; a grade 3 star with meet 40 ends at 50.
                    double bonus = (member.Grade == 2 ? 2 : member.Grade == 3 ? 5 : 0) + (i == 0 ? 5 : 0);
                    Assert.Equal(meet[i] + bonus, member.StatusList[0], 6);
                }
                Assert.Equal(1, Data.Turn);
                Assert.True(Data.ShowTutorial);
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Equal(4, Data.CurrentScenesId);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// With a game in progress New Game asks first; No keeps the turn, and Yes resets turn,
        /// points and the default-squad flag.
        /// </summary>
        [Fact]
        public void NewGameWithAGameInProgressAsksBeforeResettingTheRound()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                Data.Point = 500;
                play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_NewGameButton");
                Assert.True(Title.Confirm.activeSelf);
                play.Run("call TitleController.OnClick_NoButton");
                Assert.False(Title.Confirm.activeSelf);
                Assert.Equal(1, Data.Turn);

                play.Run("call TitleController.OnClick_NewGameButton", "call TitleController.OnClick_YesButton", "wait 1");
                Assert.Equal("S2_Opening", Player.CurrentScene);
                Assert.Equal(0, Data.Turn);
                Assert.Equal(0, Data.Point);
                Assert.False(Data.IsSetDefaultMemberData);
                Assert.Empty(Player.Exceptions);
            }
        }

        /// <summary>
        /// From RoundCount 1 on, confirming the squad stays on S3 and offers the tutorial;
        /// declining it moves to Main at turn 1.
        /// </summary>
        [Fact]
        public void FromTheSecondRoundTheStartingSquadAsksForTheTutorial()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                Data.RoundCount = 1;
                play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_NewGameButton", "call TitleController.OnClick_YesButton", "wait 1",
                    "call OpeningController.OnClick_SkipButton", "wait 1",
                    "call DefaultMemberController.OnClick_StartWithThisMemberButton", "call MemberFieldController.OnClick_Member 2",
                    "call DefaultMemberController.OnClick_YesButton", "wait 1");
                Assert.Equal("S3_DefaultMember", Player.CurrentScene);
                Assert.True(Object.FindObjectOfType<DefaultMemberController>().TutorialPanel.activeSelf);
                play.Run("call DefaultMemberController.OnClick_TutorialNo", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Equal(1, Data.Turn);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void ContinueOpensTheSceneTheSaveRecords()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Each saved scene id maps to the scene Continue opens; ids 4 and 5 both reach
                // S4_Main, and 20 reaches S21_Ending.
                foreach ((int id, string scene) in new[] { (2, "S2_Opening"), (3, "S3_DefaultMember"), (4, "S4_Main"), (5, "S4_Main"), (14, "S14_Draft"), (20, "S21_Ending") })
                {
                    Data.Turn = 0;
                    Data.CurrentScenesId = id;
                    play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_ContinueButton", "wait 1");
                    Assert.Equal(scene, Player.CurrentScene);
                }
                Data.CurrentScenesId = 4;
                // A member waiting for release makes Continue open the release screen instead of
                // the saved scene.
                Data.DeleteMemberList.Add(Data.SubMember1List[0]);
                play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_ContinueButton", "wait 1");
                Assert.Equal("S15_DeleteMember", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void RankingSignsInAndShowsTheLeaderboard()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3");
                // In the host, sign-in succeeds during start-up, which enables the ranking button.
                Assert.True(Data.IsGooglePlayGamesLoginSuccess);
                Assert.True(Title.RankingButton.interactable);
                Assert.Contains("[rank]", play.Run("call TitleController.OnClick_RankingButton"));
            }
        }

        [Fact]
        public void InfoPageLoadsAndClosesAfterTwoSeconds()
        {
            using (Play play = new Play())
            {
                Agree(play);
                // The info page loads within half a second, but its close button only turns on
                // after two seconds; 2.5 seconds in total passes that point.
                string output = play.Run("scene S1_Title", "wait 0.5");
                Assert.Contains("[web] load http://info.example/p/blog-page_3.html", output);
                Assert.True(Title.WebViewPanel.activeSelf);
                Assert.False(Title.WebViewCloseButton.interactable);
                play.Run("wait 2");
                Assert.True(Title.WebViewCloseButton.interactable);
                Assert.Contains("[web] visible False", play.Run("call TitleController.OnClick_CloseButton"));
                Assert.False(Title.WebViewPanel.activeSelf);
            }
        }

        [Fact]
        public void TitleButtonsOpenTheirScenesAndTournamentShowsTheLastEntry()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3");
                // A fresh save has no school, so Match and MyTeam start disabled.
                Assert.False(Title.MatchButton.interactable);
                Assert.False(Title.MyTeamButton.interactable);
                play.Run("call TitleController.OnClick_OthersButton", "wait 1");
                Assert.Equal("S16_Others", Player.CurrentScene);

                // EntryCoach 1 is shown as CoachList[0], while prefecture 13 indexes
                // PrefectureList[13] directly.
                Data.EntrySchoolName = "甲子園";
                Data.EntryPrefectureId = 13;
                Data.EntryTeamPower = "263";
                Data.EntryCoach = 1;
                play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_TournamentButton", "wait 1");
                Assert.Equal("S31_TournamentInformation", Player.CurrentScene);
                TournamentInformationController info = Object.FindObjectOfType<TournamentInformationController>();
                Assert.Equal("：甲子園高校", info.EntrySchoolName.text);
                Assert.Equal("：263", info.EntryTeamPower.text);
                Assert.Equal("：" + DbData.Instance.PrefectureList[13].Name, info.EntryPrefecture.text);
                Assert.Equal("：" + DbData.Instance.CoachList[0].Name, info.EntryCoach.text);
                Assert.Contains("[url] http://tournament-blog.example/", play.Run("call TournamentInformationController.OnClick_TournamentButton"));
                play.Run("call TournamentInformationController.OnClick_BackButton", "wait 1");
                Assert.Equal("S1_Title", Player.CurrentScene);

                // Setting a school name is enough for the reloaded title to enable Match.
                Data.SchoolName = "甲子園";
                play.Run("scene S1_Title", "wait 1");
                Assert.True(Title.MatchButton.interactable);
                play.Run("call TitleController.OnClick_MatchButton", "wait 1");
                Assert.Equal("S24_CpuTeamSelect", Player.CurrentScene);
                play.Run("scene S1_Title", "wait 1", "call TitleController.OnClick_MyTeamButton", "wait 1");
                Assert.Equal("S20_MyTeam", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
