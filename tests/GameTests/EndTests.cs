/*
 * Drives the school-entry and ending scenes end to end and checks the database editor, through the
 * scripted `Play` host. The two entry tests point the `GAME_SMTP_SERVER` environment variable at a
 * local SMTP sink, or at a port with no listener. They restore the variable in `finally`, so later
 * tests see the value it had before. Each test seeds `UnityEngine.Random` or sets a debug value
 * before `NewGame` or the scene change. This keeps team power, rewards and scores reproducible.
 * Results are read from scene objects, `GameData.Instance`, `PlayerPrefs`, the SQLite file and the
 * host's printed output.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public class EndTests
    {
        // Lets game time and real time pass until the condition holds (the mail goes on a socket).
        private static void WaitFor(Play play, Func<bool> done)
        {
            // Stops as soon as `done` holds, or after 100 rounds, about five seconds of real time
            // and ten of game time. It never fails by itself: the caller's next assertion reports
            // a timeout.
            for (int i = 0; i < 100 && !done(); i++)
            {
                // The mail is sent over a real socket, so real time has to pass as well as game
                // time.
                Thread.Sleep(50);
                play.Run("wait 0.1");
            }
        }

        [Fact]
        public void EntrySendsTheTeamToTheSmtpSinkAndOpensTheCompletedPanel()
        {
            using (Play play = new Play())
            {
                // Seeding before `NewGame` fixes the drawn roster, so the team power read below is
                // the same on every run.
                UnityEngine.Random.InitState(10);
                play.NewGame();
                string server = Environment.GetEnvironmentVariable("GAME_SMTP_SERVER");
                string mail = Path.Combine(play.SaveFolder, "mail");
                // `Start` returns the sink's port, and the sink writes each received message as a
                // file into `mail`, under this game's save folder.
                Environment.SetEnvironmentVariable("GAME_SMTP_SERVER", "127.0.0.1:" + Servers.SmtpSink.Start(mail));
                try
                {
                    play.Run("scene S29_SchoolEntry", "wait 1");
                    SchoolEntryController entry = UnityEngine.Object.FindObjectOfType<SchoolEntryController>();
                    // The entry form prefixes each value with a full-width colon, and the team
                    // power shown matches the one computed from the current line-up.
                    Assert.Equal("：" + TeamPowerController.GetTeamPower(), entry.TeamPower.text);
                    Assert.Equal("：コーチ1", entry.Coach.text);
                    Assert.Equal("：甲子園高校", entry.SchoolName.text);
                    Assert.Equal("：東京", entry.Prefecture.text);

                    play.Run("call SchoolEntryController.OnClick_EntryButton");
                    // The click only starts the send, and the completed panel appears once the
                    // mail has gone through.
                    WaitFor(play, () => entry.EntryCompletedPanel.activeSelf);
                    Assert.True(entry.EntryCompletedPanel.activeSelf);
                    Assert.Contains("[mail] entry-data@receiver.example おかず甲子園全国編データ", play.Output);
                    // The body goes as UTF-8 in base64: one tab-separated line of quoted hex fields.
                    string stored = File.ReadAllText(Directory.GetFiles(mail).Single());
                    // The stored message has headers, a blank line, then the base64 body.
                    // `Substring` starts at that blank line, and removing every CRLF joins the
                    // wrapped base64 into one string that `FromBase64String` accepts.
                    string body = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(stored.Substring(stored.IndexOf("\r\n\r\n")).Replace("\r\n", "")));
                    // Team power is written as three upper-case hex digits and the next two fields
                    // as two digits. A power of 300 gives "12C", so the fields would read "12C",
                    // then "01", then "01", each quoted and separated by tabs.
                    Assert.Contains(string.Format("\"{0:X3}\"\t\"{1:X2}\"\t\"{2:X2}\"", TeamPowerController.GetTeamPower(), 1, 1), body);
                    Assert.Equal(TeamPowerController.GetTeamPower().ToString(), GameData.Instance.EntryTeamPower);
                    // The saved school name lacks the suffix that the form shows after it.
                    Assert.Equal("甲子園", PlayerPrefs.GetString("EntrySchoolName"));

                    // OK on the completed panel is what moves on to the ending scene.
                    play.Run("call SchoolEntryController.OnClick_OKButton", "wait 2");
                    Assert.Equal("S21_Ending", Player.CurrentScene);
                    Assert.Empty(Player.Exceptions);
                }
                finally
                {
                    // Restoring the earlier value, even null, keeps the sink address from leaking
                    // into other tests.
                    Environment.SetEnvironmentVariable("GAME_SMTP_SERVER", server);
                }
            }
        }

        [Fact]
        public void EntryWithNoServerTriesTheRetryThenWarnsAndRetryEnablesEntry()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                string server = Environment.GetEnvironmentVariable("GAME_SMTP_SERVER");
                // Binding port 0 gets a free port from the system, and stopping the listener at
                // once leaves nothing there, so the connection is refused.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                int port = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                Environment.SetEnvironmentVariable("GAME_SMTP_SERVER", "127.0.0.1:" + port);
                try
                {
                    play.Run("scene S29_SchoolEntry", "wait 1", "call SchoolEntryController.OnClick_EntryButton");
                    SchoolEntryController entry = UnityEngine.Object.FindObjectOfType<SchoolEntryController>();
                    WaitFor(play, () => entry.NetworkWarningPanel.activeSelf);
                    Assert.True(entry.NetworkWarningPanel.activeSelf);
                    // A second `MailController` on the same object shows that one retry was made
                    // before the warning.
                    Assert.Equal(2, entry.GetComponents<MailController>().Length);
                    Assert.Equal("Failure sending mail.", entry.ErrorText.text);
                    Assert.False(entry.EntryCompletedPanel.activeSelf);
                    // Entry stays disabled while the warning is up, and no entry date is recorded
                    // because no mail went out.
                    Assert.False(entry.EntryButton.interactable);
                    Assert.Equal("", GameData.Instance.EntryDate);

                    play.Run("call SchoolEntryController.OnClick_RetryButton", "wait 0.1");
                    Assert.True(entry.EntryButton.interactable);
                    Assert.False(entry.NetworkWarningPanel.activeSelf);

                    // Skip leaves for the ending without entering, just as a successful OK does.
                    play.Run("call SchoolEntryController.OnClick_SkipButton", "wait 2");
                    Assert.Equal("S21_Ending", Player.CurrentScene);
                    Assert.Empty(Player.Exceptions);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("GAME_SMTP_SERVER", server);
                }
            }
        }

        [Fact]
        public void EndingScoresSharesOffersAndStartsTheNextRound()
        {
            using (Play play = new Play())
            {
                UnityEngine.Random.InitState(21);
                play.NewGame();
                // A round that won the spring tournament once: ×1.2 on the team power.
                GameData.Instance.LastScoreAchievementList[(int)EndingController.LastScoreAchievementType.MatchVictorySpringMainTournament] = 1;
                // A power of 345 would give floor(414.0) = 414.
                int score = (int)Math.Floor(TeamPowerController.GetTeamPower() * 1.2);
                // Both ticket counts are taken before the ending, which grants tickets when the
                // round closes.
                int ticket = GameData.Instance.Ticket;
                int ticket2 = GameData.Instance.Ticket2;
                play.Run("scene S29_SchoolEntry", "wait 1", "call SchoolEntryController.OnClick_SkipButton", "wait 2");
                Assert.Equal("S21_Ending", Player.CurrentScene);
                // The score is reported to the ranking when the ending starts, before any touch.
                Assert.Contains("[rank] report YOUR_LEADERBOARD_ID " + score, play.Output);
                EndingController ending = UnityEngine.Object.FindObjectOfType<EndingController>();
                Text text = GameObject.Find("EndingController/ScenarioText").GetComponent<Text>();
                Assert.Contains("最終スコアは" + score + "、評価はG", text.text);
                // Each touch advances the scenario text by one page.
                play.Run("touch");
                Assert.Contains("ボーナスとして", text.text);

                // After the last pages, a short wait is needed before the share panel becomes
                // active.
                play.Run("touch", "touch", "touch", "wait 1.1");
                Assert.True(ending.Sns.activeSelf);
                // Read before sharing, so the expected point total below does not depend on any
                // change that sharing makes.
                int share = GameReward.GetSnsSharePoint();
                play.Run("call EndingController.OnClick_TwitterButton", "call EndingController.OnClick_FacebookButton");
                // A share button is disabled once used, and sharing unlocks title 6.
                Assert.False(ending.TwitterButton.interactable);
                Assert.True(GameData.Instance.TitleCollectionList[6]);
                play.Run("call EndingController.OnClick_LineButton");
                Assert.Contains("[share] Twitter", play.Output);
                Assert.Contains("[share] Facebook", play.Output);
                Assert.Contains("[url] line://msg/text/", play.Output);
                // The offer panel appears after the three shares.
                Assert.True(ending.Offer.activeSelf);

                play.Run("call EndingController.OnClick_OfferButton");
                Assert.Contains("[url] market://details?id=com.example.baseballgame", play.Output);
                play.Run("touch", "wait 2");
                Assert.Equal("S1_Title", Player.CurrentScene);
                // Points start at zero here, so the total is this round-end bonus, plus one share
                // reward for each of the three shares, plus 500. With a rate of 1.5 and a share of
                // 10, that is 30 + 30 + 500 = 560.
                int bonus = (int)(20 * DbData.Instance.RoundBonusList[0].BonusRateEnding);
                Assert.Equal(bonus + 3 * share + 500, GameData.Instance.Point);
                Assert.True(GameData.Instance.Ticket > ticket);
                Assert.Equal(ticket2 + 1, GameData.Instance.Ticket2);
                // The next round starts at turn 0 with no continue pending, and its round count is
                // also saved.
                Assert.Equal(1, GameData.Instance.RoundCount);
                Assert.Equal(0, GameData.Instance.Turn);
                Assert.False(GameData.Instance.IsContinue);
                Assert.Equal(1, PlayerPrefs.GetInt("RoundCount"));
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void EndingUnlocksTheTeamPowerTitlesByTier()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                // The debug flag makes the ending use this fixed power instead of the team's.
                GameData.Instance.Debug_LastTeamPower = true;
                GameData.Instance.Debug_LastTeamPowerNum = 850;
                play.Run("scene S21_Ending", "wait 1");
                // 850 reaches the tiers for titles 3 and 4 but not the tier for title 5.
                Assert.True(GameData.Instance.TitleCollectionList[3]);
                Assert.True(GameData.Instance.TitleCollectionList[4]);
                Assert.False(GameData.Instance.TitleCollectionList[5]);
                // Opening the ending directly also sets the final turn and the ending's scene id.
                Assert.Equal(149, GameData.Instance.Turn);
                Assert.Equal(20, GameData.Instance.CurrentScenesId);
            }
        }

        [Fact]
        public void DbEditorShowsARowByKeyAndUpdatesIt()
        {
            using (Play play = new Play())
            {
                play.NewGame();
                play.Run("scene DbDataEdit", "wait 1");
                string contents = "Canvas/ColumnsInfo/ScrollView/Contents/";
                // The `!` escape makes `_` match a literal underscore, so only tables whose names
                // start with `m_` are counted. The list shows one entry for each of them.
                int tables = new SqliteDatabase("okazuzenkoku.db").ExecuteQuery("SELECT name FROM sqlite_master WHERE type='table' AND name LIKE 'm!_%' ESCAPE '!'").Rows.Count;
                Assert.Equal(tables, GameObject.Find("Canvas/TableInfo/Table/TableList").transform.childCount);

                // `type` fills the key field, which loads that row. `show` prints the scene tree
                // with each text, so the name column's title and its loaded value can be checked.
                string shown = play.Run("click Canvas/TableInfo/Table/TableList/m_coach", "type " + contents + "serial_id/Value 2", "show");
                Assert.Contains(contents + "name/Title: 名前", shown);
                Assert.Contains(contents + "name/Value/Text: コーチ2", shown);
                // Update writes the edited price to the file, and a fresh connection reads it
                // back.
                shown = play.Run("type " + contents + "price/Value 4321", "call DbDataEditController.OnClick_UpdateButton", "show");
                Assert.Contains("DbDataEditController/Message: 更新しました。", shown);
                Assert.Equal(4321, new SqliteDatabase("okazuzenkoku.db").ExecuteQuery("SELECT price FROM m_coach WHERE serial_id=2").Rows[0]["price"]);

                // A key with no row leaves no value fields filled.
                shown = play.Run("type " + contents + "serial_id/Value 999", "show");
                Assert.DoesNotContain("/Value/Text:", shown);
                // Back asks for the debug scene, which this program does not include, and the host
                // only reports it.
                play.Run("call DbDataEditController.OnClick_BackButton", "wait 1");
                Assert.Contains("[scene] S99_Debug (not in this program)", play.Output);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
