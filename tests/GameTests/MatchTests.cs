/*
 * Drives the game through a Play session with scripted commands ("call", "wait", "touch", "click",
 * "show", "scene") and checks the current scene, on-screen texts, GameData fields and the text
 * that Run returns. Several tests train up to a match turn through TrainToMatch, start the match
 * and follow it through replay, shares, newspaper and the next scene. Random.InitState seeds are
 * set before the match-playing runs, and FastHalvesTheReplay and
 * EnemyPitchingOnlyChangesThePlayersBattingHalves compare two runs made with the same seed. Text
 * and Active look objects up by hierarchy path through Program.Find, and many tests end by
 * asserting Player.Exceptions is empty, so an exception logged by game code fails them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class MatchTests
    {
        // Turn 14 holds the first match (a condition-0 event with enemy team 1): one training turn
        // there leads through TrainingNextScenesProcess to S12_Match.
        private static void TrainToMatch(Play play, int turn)
        {
            // The turn is set directly instead of being played to, so the caller must pass a turn
            // that holds a match, such as 14 or 136.
            GameData.Instance.Turn = turn;
            // The waits give each scene load and animation time to finish before the next call
            // reaches a controller that must already exist.
            play.Run("call MainController.OnClick_TrainingButton", "wait 1",
                "call TrainingController.OnClick_TrainingA1Button", "call TrainingController.OnClick_TrainingA2Button", "wait 3",
                "call TrainingController.OnClick_TapButton", "wait 3");
            // Touches advance the training texts; the cap of 20 means a stuck scene fails the
            // assert below instead of looping forever.
            for (int i = 0; i < 20 && Player.CurrentScene == "S5_Training"; i++)
            {
                play.Run("touch");
            }
            // One more second lets the match scene finish loading before its name is checked.
            play.Run("wait 1");
            Assert.Equal("S12_Match", Player.CurrentScene);
        }

        // The opponent's members with every ability set to one value (the match reads these lists).
        private static void SetAbilities(IEnumerable<MemberData> members, double value)
        {
            foreach (MemberData member in members)
            {
                // Indices 0 to 12 are the same thirteen entries that
                // StoryMatchStatChangesApplyGrowthOnce casts to StatusType.
                for (int i = 0; i <= 12; i++)
                {
                    member.StatusList[i] = value;
                }
            }
        }

        private static string Text(string path)
        {
            // A missing object or one without a Text gives "", so asserts compare against an empty
            // string rather than throwing.
            return Program.Find(path)?.GetComponent<Text>()?.text ?? "";
        }

        private static bool Active(string path)
        {
            GameObject go = Program.Find(path);
            // activeInHierarchy also counts an object as hidden when a parent is inactive.
            return go != null && go.activeInHierarchy;
        }

        [Fact]
        public void OpponentScreenShowsTheEnemyLineUpAndGoesBack()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                TrainToMatch(play, 14);
                // Read before leaving the scene, so the value after coming back can be compared
                // with it.
                string power = Text("Match/EnemyTeamPowerText");
                string screen = play.Run("call Match.OnClick_EnemyTeamButton", "wait 1", "show");
                Assert.Equal("S13_EnemyTeam", Player.CurrentScene);
                // The "show" dump lists texts as "path: text", which is the format these Contains
                // checks rely on.
                Assert.Contains("TeamPower/TeamPowerText: " + power, screen);
                foreach (MemberData member in GameData.Instance.EnemyFielderList)
                {
                    // First throws when no enemy row has the member's SerialId, which fails the
                    // test.
                    Assert.Contains("Detail/Name: " + DbData.Instance.EnemyList.First(e => e.SerialId == member.SerialId).Name, screen);
                }
                play.Run("call EnemyTeamController.OnClick_BackButton", "wait 1");
                Assert.Equal("S12_Match", Player.CurrentScene);
                Assert.Equal(power, Text("Match/EnemyTeamPowerText"));
                play.Run("call Match.OnClick_OrderSettingButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void StoryMatchIsPlayedSharedAndMovesOnToTheNextTurn()
        {
            using (Play play = new Play())
            {
                // Fixed seed so the match result and the values read below repeat on each run.
                UnityEngine.Random.InitState(3);
                play.NewGame();
                TrainToMatch(play, 14);
                GameData gd = GameData.Instance;
                Assert.Equal("甲子園高校", Text("Match/MyTeamName"));
                Assert.Contains("甲子園高校さん", Text("Match/EnemyComment"));
                // Every opponent ability set to 1 makes the win asserted next hold without
                // depending on the seed.
                SetAbilities(gd.EnemyFielderList.Concat(gd.EnemyPitcherList).Concat(gd.EnemySubList), 1);
                // The match is settled on confirm: IsEndMatch and IsMatchWin are set, and written
                // to PlayerPrefs.json, before any replay frame runs.
                play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton");
                Assert.True(gd.IsEndMatch && gd.IsMatchWin);
                Assert.Contains("\"IsEndMatch\":1", System.IO.File.ReadAllText(System.IO.Path.Combine(play.SaveFolder, "PlayerPrefs.json")));
                int matchPoint = gd.MatchGetPoint;
                Assert.True(matchPoint > 0);

                // The replay runs on the frame clock; the skip shows the whole board at once and ends it.
                play.Run("wait 1");
                // After one second the last cell of the first board is still empty, so the replay
                // is still running.
                Assert.Equal("", Text("Canvas/ScoreBoards/ScoreBoard1/Score/Score18"));
                int point = gd.Point;
                // The skip is where MatchGetPoint is added to Point, which the next assert checks
                // exactly.
                play.Run("call Match.OnCilck_SkipButton");
                Assert.Equal(point + matchPoint, gd.Point);
                Assert.StartsWith("試合に勝利！", Text("Match/ResultText"));
                // After the skip all 18 cells of the second board are filled.
                Assert.All(Enumerable.Range(1, 18), i => Assert.NotEmpty(Text("Canvas/ScoreBoards/ScoreBoard2/Score/Score" + i)));
                // Ten seconds later the first board is hidden and its last cell was never written.
                play.Run("wait 10");
                Assert.False(Active("Canvas/ScoreBoards/ScoreBoard1"));
                Assert.Equal("", Text("Canvas/ScoreBoards/ScoreBoard1/Score/Score18"));

                // Three shares, each adding its points, close the share panel.
                string shares = play.Run("call Match.OnClick_TwitterButton", "call Match.OnClick_FacebookButton", "call Match.OnClick_LineButton");
                Assert.Contains("[share] Twitter", shares);
                Assert.Contains("[share] Facebook", shares);
                Assert.Contains("[url] line://msg/text/", shares);
                // Each of the three shares adds GetSnsSharePoint on top of the match points.
                Assert.Equal(point + matchPoint + 3 * GameReward.GetSnsSharePoint(), gd.Point);
                // The shares also set entry 6 of the title collection.
                Assert.True(gd.TitleCollectionList[6]);
                Assert.False(Active("Match/SNS"));

                play.Run("call Match.OnClick_NextSceneButton", "wait 2");
                // The newspaper shows the score as "my team - enemy".
                Assert.Equal(Text("Match/MyTeamScoreText") + " - " + Text("Match/EnemyTeamScoreText"), Text("Match/NewspaperPoint"));
                Assert.NotEmpty(Text("Match/NewspaperTitle"));
                play.Run("call Match.OnClick_NewspaperButton", "wait 1");
                // MatchResultList is indexed by the position of the turn in MatchTurnList, not by
                // the turn itself.
                Assert.True(gd.MatchResultList[gd.MatchTurnList.IndexOf(14)]);
                Assert.Equal(15, gd.Turn);
                // Either scene is accepted because the step after the match may pass through the
                // manager reward.
                Assert.Contains(Player.CurrentScene, new[] { "S4_Main", "S28_ManagerReward" });
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void FastHalvesTheReplay()
        {
            // Index 0 holds the normal replay time, index 1 the fast one.
            double[] seconds = new double[2];
            for (int fast = 0; fast < 2; fast++)
            {
                using (Play play = new Play())
                {
                    UnityEngine.Random.InitState(5);
                    play.NewGame();
                    TrainToMatch(play, 14);
                    play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton");
                    if (fast == 1)
                    {
                        play.Run("call Match.OnClick_FastButton");
                    }
                    float start = Time.time;
                    // Polls in 0.1-second steps on the game clock until the last cell fills,
                    // giving up after 60 seconds.
                    while (string.IsNullOrEmpty(Text("Canvas/ScoreBoards/ScoreBoard1/Score/Score18")) && Time.time - start < 60)
                    {
                        play.Run("wait 0.1");
                    }
                    seconds[fast] = Time.time - start;
                }
            }
            // A normal replay of at least 7 seconds makes the halving measurable; for 8 seconds
            // the fast run must lie between 3.5 and 4.5.
            Assert.True(seconds[0] >= 7, "replay " + seconds[0]);
            Assert.InRange(seconds[1], seconds[0] / 2 - 0.5, seconds[0] / 2 + 0.5);
        }

        // After a win: no event at turn 14, the turn advances. After a loss: the loss event of the
        // turn (S6_Event); from turn 136 on a loss also sends the game to the draft.
        [Fact]
        public void LostMatchPlaysItsEventAndLateLossesLeadToTheDraft()
        {
            using (Play play = new Play())
            {
                UnityEngine.Random.InitState(4);
                play.NewGame();
                TrainToMatch(play, 136);
                GameData gd = GameData.Instance;
                // Abilities of 1000 make the opponent strong enough that the match is lost.
                SetAbilities(gd.EnemyFielderList.Concat(gd.EnemyPitcherList).Concat(gd.EnemySubList), 1000);
                // The SNS panel is closed unshared so the flow goes straight to the newspaper.
                play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton",
                    "call Match.OnCilck_SkipButton", "wait 2", "call Match.OnClick_CloseSNSButton",
                    "call Match.OnClick_NextSceneButton", "wait 3", "call Match.OnClick_NewspaperButton", "wait 1");
                Assert.False(gd.IsMatchWin);
                Assert.Equal("S6_Event", Player.CurrentScene);
                // The turn stays at 136 because the loss event is played before the turn advances.
                Assert.Equal(136, gd.Turn);
                Assert.True(gd.IsGotoDraftScene);
                Assert.False(gd.MatchResultList[gd.MatchTurnList.IndexOf(136)]);
                Assert.Empty(Player.Exceptions);
            }
        }

        // The pitching correction (control early, stamina late) belongs to the defending side: the
        // enemy's pitchers must not change the enemy's own batting halves.
        [Fact]
        public void EnemyPitchingOnlyChangesThePlayersBattingHalves()
        {
            List<string>[] damage = new List<string>[2];
            for (int run = 0; run < 2; run++)
            {
                using (Play play = new Play())
                {
                    // Same seed in both runs, so only the pitcher stats set below differ.
                    UnityEngine.Random.InitState(6);
                    play.NewGame();
                    GameData gd = GameData.Instance;
                    gd.Turn = 14;
                    // Setting the turn-14 match event and loading the scene directly skips the
                    // training path.
                    gd.EventList = DbData.Instance.EventDict[14].Where(e => e.Condition == 0).ToList();
                    play.Run("scene S12_Match", "wait 1");
                    // Fielders at position 0 are pitchers too, so their stats are changed as well.
                    foreach (MemberData pitcher in gd.EnemyPitcherList.Concat(gd.EnemyFielderList.Where(m => m.Position == 0)))
                    {
                        // Stats 6 and 7 are 0 in the first run and 5000 in the second.
                        pitcher.StatusList[6] = pitcher.StatusList[7] = run == 0 ? 0 : 5000;
                    }
                    string log = play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton");
                    // One "damage = value," line is logged per half inning, eighteen for nine
                    // innings.
                    damage[run] = Regex.Matches(log, @"damage = (\S+),").Select(m => m.Groups[1].Value).ToList();
                    Assert.Equal(18, damage[run].Count);
                }
            }
            // Halves 1, 3, ..., 17 (list indices 0, 2, ..., 16) are the enemy's batting halves and
            // must match between runs.
            for (int half = 1; half <= 18; half += 2)
            {
                Assert.Equal(damage[0][half - 1], damage[1][half - 1]);
            }
            // The first of the player's batting halves must differ, proving the enemy pitchers'
            // stats are read at all.
            Assert.NotEqual(damage[0][1], damage[1][1]);
        }

        // Growth is applied once to a story match's stat changes: at 120 the bases 1, 2, 3 and 4 move 1.2, 2.4, 3.6 and 4.8.
        [Fact]
        public void StoryMatchStatChangesApplyGrowthOnce()
        {
            using (Play play = new Play())
            {
                UnityEngine.Random.InitState(1);
                play.NewGame();
                TrainToMatch(play, 14);
                GameData gd = GameData.Instance;
                foreach (MemberData member in gd.FielderList.Concat(gd.PitcherList).Concat(gd.SubMember1List))
                {
                    // A growth speed of 120 on every member gives the factor that the expected
                    // 1.2, 2.4, 3.6 and 4.8 come from.
                    DbData.Instance.getMemberParameters(member.SerialId).GrowthSpeed = 120;
                    for (int i = 0; i <= 12; i++)
                    {
                        MemberParametersEntity.StatusType type = (MemberParametersEntity.StatusType)i;
                        // Each stat is put midway between the two limit values, for example limits
                        // 100 and 200 give 150.
                        member.StatusList[i] = (member.GetLimitStatusValue(type, 0) + member.GetLimitStatusValue(type, 1)) / 2;
                    }
                }
                play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton", "call Match.OnCilck_SkipButton");
                // Captures the amount in each "が...上がった" or "が...下がった" line; growth applied twice
                // would give 1.44 for base 1 and fail the check below.
                string[] moves = Regex.Matches(Text("Match/ResultText"), "が([0-9.]+)[上下]がった").Select(m => m.Groups[1].Value).ToArray();
                Assert.NotEmpty(moves);
                Assert.All(moves, move => Assert.Contains(move, new[] { "1.2", "2.4", "3.6", "4.8" }));
            }
        }

        // A match event's attribute is saved with it; an event without one, saved where one stood, loads without.
        [Fact]
        public void MatchEventKeepsItsAttributeAcrossARestart()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // Saving the turn-18 events and then the reversed list means the second save
                // overwrites the first.
                GameData.Instance.EventList = DbData.Instance.EventDict[18];
                GameData.Instance.Save();
                GameData.Instance.EventList = Enumerable.Reverse(DbData.Instance.EventDict[18]).ToList();
                GameData.Instance.Save();
                // Restarting from the save folder reloads GameData, so the expected order and
                // attributes come from disk.
                Program.Start(play.SaveFolder);
                Assert.Equal(new[] { "12:", "11:1" }, GameData.Instance.EventList.Select(e => e.SerialId + ":" + e.MatchAttribute));
            }
        }

        [Fact]
        public void PracticeMatchIsPlayedAndAWinUnlocksTheNextLevel()
        {
            using (Play play = new Play())
            {
                UnityEngine.Random.InitState(3);
                play.NewGame();
                GameData gd = GameData.Instance;
                // Twenty stamina covers one practice match, which costs 10 as asserted later.
                gd.CurrentStamina = 20;
                string list = play.Run("scene S1_Title", "wait 3", "call TitleController.OnClick_MatchButton", "wait 1", "show");
                Assert.Equal("S24_CpuTeamSelect", Player.CurrentScene);
                Assert.Contains("Cpu1/Frame/Title: レベル 1 ：" + DbData.Instance.CpuTeamDetailList[0].Name, list);
                // Levels 2 to 9 are locked, so their names show as question marks.
                for (int level = 2; level <= 9; level++)
                {
                    Assert.Contains("Cpu" + level + "/Frame/Title: レベル " + level + " ：？？？？？？", list);
                }
                string team = play.Run("click CpuTeamSelectController/CpuParent/Cpu1/Frame", "wait 1", "show");
                Assert.Equal("S25_CpuTeam", Player.CurrentScene);
                // The team screen lists the first batter of team 101, the level-1 opponent.
                Assert.Contains("Detail/Name: " + DbData.Instance.getEnemyTeamList(101).First(e => e.BattingOrder == 1).Name, team);
                Assert.Contains("TeamPower/TeamPowerText: ", team);
                play.Run("call CpuTeamController.OnClick_MatchStartButton", "call CpuTeamController.OnClick_MatchConfirmButtonYes", "wait 1");
                Assert.Equal("S26_CpuMatch", Player.CurrentScene);
                Assert.Equal(10, gd.CurrentStamina);
                Assert.Equal(DbData.Instance.CpuTeamDetailList[0].Name, Text("Match/EnemyTeamName"));
                int point = gd.Point;
                play.Run("call Match.OnClick_MatchStartButton", "call Match.OnClick_MatchStartConfirmYesButton", "wait 2",
                    "call Match.OnCilck_SkipButton", "wait 2", "call Match.OnClick_TwitterButton", "call Match.OnClick_CloseSNSButton",
                    "call Match.OnClick_NextSceneButton", "wait 3");
                Assert.StartsWith("試合に勝利！", Text("Match/ResultText"));
                // The practice match and its share leave Point unchanged.
                Assert.Equal(point, gd.Point);
                // Entry 1 of the unlock list is level 2.
                Assert.True(gd.CpuMatchUnlockList[1]);
                string after = play.Run("call Match.OnClick_NewspaperButton", "wait 1", "show");
                Assert.Equal("S24_CpuTeamSelect", Player.CurrentScene);
                Assert.Contains("Cpu2/Frame/Title: レベル 2 ：" + DbData.Instance.CpuTeamDetailList[1].Name, after);
                Assert.Empty(Player.Exceptions);
            }
        }

        // Start is refused within 600 s of the last practice match and below 10 stamina; the refill
        // goes through the store, which answers unpaid.
        [Fact]
        public void PracticeMatchStartIsRefusedByTheTimerAndByLowStamina()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData gd = GameData.Instance;
                // 590 seconds ago is still inside the 600-second window, so start is refused.
                gd.FirstMatchTime = DateTime.Now.AddSeconds(-590);
                gd.CurrentStamina = 20;
                play.Run("scene S24_CpuTeamSelect", "wait 1", "click CpuTeamSelectController/CpuParent/Cpu1/Frame", "wait 1");
                Assert.Contains("MatchTimer/TitleText: 試合不可", play.Run("call CpuTeamController.OnClick_MatchStartButton", "show"));
                Assert.True(Active("CpuTeamController/CantMatchPanel"));
                Assert.False(Active("CpuTeamController/MatchConfirmPanel"));
                play.Run("call CpuTeamController.OnClick_CantMatchPanelButton");

                // Exactly 600 seconds passes the timer; 9 stamina is one short of the 10 needed.
                gd.FirstMatchTime = DateTime.Now.AddSeconds(-600);
                gd.CurrentStamina = 9;
                play.Run("call CpuTeamController.OnClick_MatchStartButton");
                Assert.True(Active("CpuTeamController/NoStaminaPanel"));
                Assert.False(Active("CpuTeamController/MatchConfirmPanel"));

                // The refill with argument 4 goes to the store, which answers unpaid, so stamina
                // stays at 9 and no result panel opens.
                play.Run("call CpuTeamController.OnClick_NoStaminaPanelButton", "call CpuTeamController.OnClick_StaminaMaxButton 4", "wait 1");
                Assert.Equal(9, gd.CurrentStamina);
                Assert.False(Active("CpuTeamController/ResultPanel"));

                // Ten stamina is enough, so the confirm panel now opens.
                gd.CurrentStamina = 10;
                play.Run("call CpuTeamController.OnClick_MatchStartButton");
                Assert.True(Active("CpuTeamController/MatchConfirmPanel"));
                Assert.Empty(Player.Exceptions);
            }
        }

        // Each pass takes the fielder with the best aptitude for its position (ties: lowest serial).
        private static void AssertPositionsByAptitude(List<MemberData> fielders)
        {
            // Positions 0 to 8 must each be held once.
            Assert.Equal(Enumerable.Range(0, 9), fielders.Select(m => m.Position).OrderBy(p => p));
            List<MemberData> left = fielders.Where(m => m.Position != 0).ToList();
            // The passes run in this order of positions, each reading the StatusList aptitude at
            // the same index of the second array.
            int[] positions = { 1, 3, 4, 2, 5, 6, 8, 7 };
            int[] aptitudes = { 14, 16, 17, 15, 18, 19, 19, 19 };
            for (int pass = 0; pass < 8; pass++)
            {
                MemberData placed = left.Single(m => m.Position == positions[pass]);
                // Only the aptitude value is compared, so a tie passes whichever tied fielder was
                // placed.
                Assert.Equal(left.Max(m => m.StatusList[aptitudes[pass]]), placed.StatusList[aptitudes[pass]]);
                left.Remove(placed);
            }
        }

        [Fact]
        public void AutoSortFillsPositionsByAptitude()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                GameData gd = GameData.Instance;
                // A new game's fielders are already placed by aptitude before any auto sort.
                AssertPositionsByAptitude(gd.FielderList);
                play.Run("scene S20_MyTeam", "wait 1", "call MyTeamController.OnClick_AutoSortButton", "call MyTeamController.OnClick_AutoSortInfomationYes", "wait 1");
                // Auto sort fills the my-team lists with nine fielders and three pitchers.
                Assert.Equal(9, gd.MyTeamFielderList.Count);
                Assert.Equal(3, gd.MyTeamPitcherList.Count);
                AssertPositionsByAptitude(gd.MyTeamFielderList);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
