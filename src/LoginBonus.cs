/*
 * Grants a daily login bonus using the shared GameData instance. CanGetLoginBonus compares the
 * calendar day of GameStartTime with the stored last-bonus day. On a new day it records that day,
 * recomputes ElapsedDay, clears ReadTodayCampaign, saves and returns true. AddLoginBonus reads
 * ElapsedDay to look up the point, ticket and practice-level amounts in ConstValue and adds them
 * to GameData. It then saves and returns two display strings. Because ElapsedDay is only refreshed
 * by CanGetLoginBonus, calling that first gives AddLoginBonus the current day.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class LoginBonus
{
    public LoginBonus()
    {

    }

    /// <summary>
    /// ボーナスを取れるかどうか
    /// </summary>
    /// <returns></returns>
    public bool CanGetLoginBonus()
    {

        if (SingletonMonoBehaviour<GameData>.Instance.LastGetLoginBonusDay.HasValue)
        {
            // Formatting both values as yyyyMMdd drops the time of day, so two starts on the same
            // calendar day compare equal.
            var lastBonusDayText = SingletonMonoBehaviour<GameData>.Instance.LastGetLoginBonusDay.Value.ToString("yyyyMMdd");

            // DateTime.MinValue means GameStartTime was never set; in that case, as on a second
            // start the same day, no bonus is given and nothing is saved.
            if (SingletonMonoBehaviour<GameData>.Instance.GameStartTime.Equals(DateTime.MinValue) || SingletonMonoBehaviour<GameData>.Instance.GameStartTime.ToString("yyyyMMdd").Equals(lastBonusDayText))
            {
                return false;
            }
            else
            {
                SingletonMonoBehaviour<GameData>.Instance.LastGetLoginBonusDay = SingletonMonoBehaviour<GameData>.Instance.GameStartTime;
                // ElapsedDay is the number of whole days since StartTime, truncated; a 36-hour gap
                // gives 1. StartTime must have a value here, or Nullable.Value throws.
                SingletonMonoBehaviour<GameData>.Instance.ElapsedDay = SingletonMonoBehaviour<GameData>.Instance.GameStartTime.Subtract(SingletonMonoBehaviour<GameData>.Instance.StartTime.Value).Days;
                SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
                SingletonMonoBehaviour<GameData>.Instance.Save();
                return true;

            }
        }
        else
        {
            // With no recorded bonus day this is the first start: the day is recorded and
            // ElapsedDay is set to 0, but false is returned, so that start gives no bonus.
            if (!SingletonMonoBehaviour<GameData>.Instance.GameStartTime.Equals(DateTime.MinValue))
            {
                SingletonMonoBehaviour<GameData>.Instance.LastGetLoginBonusDay = SingletonMonoBehaviour<GameData>.Instance.GameStartTime;
            }
            SingletonMonoBehaviour<GameData>.Instance.ElapsedDay = 0;
            SingletonMonoBehaviour<GameData>.Instance.ReadTodayCampaign = false;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            return false;
        }


    }
    /// <summary>
    /// ログインボーナス
    /// </summary>
    /// <returns></returns>
    public List<string> AddLoginBonus()
    {
        StringBuilder message1 = new StringBuilder();
        StringBuilder message2 = new StringBuilder();
        //ログインボーナス

        message1.Append("<size=30px>ログイン" + (SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1).ToString() + "日目のボーナス！</size>\n\n");

        // A reward type whose amount for the day is 0 is neither granted nor listed in the
        // message.
        if (ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.LoginBonusPoint += ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay);
            message1.Append("<size=30px><color=red>" + ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay).ToString() + "ポイント</color></size>\n");
        }
        if (ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.Ticket += ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay);
            message1.Append("<size=30px><color=red>ちゅうせん券" + ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay).ToString() + "枚</color></size>\n");
        }
        if (ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay) != 0)
        {
            SingletonMonoBehaviour<GameData>.Instance.LoginBonusFacilityPoint += ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay);
            message1.Append("<size=30px><color=red>練習レベル+" + ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay).ToString() + "</color></size>\n");
        }
        message1.Append("\n獲得しました。\n\n");

        // The preview for tomorrow looks up ElapsedDay + 1. If all three amounts are 0, message2
        // holds only the footer.
        if (ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0 || ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0 || ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
        {
            var tomorrowText = "明日は";
            if (ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
            {
                tomorrowText += ConstValue.LoginBonusPoint(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1).ToString() + "ポイント";
                // A separator is added only when another non-zero item follows. With only points
                // and tickets, this gives "points、tickets" with no trailing separator.
                if (ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0 || ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
                {
                    tomorrowText += "、";
                }
            }
            if (ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
            {
                tomorrowText += "ちゅうせん券" + ConstValue.LoginBonusTicket(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1).ToString() + "枚";
                if (ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
                {
                    tomorrowText += "、";
                }
            }
            if (ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1) != 0)
            {
                tomorrowText += "練習レベル+" + ConstValue.LoginBonusFacility(SingletonMonoBehaviour<GameData>.Instance.ElapsedDay + 1).ToString();
            }

            tomorrowText += "がもらえるよ♪\n";
            message2.Append(tomorrowText);
        }
        // The footer is always appended, whether or not a preview was built.
        message2.Append("\n\n\n<size=18px>※ポイントと練習レベルは「新しくはじめる」をすると反映されます</size>");
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // The first string is today's reward text; the second is tomorrow's preview plus the
        // footer.
        return new List<string> { message1.ToString(), message2.ToString() };
    }
}
