/*
 * Drives the game through scripted Play sessions to check what follows a training turn: the points
 * and status a drill gives and their saved copies, the next scene, the graduation and new-year
 * events, random events and the manager reward. Each test seeds Unity's Random, starts a new game,
 * edits GameData or DbData to reach a chosen case, then feeds commands ("call", "wait", "touch",
 * "scene") to Play.Run and reads the outcome from the scene's controllers, GameData and
 * PlayerPrefs. The helpers are used in order: Train runs a drill and reads its result pages, then
 * Leave seeds the rolls and taps out. Five tests also require Player.Exceptions to stay empty.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class TurnTests
    {
        // Main → Training: the batting drill picked, started and stopped; its result pages shown.
        private static void Train(Play play)
        {
            // Starts from the Main scene; the waits give each scene and the drill time to react
            // before the next call.
            play.Run("call MainController.OnClick_TrainingButton", "wait 1",
                "call TrainingController.OnClick_TrainingA1Button",
                "call TrainingController.OnClick_TrainingA2Button", "wait 0.3",
                "call TrainingController.OnClick_TapButton", "wait 0.5");
            // Reading every page here lets the tap in Leave leave the scene instead of turning a
            // page.
            ReadAll(play);
        }

        // Taps through the pages of the scene's TextController; returns them all.
        private static string ReadAll(Play play)
        {
            // Uses the first TextController found, so the scene is expected to hold only one.
            TextController text = Object.FindObjectOfType<TextController>();
            string pages = text.ScenarioText.text;
            // Each touch shows one more page, and its text is appended with no separator; a scene
            // that is already complete returns its first page without any touch.
            while (!text.IsCompleteDisplayAllTexts)
            {
                play.Run("touch");
                pages += text.ScenarioText.text;
            }
            return pages;
        }

        // The tap that leaves a finished scene, with the rolls made on it seeded.
        private static void Leave(Play play, int seed)
        {
            // Seeding just before the tap makes the rolls on leaving repeatable, so a test picks
            // the seed that lands on the case it asserts next.
            Random.InitState(seed);
            play.Run("touch", "wait 1");
        }

        private static string Page()
        {
            // Returns only the page now shown, unlike ReadAll.
            return Object.FindObjectOfType<TextController>().ScenarioText.text;
        }

        // The m_random_event row whose first text the page shows.
        private static RandomEventEntity Row(string page)
        {
            GameData gd = GameData.Instance;
            // Each row's Comment, up to its first blank line, becomes an anchored pattern.
            // Regex.Escape turns "{" into "\{" but leaves "}" as it is, so the placeholders are
            // matched as \{0}, \{SchoolName} and \{Area}: {0} becomes a wildcard and the others
            // become the game's names. Single throws unless exactly one row fits the page.
            return DbData.Instance.RandomEventList.Single(r => Regex.IsMatch(page, "^" + Regex.Escape(r.Comment.Split("\n\n")[0])
                .Replace(@"\{0}", ".+").Replace(@"\{SchoolName}", gd.SchoolName).Replace(@"\{Area}", gd.PrefectureName) + "$"));
        }

        [Fact]
        public void TrainingRaisesTheTeamByTheResultAndSavesIt()
        {
            using (Play play = new Play())
            {
                // Seeding before NewGame makes the new team the same on every run.
                Random.InitState(1);
                play.NewGame();
                GameData gd = GameData.Instance;
                // Gives the first fielder PreRot 1 and Rot Wow; the test later requires its
                // statuses to be unchanged by the training.
                MemberData spoilt = gd.FielderList[0];
                spoilt.PreRot = 1;
                spoilt.Rot = MemberData.MemberRotType.Wow;
                double[] spoiltBefore = spoilt.StatusList.ToArray();
                MemberData member = gd.FielderList[1];
                double meet = member.StatusList[0];
                int point = gd.Point;
                // Stamina already counting down: nothing but the training saves meanwhile.
                gd.FirstStaminaLostTime = System.DateTime.Now;
                gd.CurrentStamina = gd.MaxStamina - 2;

                play.Run("call MainController.OnClick_TrainingButton", "wait 1", "call TrainingController.OnClick_TrainingA1Button");
                // Picking the first drill must show batting at level 1 before it is started.
                Assert.Equal("打撃 レベル1", Object.FindObjectOfType<TrainingController>().TrainingInfoText.GetComponent<UnityEngine.UI.Text>().text);
                play.Run("call TrainingController.OnClick_TrainingA2Button", "wait 0.3", "call TrainingController.OnClick_TapButton", "wait 0.5");

                string page = Page();
                string[] results = { "失敗！", "成功！", "大成功！", "超成功！" };
                int[] points = { 0, 10, 20, 50 };
                // The result word is the page's first line, up to the first CRLF; its index picks
                // the base points, e.g. "成功！" is 1 and gives 10.
                int result = System.Array.IndexOf(results, page.Substring(0, page.IndexOf("\r\n")));
                // Rejects failure (0) and an unknown word (-1), and prints the page if the check
                // fails.
                Assert.True(result > 0, page);
                double rate = DbData.Instance.RoundBonusList[0].BonusRateTraining;
                // The gain is the base points times the first round's training rate, truncated:
                // e.g. 20 × 1.5 gives 30.
                Assert.Equal(point + (int)(points[result] * rate), gd.Point);
                // The member's name is reached through its serial id, then its parameters'
                // MemberId, then the member row.
                string name = DbData.Instance.getMember(DbData.Instance.getMemberParameters(member.SerialId).MemberId).Name;
                // The shown gain uses at most one decimal, so a rise of 1.5 reads "1.5" and a rise
                // of 2.0 reads "2".
                Assert.Contains(name + "のミートが" + string.Format("{0:0.#}", member.StatusList[0] - meet) + "上がった!", page);
                Assert.True(member.StatusList[0] > meet);
                Assert.Equal(spoiltBefore, spoilt.StatusList);
                // The points and the end-of-training flag must both be saved to PlayerPrefs at
                // this point.
                Assert.Equal(gd.Point, PlayerPrefs.GetInt("Point"));
                Assert.Equal(1, PlayerPrefs.GetInt("IsEndTraining"));
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void AfterTrainingTheTurnMovesOn()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                int turn = GameData.Instance.Turn;
                Train(play);
                Leave(play, 4);
                Assert.Equal("S4_Main", Player.CurrentScene);
                // The turn moves on by one, both in memory and in the saved copy.
                Assert.Equal(turn + 1, GameData.Instance.Turn);
                Assert.Equal(turn + 1, PlayerPrefs.GetInt("Turn"));
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void AfterTrainingAMatchTurnLeadsToTheMatch()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                // Setting the turn directly makes leaving the training go to a match against enemy
                // team 1.
                GameData.Instance.Turn = 14;
                Train(play);
                Leave(play, 4);
                Assert.Equal("S12_Match", Player.CurrentScene);
                Assert.Equal(1, GameData.Instance.EventList[0].EnemyTeamId);
            }
        }

        [Fact]
        public void GraduationEventSeesTheThirdYearsOff()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                GameData gd = GameData.Instance;
                gd.Turn = 27;
                // Copies a fielder as a third-year scout and adds a matching elapsed-turn entry,
                // so the two scout lists start out the same length.
                MemberData scout = new MemberData(gd.FielderList[0]);
                scout.Grade = 3;
                gd.ScoutList.Add(scout);
                gd.ScoutMemberElapsedTurnList.Add(5);
                Train(play);
                Leave(play, 4);
                Assert.Equal("S6_Event", Player.CurrentScene);
                Assert.Equal("夏が終わり、3年生が引退した。", Page());

                Leave(play, 4);
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Equal(28, gd.Turn);
                // No third-year may remain in any roster list or among the scouts, and the scout
                // list and its turn list must shrink together.
                Assert.DoesNotContain(gd.FielderList.Concat(gd.PitcherList).Concat(gd.SubMember1List).Concat(gd.SubMember2List).Concat(gd.ScoutList), m => m.Grade == 3);
                Assert.Equal(gd.ScoutList.Count, gd.ScoutMemberElapsedTurnList.Count);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void NewYearEventPromotesAndDraftFlagGoesToTheDraft()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                GameData gd = GameData.Instance;
                gd.Turn = 61;
                // First-years are counted before the event; after promotion the same number must
                // be in grade 2.
                int firstYears = gd.FielderList.Count(m => m.Grade == 1);
                Train(play);
                Leave(play, 4);
                Assert.Equal("S6_Event", Player.CurrentScene);
                Assert.Equal(62, gd.Turn);
                Assert.Equal("新年度。学年が一つ上がり、新入生がやって来た。", Page());
                Leave(play, 4);
                Assert.True(gd.IsScoutEvent);
                Assert.Equal(firstYears, gd.FielderList.Count(m => m.Grade == 2));

                // Reuses the same game: turn 27 with the draft flag set, and reloading Main starts
                // a fresh turn from there.
                gd.Turn = 27;
                gd.IsGotoDraftScene = true;
                play.Run("scene S4_Main", "wait 1");
                Train(play);
                Leave(play, 4);
                // The second tap leaves the graduation event, and the draft flag then sends play
                // to the draft with the turn set to 148.
                Leave(play, 4);
                Assert.Equal("S14_Draft", Player.CurrentScene);
                Assert.Equal(148, gd.Turn);
            }
        }

        [Fact]
        public void RandomEventAppliesTheRowItPicks()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                GameData gd = GameData.Instance;
                Train(play);
                // Points are read after training, so only the event's gain is measured.
                int point = gd.Point;
                Leave(play, 1);
                Assert.Equal("S6_Event", Player.CurrentScene);
                Assert.True(gd.IsRandomEvent);

                RandomEventEntity row = Row(Page());
                // The event's gain is the row's Point times the first round's event rate,
                // truncated to an int.
                int got = (int)(row.Point * DbData.Instance.RoundBonusList[0].BonusRateEvent);
                Assert.Equal(point + got, gd.Point);
                Assert.Contains(got + "ポイント獲得。", ReadAll(play));
                Leave(play, 4);
                Assert.False(gd.IsRandomEvent);
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void RandomEventReachesThePitchingLevelAndTheManagersLuck()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                GameData gd = GameData.Instance;
                DbData db = DbData.Instance;
                // The manager's skill (another row than the manager's own) turns a bad event (seed 5) into a good one.
                int skill = gd.Manager % db.ManagerSkillList.Count + 1;
                db.ManagerList[gd.Manager - 1].SkillId = skill;
                db.ManagerSkillList[skill - 1].LuckPoint = 1000;
                Train(play);
                Leave(play, 5);
                // With the large luck value, seed 5 must land on a row of group 1.
                Assert.Equal(1, Row(Page()).GroupId);
                ReadAll(play);
                Leave(play, 4);

                // A row that raises the pitching drill.
                int pitching = gd.TrainingLevelList[5];
                // The debug flags force row id 2, which is list index 1. Setting IsRandomEvent
                // makes loading S6_Event run that row, whose pitching raise is set to 1.
                gd.Debug_RandomEvent = true;
                gd.Debug_RandomEventId = 2;
                db.RandomEventList[1].TrainingPitching = 1;
                gd.IsRandomEvent = true;
                play.Run("scene S6_Event", "wait 1");
                // Index 5 of TrainingLevelList is the level that the pitching message reports.
                Assert.Equal(pitching + 1, gd.TrainingLevelList[5]);
                Assert.Contains("ピッチング練習レベルが" + pitching + "→" + (pitching + 1) + "にアップ！", ReadAll(play));
            }
        }

        [Fact]
        public void ManagerRewardPaysForTheMovie()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                Train(play);
                // Seed 14 leads from training to the manager reward scene.
                Leave(play, 14);
                Assert.Equal("S28_ManagerReward", Player.CurrentScene);
                ManagerRewardController reward = Object.FindObjectOfType<ManagerRewardController>();
                int point = GameData.Instance.Point;
                // The first touch must bring up the yes/no panel.
                play.Run("touch");
                Assert.True(reward.AnswerPanel.activeSelf);
                string output = play.Run("call ManagerRewardController.OnClick_YesButton");
                // Choosing yes must play a movie ad, which shows up as "[ad] movie" in the run's
                // output.
                Assert.Contains("[ad] movie", output);
                int bonus = GameReward.GetManagerEventMovieRewardPoint();
                Assert.Equal(point + bonus, GameData.Instance.Point);
                Assert.Equal("偵察（動画広告視聴）をして" + bonus + "ポイントを獲得しました", reward.RewardText.text);
                ReadAll(play);
                play.Run("call ManagerRewardController.OnClick_NextButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                // The reward must already be saved once the scene returns to Main.
                Assert.Equal(point + bonus, PlayerPrefs.GetInt("Point"));
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void ManagerRewardDeclinedGivesNoPoints()
        {
            using (Play play = new Play())
            {
                Random.InitState(1);
                play.NewGame();
                // Loads the reward scene directly, with no training before it.
                play.Run("scene S28_ManagerReward", "wait 1", "touch");
                int point = GameData.Instance.Point;
                play.Run("call ManagerRewardController.OnClick_NoButton");
                string name = DbData.Instance.ManagerList[GameData.Instance.Manager - 1].Name;
                // The page must equal one of the manager messages once its name placeholder is
                // filled with the current manager's name.
                Assert.Contains(DbData.Instance.ManagerMessageList, m => m.MessageNo.Replace("｛マネージャー名｝", name) == Page());
                Leave(play, 4);
                Assert.Equal("S4_Main", Player.CurrentScene);
                // Declining leaves the points as they were.
                Assert.Equal(point, GameData.Instance.Point);
            }
        }
    }
}
