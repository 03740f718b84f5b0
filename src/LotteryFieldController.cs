/*
 * Displays the player's current lottery level and that level's caption, colored from hex strings
 * in its database entry, and opens or closes a panel showing that level's image. Start redraws
 * once; both click handlers play a sound effect and share the isButtonPressed repeat-press guard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LotteryFieldController : MonoBehaviour
{
    public GameObject LotteryPanel;
    public List<GameObject> LotteryImageObjectList;
    public Text LotteryLogicLvText;
    public Text LotteryLogicText;

    private bool isButtonPressed = false;   // 連打防止フラグ

    // Start is called before the first frame update
    public void Start()
    {
        RedrawLotteryLogicLv();
    }

    /// <summary>
    /// LotteryLevel is treated as 1-based. A level below LotteryList.Count shows its number, and a
    /// level equal to or above the count shows MAX. The entry read is at index level minus one, so
    /// level 0 or a level above the count throws.
    /// </summary>
    public void RedrawLotteryLogicLv()
    {
        // ルーレットロジックレベル
        if (SingletonMonoBehaviour<GameData>.Instance.LotteryLevel < SingletonMonoBehaviour<DbData>.Instance.LotteryList.Count)
        {
            LotteryLogicLvText.text = "レベル" + SingletonMonoBehaviour<GameData>.Instance.LotteryLevel;
        }
        else
        {
            LotteryLogicLvText.text = "レベルMAX";
        }

        // ルーレットロジック内容書き換え
        LotteryEntity lotteryEntity = SingletonMonoBehaviour<DbData>.Instance.LotteryList[SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1];

        LotteryLogicText.text = lotteryEntity.Caption;

        Color BackGroundColor = new Color();
        // Colour strings are read as "#RRGGBB": characters 1–2, 3–4 and 5–6 are parsed as hex and
        // scaled to 0–1, so "#FF8000" gives r 1, g about 0.502, b 0.
        BackGroundColor.r = Convert.ToInt32(lotteryEntity.BackGroundColor.Substring(1, 2), 16) / 255f;
        BackGroundColor.g = Convert.ToInt32(lotteryEntity.BackGroundColor.Substring(3, 2), 16) / 255f;
        BackGroundColor.b = Convert.ToInt32(lotteryEntity.BackGroundColor.Substring(5, 2), 16) / 255f;

        BackGroundColor.a = 1f;
        // The background colour goes to the Image on the caption text's parent object.
        LotteryLogicText.gameObject.transform.parent.GetComponent<Image>().color = BackGroundColor;

        Color ForeGroundColor = new Color();
        ForeGroundColor.r = Convert.ToInt32(lotteryEntity.ForeGroundColor.Substring(1, 2), 16) / 255f;
        ForeGroundColor.g = Convert.ToInt32(lotteryEntity.ForeGroundColor.Substring(3, 2), 16) / 255f;
        ForeGroundColor.b = Convert.ToInt32(lotteryEntity.ForeGroundColor.Substring(5, 2), 16) / 255f;

        ForeGroundColor.a = 1f;
        LotteryLogicLvText.color = ForeGroundColor;
        LotteryLogicText.color = ForeGroundColor;
    }

    //----------
    // 抽選ロジック レベルウインドウ ボタン
    //----------
    public void OnClick_ShowLotteryLogicLvButton()
    {
        if (isButtonPressed) return;

        isButtonPressed = true;   // 連打防止フラグ

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
        for (int i = 0; i < 10; i++)
        {
            // Only the image at index level minus one is shown, and the loop needs at least ten
            // entries in LotteryImageObjectList.
            if (i == SingletonMonoBehaviour<GameData>.Instance.LotteryLevel - 1)
            {
                LotteryImageObjectList[i].SetActive(true);
            }
            else
            {
                LotteryImageObjectList[i].SetActive(false);
            }
        }
        LotteryPanel.SetActive(true);

        isButtonPressed = false;   // 連打防止フラグ
    }

    //----------
    // 抽選ロジック レベルウインドウ閉じるボタン
    //----------
    public void OnClick_LotteryLogicLvPanelCloseButton()
    {
        if (isButtonPressed) return;

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);
        LotteryPanel.SetActive(false);

        isButtonPressed = false;
    }
}
