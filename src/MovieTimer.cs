/*
 * Enables a reward-movie button and labels it, gated either by a fifteen-minute wall-clock
 * cooldown or by a turn countdown, both kept in the shared GameData singleton so they outlive this
 * component. Start seeds the shared value when it is unset. Update then runs each frame: it
 * disables the button while waiting, enables it only after the wait ends and AdManager reports a
 * movie prepared, and writes either the remaining wait or the reward points into the text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using System;

public class MovieTimer : MonoBehaviour
{
    /// <summary>
    /// カウントダウンの種類。
    /// </summary>
    public enum CountDownType
    {
        /// <summary>
        /// 時間
        /// </summary>
        Time,

        /// <summary>
        /// ターン数
        /// </summary>
        Turn,
    }

    /// <summary>
    /// カウントダウンの種類。
    /// </summary>
    public CountDownType countDownType;

    // 動画ボタン
    public Button MovieButton;

    // 動画の報酬表示テキスト
    public Text MoviewText;

    // ボタンリスト
    private List<Button> buttonList;

    // 動画を表示する間隔
    private const int showMovieSpan = 60*15;

    // 動画を表示するターン
    private const int canShowMovieTurn = 3;

    private void Start()
    {
        switch (countDownType)
        {
            case CountDownType.Time:
                if (SingletonMonoBehaviour<GameData>.Instance.PreShowMovieTime == null) {
                    // Backdating by the full span makes the cooldown already elapsed, so a movie
                    // can be offered on the first run.
                    SingletonMonoBehaviour<GameData>.Instance.PreShowMovieTime = DateTime.Now.AddSeconds(-showMovieSpan);
		        }
			    break;

            case CountDownType.Turn:
                // A negative count is both the unset state checked here and the ready state read
                // by Update; starting this component resets it to 3 turns.
                if (SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn < 0)
                {
                    SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn =  canShowMovieTurn;
                }
                break;
        }
    }

    private void Update()
    {
        switch (countDownType)
        {
            case CountDownType.Time:
                // .Value relies on Start having seeded PreShowMovieTime, and Unity runs Start
                // before the first Update.
                var showMovieDateTime = SingletonMonoBehaviour<GameData>.Instance.PreShowMovieTime.Value.AddSeconds(showMovieSpan);
                var span = showMovieDateTime - DateTime.Now;

                if (0 < span.TotalSeconds)
                {
                    if (MovieButton.interactable == true)
                    {
                        MovieButton.interactable = false;
                    }
                    // Only the Minutes and Seconds parts are shown; e.g. 845 seconds left gives あと
                    // 14 : 05.
                    MoviewText.text = "あと " + span.Minutes.ToString("00") + " : " + span.Seconds.ToString("00");
                }
                else
                {
                    // Enabling also waits for a prepared movie, so the points can be shown while
                    // the button stays off.
                    if (MovieButton.interactable == false && AdManager.IsPreparedMovie == true)
                    {
                        MovieButton.interactable = true;
                    }
                    MoviewText.text = GameReward.GetMovieRewardPoint() + "ポイント";
                }
                break;

            case CountDownType.Turn:
                if (SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn < 0)
                {
                    if (MovieButton.interactable == false && AdManager.IsPreparedMovie == true)
                    {
                        MovieButton.interactable = true;
                    }
                    MoviewText.text =  GameReward.GetMovieRewardPoint() + "ポイント";
                }
                else
                {
                    if (MovieButton.interactable == true)
                    {
                        MovieButton.interactable = false;
                    }
                    MoviewText.text = "あと " + SingletonMonoBehaviour<GameData>.Instance.ShowMovieRemainTurn + "ターン";
                }
                break;
        }
    }
}
