/*
 * Shows a random tip from GameData.Instance.UseTipsList and swaps in another random one every ten
 * seconds while the panel is closed. Start shows the first tip, Update rotates tips using
 * preDisplayTime as the timer it shares with OnClick_TipsButton, and the click handler flips
 * isOpen and plays the open or close animation. Update returns early while isOpen is true, so the
 * tip being read never changes under the reader.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Tipsコントローラー
/// </summary>
public class TipsController : MonoBehaviour
{
    // Tipsタイトル表示用テキスト
    [Tooltip("Tipsタイトル表示用テキスト")]
    public Text TitleText;

    // Tipsタイトル表示用テキスト2
    [Tooltip("Tipsタイトル表示用テキスト2")]
    public Text TitleText2;

    // Tips詳細表示用テキスト
    [Tooltip("Tips詳細表示用テキスト")]
    public Text DetailText;

    // Tipsの状態表示テキスト
    [Tooltip("Tipsの状態表示テキスト")]
    public Text PanelStatusText;

    // 非表示用ボタン
    public GameObject PanelStatusButton;

    // パネルが開かれているか
    private bool isOpen;

    // 最後に表示したTipsの日時
    private DateTime preDisplayTime;

    // Tipsの表示間隔[s]
    private const int displaySpan = 10;

    // 現在表示しているTips
    private TipsEntity tips;

    /// <summary>
    /// 起動時処理
    /// </summary>
    private void Start()
    {
        // 現在の日時を保持しておく
        this.preDisplayTime = DateTime.Now;

        // 専用Tipsが存在する場合
        if (0 < GameData.Instance.UseTipsList.Count)
        {
            // Random.Range with int bounds excludes the upper bound, so the index is 0 to Count -
            // 1. The label is one-based: index 2 of 5 tips shows "Tips その3".
            int randomNo = UnityEngine.Random.Range(0, GameData.Instance.UseTipsList.Count);
            this.tips = GameData.Instance.UseTipsList[randomNo];

            this.TitleText.text = "Tips その" + (randomNo + 1).ToString();
            this.TitleText2.text = this.tips.Title;
            this.DetailText.text = this.tips.Comment;
        }

        // 課金ユーザは広告が出ないので、そのチェックを行う
        if (GameData.Instance.Sponser)
        {
            // Sponsors get the panel without its toggle button, and OnClick_TipsButton plays the
            // WithoutAd animation clips for them.
            this.PanelStatusButton.SetActive(false);
        }
        else
        {
            this.PanelStatusText.text = "▲開く";
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    void Update()
    {
        // パネルが開かれている場合は処理しない
        if (isOpen)
        {
            return;
        }

        // 専用Tipsが存在する場合
        if (0 < GameData.Instance.UseTipsList.Count)
        {
            // 最後に表示したTipsの日時から現在までの経過時間を算出し、一定時間経過している場合はTipsを表示する
            if (0 >= (this.preDisplayTime.AddSeconds(displaySpan) - DateTime.Now).TotalSeconds)
            {
                // The condition above holds once preDisplayTime plus 10 s is at or before now. A
                // tip shown at time T is replaced on the first frame at or after T + 10 s, and the
                // same tip may be drawn again.
                int randomNo = UnityEngine.Random.Range(0, GameData.Instance.UseTipsList.Count);
                this.tips = GameData.Instance.UseTipsList[randomNo];

                this.TitleText.text = "Tips その" + (randomNo + 1).ToString();
                this.TitleText2.text = this.tips.Title;
                this.DetailText.text = this.tips.Comment;

                this.preDisplayTime = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// Tipsボタンクリック時
    /// </summary>
    public void OnClick_TipsButton()
    {
        // Tipsパネルが開かれていた場合は閉じる
        if (this.isOpen)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
            if (GameData.Instance.Sponser)
            {
                base.gameObject.GetComponent<Animator>().Play("CloseWithoutAd");
            }
            else
            {
                base.gameObject.GetComponent<Animator>().Play("Close");
            }
            // Restarting the timer on close gives the reader a full ten seconds before Update
            // swaps the tip.
            this.preDisplayTime = DateTime.Now;
            this.PanelStatusText.text = "▲開く";
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            if (GameData.Instance.Sponser)
            {
                base.gameObject.GetComponent<Animator>().Play("OpenWithoutAd");
            }
            else
            {
                base.gameObject.GetComponent<Animator>().Play("Open");
            }
            this.PanelStatusText.text = "▼閉じる";
        }

        // パネル状態を反転する
        this.isOpen = !this.isOpen;
    }
}
