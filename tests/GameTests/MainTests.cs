/*
 * Checks the main screen and the screens reached from it: the header, nine line-up rows, timers,
 * the movie reward, the stamina offer, turn notices, line-up editing and the exchange of points
 * for experience. Most tests start from `NewGame(seed)`, which seeds `UnityEngine.Random` first so
 * the roster and its team power repeat on every run. The tests act by calling wired handlers
 * through `Play.Run`, which refuses a handler whose button is disabled, as a tap would. They then
 * read `GameData.Instance`, `PlayerPrefs` keys and scene texts to check both the state in memory
 * and the saved state.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

namespace GameTests
{
    public class MainTests
    {
        /// <summary>
        /// `row` indexes the shown member rows from 0, and `path` is a child of that row holding a
        /// `Text`.
        /// </summary>
        private static string Row(int row, string path)
        {
            return Object.FindObjectOfType<MemberFieldController>().MemberGameObjectList[row].transform.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// The caller owns the returned `Play` and disposes of it through `using`.
        /// </summary>
        private static Play NewGame(int seed)
        {
            Play play = new Play();
            UnityEngine.Random.InitState(seed);
            play.NewGame();
            return play;
        }

        [Fact]
        public void MainScreenShowsHeaderNineRowsTeamPowerTutorialTipsAndTimers()
        {
            using (Play play = NewGame(1))
            {
                // A new game opens on Main, with scene id 4 as both the current and the previous
                // scene.
                Assert.Equal(4, GameData.Instance.CurrentScenesId);
                Assert.Equal(4, GameData.Instance.PreviousScenesId);
                HeaderController header = Object.FindObjectOfType<HeaderController>();
                Assert.Equal("ターン1", header.Trun.text);
                Assert.Equal("1年目 4月 第1週", header.Date.text);
                Assert.Equal("0", header.Point.text);
                MemberFieldController field = Object.FindObjectOfType<MemberFieldController>();
                // Each of the nine rows shows the name and grade of the fielder in the same
                // batting slot, and its position icon is shown.
                for (int row = 0; row < 9; row++)
                {
                    Assert.Equal(DbData.Instance.getMemberBySerialId(GameData.Instance.FielderList[row].SerialId).Name, Row(row, "Detail/Name"));
                    Assert.Equal(GameData.Instance.FielderList[row].Grade + "年生", Row(row, "Detail/Grade"));
                    Assert.True(field.MemberGameObjectList[row].transform.Find("Detail/Position").GetComponent<Image>().enabled);
                }
                Assert.Equal(TeamPowerController.GetTeamPower().ToString(), Object.FindObjectOfType<TeamPowerController>().TeamPowerText.text);
                // The tutorial's Next button is present in the printed scene tree, so a new game
                // opens with the tutorial.
                Assert.Contains("TutorialPanel/Parent/TutorialPanelPrefab(Clone)/TutorialPrefab(Clone)/NextButton", play.Run("show"));
                Assert.StartsWith("Tips その", Object.FindObjectOfType<TipsController>().TitleText.text);
                // The clubroom timer starts ready to enter, and the movie timer shows the point
                // reward instead of a countdown.
                Assert.Equal("入る!", Object.FindObjectOfType<ClubroomTimer>().EnterClubroomText.text);
                Assert.Equal(GameReward.GetMovieRewardPoint() + "ポイント", Object.FindObjectOfType<MovieTimer>().MoviewText.text);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void AMainButtonOpensItsScene()
        {
            using (Play play = NewGame(2))
            {
                play.Run("call MainController.OnClick_ContributeButton", "wait 1");
                Assert.Equal("S11_Contribute", Player.CurrentScene);
            }
        }

        [Fact]
        public void MovieRewardGrantsItsFourRewardsSaysWhatAndRestartsTheCooldown()
        {
            using (Play play = NewGame(3))
            {
                GameData gd = GameData.Instance;
                // Stamina starts at 15 with its loss time set to now, so the reward's +5 reaches
                // 20 before any time-based recovery adds to it.
                gd.CurrentStamina = 15;
                gd.FirstStaminaLostTime = DateTime.Now;
                int ticket = gd.Ticket, level = gd.TrainingLevelList[1];
                MovieTimer timer = Object.FindObjectOfType<MovieTimer>();
                Assert.True(timer.MovieButton.interactable);
                // This seed draws both 5% rewards: a ticket and the fielding drill (1).
                UnityEngine.Random.InitState(437);
                string printed = play.Run("call MainController.OnClick_MovieButton", "wait 1");
                Assert.Contains("[ad] movie", printed);
                // Points start at zero, so after the reward they equal exactly one movie reward.
                // Index 1 of the training levels is the fielding drill.
                Assert.Equal(new[] { GameReward.GetMovieRewardPoint(), ticket + 1, 20, level + 1 }, new[] { gd.Point, gd.Ticket, gd.CurrentStamina, gd.TrainingLevelList[1] });
                // Point, ticket and stamina are also saved at once.
                Assert.Equal(new[] { gd.Point, gd.Ticket, 20 }, new[] { PlayerPrefs.GetInt("Point"), PlayerPrefs.GetInt("Ticket"), PlayerPrefs.GetInt("CurrentStamina") });
                Assert.Equal("動画広告視聴をして" + gd.Point + "ポイント、ちゅうせん券1枚、守備練習レベル+1を獲得しました。\n鮮度が5回復しました。",
                    Object.FindObjectOfType<MainController>().RewardText.text);
                Assert.Equal(gd.Point.ToString(), Object.FindObjectOfType<HeaderController>().Point.text);
                // The button is disabled while the cooldown runs, and one game second in, the
                // countdown reads between 14:50 and 14:59.
                Assert.False(timer.MovieButton.interactable);
                Assert.StartsWith("あと 14 : 5", timer.MoviewText.text);
            }
        }

        // A call of a wired handler is a tap on its button: refused while it is disabled, as click is.
        [Fact]
        public void WiredButtonsAreTappedOnlyWhileEnabled()
        {
            using (Play play = new Play())
            {
                // After a fresh start with no save, Continue is disabled, so the call is refused
                // and the title stays.
                Assert.Contains("[host] nothing to tap at TitleController/ContinueButton", play.Run("wait 3", "call TitleController.OnClick_ContinueButton", "wait 1"));
                Assert.Equal("S1_Title", Player.CurrentScene);
                play.NewGame();
                Assert.Contains("[ad] movie", play.Run("click MovieTimer/MovieButton"));
                int point = GameData.Instance.Point;
                // The first tap started the cooldown, so the second is refused and grants no
                // points.
                Assert.Contains("[host] nothing to tap at MovieTimer/MovieButton", play.Run("call MainController.OnClick_MovieButton"));
                Assert.Equal(point, GameData.Instance.Point);
            }
        }

        // The offer's movie is refused at full stamina; training needs the turn's stamina; below it Main stays and the offer's movie gives only its own reward.
        [Fact]
        public void BelowTheTurnsStaminaTrainingStaysOnMainAndTheOfferMovieRestoresIt()
        {
            using (Play play = NewGame(9))
            {
                GameData gd = GameData.Instance;
                // The call is refused at a new game's stamina, before any has been lost.
                Assert.Contains("[host] nothing to tap at StaminaPanel/StaminaOfferPanel/StaminaMovieButton", play.Run("call StaminaPanelController.OnClick_StaminaMovieButton"));
                gd.CurrentStamina = 1;
                gd.FirstStaminaLostTime = DateTime.Now;
                // With 1 stamina, training is refused: Main stays and the stamina offer opens.
                play.Run("call MainController.OnClick_TrainingButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                StaminaPanelController panel = Object.FindObjectOfType<StaminaPanelController>();
                Assert.True(panel.StaminaOfferPanel.activeSelf);
                Assert.True(panel.StaminaMovieButton.interactable);
                Assert.Contains("[ad] movie", play.Run("call StaminaPanelController.OnClick_StaminaMovieButton"));
                // 1 + 19 = 20, matching the recovery shown in the result text.
                Assert.Equal(new[] { 20, 20 }, new[] { gd.CurrentStamina, PlayerPrefs.GetInt("CurrentStamina") });
                Assert.Equal(GameReward.GetStaminaMovieRewardPoint(), gd.Point);
                Assert.True(panel.Result.activeSelf);
                Assert.Equal("動画広告視聴をして" + gd.Point + "ポイントを獲得しました。\n鮮度が19回復しました。", panel.ResultText.text);
                // The offer's movie leaves Main's reward text empty and does not start Main's
                // movie cooldown.
                Assert.Equal("", Object.FindObjectOfType<MainController>().RewardText.text);
                Assert.True(Object.FindObjectOfType<MovieTimer>().MovieButton.interactable);
                // Closing the result comes before training, which now has enough stamina and
                // opens.
                play.Run("call StaminaPanelController.OnClick_ResultButon", "call MainController.OnClick_TrainingButton", "wait 1");
                Assert.Equal("S5_Training", Player.CurrentScene);
            }
        }

        // The turn's notices are shown once on Main, then emptied in the save.
        [Fact]
        public void TurnNoticesAreShownOnceOnMain()
        {
            using (Play play = NewGame(10))
            {
                GameData gd = GameData.Instance;
                gd.RotInfomation2List.Add("部員Aがくさりかけになりました。");
                gd.LimitBreakImfomationList.Add("部員Bのミートが限界突破可能になりました。");
                MainController main = Object.FindObjectOfType<MainController>();
                // This Main was built before the notices were added, so its panel stays hidden
                // until the scene reloads.
                Assert.False(main.InfomationPanel.activeSelf);
                play.Run("scene S4_Main", "wait 0.1");
                main = Object.FindObjectOfType<MainController>();
                Assert.True(main.InfomationPanel.activeSelf);
                // Rot notices come before limit-break notices, one per line.
                Assert.Equal("部員Aがくさりかけになりました。\n部員Bのミートが限界突破可能になりました。", main.InfomationText.text);
                // Showing the notices empties both lists and saves their counts as zero, so the
                // next load has nothing to show.
                Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("RotInfomation2Count"), PlayerPrefs.GetInt("LimitBreakImfomationCount") });
                play.Run("call MainController.OnClick_InfomationOkButton");
                Assert.False(main.InfomationPanel.activeSelf);
                play.Run("scene S4_Main", "wait 0.1");
                Assert.False(Object.FindObjectOfType<MainController>().InfomationPanel.activeSelf);
            }
        }

        [Fact]
        public void LineUpSwapsShowThePowerChangeAcceptSavesResetAndBackRestore()
        {
            using (Play play = NewGame(4))
            {
                MemberFieldController field = Object.FindObjectOfType<MemberFieldController>();
                // Serial ids of batting slots 1 and 2, taken before any change.
                int first = GameData.Instance.FielderList[0].SerialId, second = GameData.Instance.FielderList[1].SerialId;
                // Toggles: letters to numbers, fielder to pitcher view, the pitcher group.
                play.Run("call MemberFieldController.OnClick_DisplayChangeButton", "call MemberFieldController.OnClick_DisplayStatusChangeButton",
                    "call MemberFieldController.OnClick_ChangeMemberButton 1");
                // After the toggles, the rows list pitchers, row 0 shows the first pitcher, and
                // the fourth row is hidden.
                Assert.Equal(MemberFieldController.DisplayType.Pitcher, GameData.Instance.DisplayType);
                Assert.Equal(DbData.Instance.getMemberBySerialId(GameData.Instance.PitcherList[0].SerialId).Name, Row(0, "Detail/Name"));
                Assert.False(field.MemberGameObjectList[3].activeSelf);
                // Batting order 1 <-> 2, then accept.
                play.Run("call MemberFieldController.OnClick_BattingOrderChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_Member 2", "call MemberFieldController.OnClick_MemberChangeAcceptButton");
                Assert.Equal(second, GameData.Instance.FielderList[0].SerialId);
                // Key `FielderList{i}_1` holds the serial id of slot i, so the accepted swap is
                // also saved.
                Assert.Equal(second, PlayerPrefs.GetInt("FielderList0_1"));
                // A fielder swapped with a sub changes the power; Reset and then Back bring the accepted line-up back.
                int power = TeamPowerController.GetTeamPower();
                play.Run("call MemberFieldController.OnClick_MemberChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_ChangeMemberButton 2", "call MemberFieldController.OnClick_Member 1");
                // Signed change against the power of the accepted line-up. It is shown as "+n" or
                // "-n" just before the closing colour tag.
                int diff = TeamPowerController.GetTeamPower() - power;
                Assert.NotEqual(second, GameData.Instance.FielderList[0].SerialId);
                Assert.Contains((diff < 0 ? "-" : "+") + Math.Abs(diff) + "</color>)", field.TeamPowerUpText.text);
                play.Run("call MemberFieldController.OnClick_ResetMemberChangeButton");
                // Reset restores the line-up accepted last, which is the one after the
                // batting-order swap.
                Assert.Equal(second, GameData.Instance.FielderList[0].SerialId);
                play.Run("call MemberFieldController.OnClick_DefenseChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_Member 2");
                // A defence change swaps positions only, so the serial ids keep their batting
                // slots.
                Assert.Equal(first, GameData.Instance.FielderList[1].SerialId);
                play.Run("call MemberFieldController.OnClick_OrderChangeBackButton");
                Assert.Equal(power, TeamPowerController.GetTeamPower());
                // Key `FielderList{i}_2` holds the saved position, so Back has also undone the
                // defence swap.
                Assert.Equal(PlayerPrefs.GetInt("FielderList0_2"), GameData.Instance.FielderList[0].Position);
                // Auto sort: the sorted order is shown as a change not yet accepted.
                play.Run("call MainController.OnClick_AutoSortButton");
                // A red accept image marks the sorted order as waiting to be accepted.
                Assert.Equal(Color.red, field.AcceptMemberImage.color);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void AutoSortThenBackKeepsTheSavedLineUpAsShown()
        {
            using (Play play = NewGame(5))
            {
                // Each fielder is written as "serial:position" in batting order.
                string shown = string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position));
                play.Run("call MainController.OnClick_AutoSortButton");
                Assert.NotEqual(shown, string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position)));
                play.Run("call MemberFieldController.OnClick_OrderChangeBackButton");
                Assert.Equal(shown, string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position)));
                string saved = "";
                // Rebuilds the same string from the saved keys: field 1 is the serial id and field
                // 2 the position.
                for (int i = 0; i < 9; i++)
                {
                    saved += (i == 0 ? "" : ",") + PlayerPrefs.GetInt("FielderList" + i + "_1") + ":" + PlayerPrefs.GetInt("FielderList" + i + "_2");
                }
                // Auto sort alone changes nothing in the save.
                Assert.Equal(shown, saved);
            }
        }

        [Fact]
        public void ExpExchangeSpendsPointsOnLimitBreakDefenceAndCureAndSavesEach()
        {
            using (Play play = NewGame(6))
            {
                GameData.Instance.Point = 1000;
                // Rot and PreRot at 1 give the first fielder a state that the preservative can
                // cure.
                GameData.Instance.FielderList[0].PreRot = 1;
                GameData.Instance.FielderList[0].Rot = 1;
                // Meet stands at its first cap, so its limit can be broken.
                MemberData member = GameData.Instance.FielderList[0];
                // `NextLimit` of Meet at stage 0 is its first cap, so a limit break becomes
                // possible.
                member.StatusList[0] = DbData.Instance.getMemberParameters(member.SerialId).NextLimit(MemberParametersEntity.StatusType.Meet, 0);
                // Outside change mode, tapping a member opens the exchange screen for that member.
                play.Run("call MemberFieldController.OnClick_Member 1", "wait 1");
                Assert.Equal("S7_ExpExchange", Player.CurrentScene);
                ExpExchangeController exchange = Object.FindObjectOfType<ExpExchangeController>();
                Assert.Equal(DbData.Instance.getMemberBySerialId(member.SerialId).Name, exchange.MemberName.text);
                Assert.True(exchange.UseButtonsObj.activeSelf);
                play.Run("call ExpExchangeController.OnClick_ExpExchangeButton 1");
                Assert.True(member.LimitterStatusList[0]);
                // The first limit break costs the first entry of the limit-break price list, and
                // the new total is saved.
                Assert.Equal(1000 - DbData.Instance.LimitBreakPointList[0].First, GameData.Instance.Point);
                Assert.Equal(GameData.Instance.Point, PlayerPrefs.GetInt("Point"));
                // Defence: one level on the first position.
                int point = GameData.Instance.Point;
                double level = member.StatusList[13];
                // Two toggles reach the defence view, where button 1 is the first position, stored
                // at status index 13.
                play.Run("call ExpExchangeController.OnClick_DisplayStatusChangeButton", "call ExpExchangeController.OnClick_DisplayStatusChangeButton",
                    "call ExpExchangeController.OnClick_ExpExchangeButton 1");
                Assert.Equal(level + 1, member.StatusList[13]);
                Assert.True(GameData.Instance.Point < point);
                Assert.Equal(GameData.Instance.Point, PlayerPrefs.GetInt("Point"));
                // Cure.
                point = GameData.Instance.Point;
                play.Run("call ExpExchangeController.OnClick_UsePreservativeButton", "call ExpExchangeController.OnClick_PreservativeYesButton");
                Assert.Equal(0, member.Rot);
                // Key `FielderList{i}_4` holds the saved rot.
                Assert.Equal(0, PlayerPrefs.GetInt("FielderList0_4"));
                // The cure clears PreRot too, so the next rot checks start afresh.
                for (int turn = 0; turn < 10; turn++)
                {
                    GameDataUpdate.CheckRot();
                }
                Assert.NotEqual(2, member.Rot);
                // The cure cost 50 points.
                Assert.Equal(point - 50, GameData.Instance.Point);
                Assert.Equal("くさりかけから回復しました", exchange.InfomationTextObj.GetComponent<Text>().text);
                play.Run("call ExpExchangeController.OnClick_NextMemberButton", "call ExpExchangeController.OnClick_BackButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
            }
        }

        // Rank letters use the bands of the defence costs: F <20, E <40, D <50, C <60, B <70, A <80, S.
        [Fact]
        public void ExpExchangeRankLettersUseTheGamesBands()
        {
            using (Play play = NewGame(11))
            {
                GameData.Instance.Point = 1000;
                MemberData member = GameData.Instance.FielderList[0];
                // One value per band edge: 19 is F, 20 is E, 45 is D, 79 is A and 80 is S.
                double[] values = { 19, 20, 45, 79, 80 };
                for (int i = 0; i < 5; i++)
                {
                    member.StatusList[i] = values[i];
                }
                member.StatusList[13] = 45;
                play.Run("call MemberFieldController.OnClick_Member 1", "wait 1");
                ExpExchangeController exchange = Object.FindObjectOfType<ExpExchangeController>();
                // The first five fields show Meet and the following statuses in order, and `Sg`
                // holds their rank letter.
                Assert.Equal("F,E,D,A,S", string.Join(",", exchange.FieldList.GetRange(0, 5).ConvertAll(f => f.transform.Find("Sg").GetComponent<Text>().text)));
                play.Run("call ExpExchangeController.OnClick_DisplayStatusChangeButton", "call ExpExchangeController.OnClick_DisplayStatusChangeButton");
                Assert.Equal("D", exchange.FieldList[0].transform.Find("Sg").GetComponent<Text>().text);
                play.Run("call ExpExchangeController.OnClick_ExpExchangeButton 1");
                // At defence 45, the cost of a level is the D entry of the first row of the
                // defence price list.
                Assert.Equal(1000 - DbData.Instance.DefenseLevelupPointList[0].D, GameData.Instance.Point);
            }
        }

        [Fact]
        public void ExpExchangeRefusesWithTooFewPointsAndTheUnpaidStoreGrantsNothing()
        {
            using (Play play = NewGame(7))
            {
                GameData.Instance.FielderList[0].PreRot = 1;
                GameData.Instance.FielderList[0].Rot = 1;
                play.Run("call MemberFieldController.OnClick_Member 1", "wait 1");
                ExpExchangeController exchange = Object.FindObjectOfType<ExpExchangeController>();
                MemberData member = GameData.Instance.FielderList[0];
                // Snapshot of the limit-break flags, to show that neither the refused exchange nor
                // the failed purchase changes them.
                string limits = string.Join(",", member.LimitterStatusList);
                play.Run("call ExpExchangeController.OnClick_ExpExchangeButton 1");
                // A new game has zero points, so the exchange is refused and the no-points panel
                // opens.
                Assert.True(exchange.NoPointInfomationPanel.activeSelf);
                play.Run("call ExpExchangeController.OnClick_NoPointInfomationPanelOk",
                    "call ExpExchangeController.OnClick_UsePreservativeButton", "call ExpExchangeController.OnClick_PreservativeYesButton");
                // The cure is refused as well, and rot stays at 1.
                Assert.Equal("ポイントが足りません", exchange.InfomationTextObj.GetComponent<Text>().text);
                Assert.Equal(1, member.Rot);
                string printed = play.Run("call ExpExchangeController.OnClick_InfomationOKButton",
                    "call ExpExchangeController.OnClick_UseSeasoningButton", "call ExpExchangeController.OnClick_BuyItem 3", "wait 1");
                // The store reports the purchase as failed, and no item or status is granted.
                Assert.Contains("Purchase failed", printed);
                Assert.Equal(limits, string.Join(",", member.LimitterStatusList));
                Assert.Equal(1, member.Rot);
                // The private `isInvalid` flag of the pause controller is read through reflection.
                // It is false again after the failed purchase, so pausing is not left blocked.
                Assert.False((bool)typeof(PauseController).GetField("isInvalid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PauseController.Instance));
                Assert.Equal(0, GameData.Instance.Point);
            }
        }
    }
}
