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
        private static string Row(int row, string path)
        {
            return Object.FindObjectOfType<MemberFieldController>().MemberGameObjectList[row].transform.Find(path).GetComponent<Text>().text;
        }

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
                Assert.Equal(4, GameData.Instance.CurrentScenesId);
                Assert.Equal(4, GameData.Instance.PreviousScenesId);
                HeaderController header = Object.FindObjectOfType<HeaderController>();
                Assert.Equal("ターン1", header.Trun.text);
                Assert.Equal("1年目 4月 第1週", header.Date.text);
                Assert.Equal("0", header.Point.text);
                MemberFieldController field = Object.FindObjectOfType<MemberFieldController>();
                for (int row = 0; row < 9; row++)
                {
                    Assert.Equal(DbData.Instance.getMemberBySerialId(GameData.Instance.FielderList[row].SerialId).Name, Row(row, "Detail/Name"));
                    Assert.Equal(GameData.Instance.FielderList[row].Grade + "年生", Row(row, "Detail/Grade"));
                    Assert.True(field.MemberGameObjectList[row].transform.Find("Detail/Position").GetComponent<Image>().enabled);
                }
                Assert.Equal(TeamPowerController.GetTeamPower().ToString(), Object.FindObjectOfType<TeamPowerController>().TeamPowerText.text);
                Assert.Contains("TutorialPanel/Parent/TutorialPanelPrefab(Clone)/TutorialPrefab(Clone)/NextButton", play.Run("show"));
                Assert.StartsWith("Tips その", Object.FindObjectOfType<TipsController>().TitleText.text);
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
        public void MovieRewardAddsPointsRestartsTheCooldownAndSaves()
        {
            using (Play play = NewGame(3))
            {
                MovieTimer timer = Object.FindObjectOfType<MovieTimer>();
                Assert.True(timer.MovieButton.interactable);
                string printed = play.Run("call MainController.OnClick_MovieButton", "wait 1");
                Assert.Contains("[ad] movie", printed);
                Assert.Equal(GameReward.GetMovieRewardPoint(), GameData.Instance.Point);
                Assert.Equal(GameData.Instance.Point, PlayerPrefs.GetInt("Point"));
                Assert.Equal(GameData.Instance.Point.ToString(), Object.FindObjectOfType<HeaderController>().Point.text);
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
                Assert.Contains("[host] nothing to tap at TitleController/ContinueButton", play.Run("wait 3", "call TitleController.OnClick_ContinueButton", "wait 1"));
                Assert.Equal("S1_Title", Player.CurrentScene);
                play.NewGame();
                Assert.Contains("[ad] movie", play.Run("click MovieTimer/MovieButton"));
                int point = GameData.Instance.Point;
                Assert.Contains("[host] nothing to tap at MovieTimer/MovieButton", play.Run("call MainController.OnClick_MovieButton"));
                Assert.Equal(point, GameData.Instance.Point);
            }
        }

        [Fact]
        public void LineUpSwapsShowThePowerChangeAcceptSavesResetAndBackRestore()
        {
            using (Play play = NewGame(4))
            {
                MemberFieldController field = Object.FindObjectOfType<MemberFieldController>();
                int first = GameData.Instance.FielderList[0].SerialId, second = GameData.Instance.FielderList[1].SerialId;
                // Toggles: letters to numbers, fielder to pitcher view, the pitcher group.
                play.Run("call MemberFieldController.OnClick_DisplayChangeButton", "call MemberFieldController.OnClick_DisplayStatusChangeButton",
                    "call MemberFieldController.OnClick_ChangeMemberButton 1");
                Assert.Equal(MemberFieldController.DisplayType.Pitcher, GameData.Instance.DisplayType);
                Assert.Equal(DbData.Instance.getMemberBySerialId(GameData.Instance.PitcherList[0].SerialId).Name, Row(0, "Detail/Name"));
                Assert.False(field.MemberGameObjectList[3].activeSelf);
                // Batting order 1 <-> 2, then accept.
                play.Run("call MemberFieldController.OnClick_BattingOrderChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_Member 2", "call MemberFieldController.OnClick_MemberChangeAcceptButton");
                Assert.Equal(second, GameData.Instance.FielderList[0].SerialId);
                Assert.Equal(second, PlayerPrefs.GetInt("FielderList0_1"));
                // A fielder swapped with a sub changes the power; Reset and then Back bring the accepted line-up back.
                int power = TeamPowerController.GetTeamPower();
                play.Run("call MemberFieldController.OnClick_MemberChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_ChangeMemberButton 2", "call MemberFieldController.OnClick_Member 1");
                int diff = TeamPowerController.GetTeamPower() - power;
                Assert.NotEqual(second, GameData.Instance.FielderList[0].SerialId);
                Assert.Contains((diff < 0 ? "-" : "+") + Math.Abs(diff) + "</color>)", field.TeamPowerUpText.text);
                play.Run("call MemberFieldController.OnClick_ResetMemberChangeButton");
                Assert.Equal(second, GameData.Instance.FielderList[0].SerialId);
                play.Run("call MemberFieldController.OnClick_DefenseChangeButton", "call MemberFieldController.OnClick_Member 1",
                    "call MemberFieldController.OnClick_Member 2");
                Assert.Equal(first, GameData.Instance.FielderList[1].SerialId);
                play.Run("call MemberFieldController.OnClick_OrderChangeBackButton");
                Assert.Equal(power, TeamPowerController.GetTeamPower());
                Assert.Equal(PlayerPrefs.GetInt("FielderList0_2"), GameData.Instance.FielderList[0].Position);
                // Auto sort: the sorted order is shown as a change not yet accepted.
                play.Run("call MainController.OnClick_AutoSortButton");
                Assert.Equal(Color.red, field.AcceptMemberImage.color);
                Assert.Empty(Player.Exceptions);
            }
        }

        [Fact]
        public void AutoSortThenBackKeepsTheSavedLineUpAsShown()
        {
            using (Play play = NewGame(5))
            {
                string shown = string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position));
                play.Run("call MainController.OnClick_AutoSortButton");
                Assert.NotEqual(shown, string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position)));
                play.Run("call MemberFieldController.OnClick_OrderChangeBackButton");
                Assert.Equal(shown, string.Join(",", GameData.Instance.FielderList.ConvertAll(m => m.SerialId + ":" + m.Position)));
                string saved = "";
                for (int i = 0; i < 9; i++)
                {
                    saved += (i == 0 ? "" : ",") + PlayerPrefs.GetInt("FielderList" + i + "_1") + ":" + PlayerPrefs.GetInt("FielderList" + i + "_2");
                }
                Assert.Equal(shown, saved);
            }
        }

        [Fact]
        public void ExpExchangeSpendsPointsOnLimitBreakDefenceAndCureAndSavesEach()
        {
            using (Play play = NewGame(6))
            {
                GameData.Instance.Point = 1000;
                GameData.Instance.FielderList[0].PreRot = 1;
                GameData.Instance.FielderList[0].Rot = 1;
                // Meet stands at its first cap, so its limit can be broken.
                MemberData member = GameData.Instance.FielderList[0];
                member.StatusList[0] = DbData.Instance.getMemberParameters(member.SerialId).NextLimit(MemberParametersEntity.StatusType.Meet, 0);
                play.Run("call MemberFieldController.OnClick_Member 1", "wait 1");
                Assert.Equal("S7_ExpExchange", Player.CurrentScene);
                ExpExchangeController exchange = Object.FindObjectOfType<ExpExchangeController>();
                Assert.Equal(DbData.Instance.getMemberBySerialId(member.SerialId).Name, exchange.MemberName.text);
                Assert.True(exchange.UseButtonsObj.activeSelf);
                play.Run("call ExpExchangeController.OnClick_ExpExchangeButton 1");
                Assert.True(member.LimitterStatusList[0]);
                Assert.Equal(1000 - DbData.Instance.LimitBreakPointList[0].First, GameData.Instance.Point);
                Assert.Equal(GameData.Instance.Point, PlayerPrefs.GetInt("Point"));
                // Defence: one level on the first position.
                int point = GameData.Instance.Point;
                double level = member.StatusList[13];
                play.Run("call ExpExchangeController.OnClick_DisplayStatusChangeButton", "call ExpExchangeController.OnClick_DisplayStatusChangeButton",
                    "call ExpExchangeController.OnClick_ExpExchangeButton 1");
                Assert.Equal(level + 1, member.StatusList[13]);
                Assert.True(GameData.Instance.Point < point);
                Assert.Equal(GameData.Instance.Point, PlayerPrefs.GetInt("Point"));
                // Cure.
                point = GameData.Instance.Point;
                play.Run("call ExpExchangeController.OnClick_UsePreservativeButton", "call ExpExchangeController.OnClick_PreservativeYesButton");
                Assert.Equal(0, member.Rot);
                Assert.Equal(0, PlayerPrefs.GetInt("FielderList0_4"));
                // The cure clears PreRot too, so the next rot checks start afresh.
                for (int turn = 0; turn < 10; turn++)
                {
                    GameDataUpdate.CheckRot();
                }
                Assert.NotEqual(2, member.Rot);
                Assert.Equal(point - 50, GameData.Instance.Point);
                Assert.Equal("くさりかけから回復しました", exchange.InfomationTextObj.GetComponent<Text>().text);
                play.Run("call ExpExchangeController.OnClick_NextMemberButton", "call ExpExchangeController.OnClick_BackButton", "wait 1");
                Assert.Equal("S4_Main", Player.CurrentScene);
                Assert.Empty(Player.Exceptions);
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
                string limits = string.Join(",", member.LimitterStatusList);
                play.Run("call ExpExchangeController.OnClick_ExpExchangeButton 1");
                Assert.True(exchange.NoPointInfomationPanel.activeSelf);
                play.Run("call ExpExchangeController.OnClick_NoPointInfomationPanelOk",
                    "call ExpExchangeController.OnClick_UsePreservativeButton", "call ExpExchangeController.OnClick_PreservativeYesButton");
                Assert.Equal("ポイントが足りません", exchange.InfomationTextObj.GetComponent<Text>().text);
                Assert.Equal(1, member.Rot);
                string printed = play.Run("call ExpExchangeController.OnClick_InfomationOKButton",
                    "call ExpExchangeController.OnClick_UseSeasoningButton", "call ExpExchangeController.OnClick_BuyItem 3", "wait 1");
                Assert.Contains("Purchase failed", printed);
                Assert.Equal(limits, string.Join(",", member.LimitterStatusList));
                Assert.Equal(1, member.Rot);
                Assert.False((bool)typeof(PauseController).GetField("isInvalid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PauseController.Instance));
                Assert.Equal(0, GameData.Instance.Point);
            }
        }
    }
}
