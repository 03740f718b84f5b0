/*
 * Drives the clubroom entry button's enabled state and label every frame, either as a real-time
 * countdown from FirstEnterClubroomTime or as a count of remaining turns, both stored in GameData.
 * Start seeds those stored values and Update only reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClubroomTimer : MonoBehaviour
{

    /// <summary>
    /// Set per instance in the Unity inspector; selects which stored value Start seeds and Update
    /// shows.
    /// </summary>
    public enum CountDownType { Time, Turn }
    public CountDownType countDownType;
    public Button EnterClubroomButton;
    public Text EnterClubroomText;
    List<Button> buttonList;
    /// <summary>
    /// Cooldown length in seconds for Time mode.
    /// </summary>
    const int enterClubroomSpan = 20;
    /// <summary>
    /// Turn count written when the stored remaining-turn value is negative.
    /// </summary>
    const int enterClubroomTurn = 4;

    // Use this for initialization
    void Start()
    {

        switch (countDownType)
        {
            case CountDownType.Time:
                if (SingletonMonoBehaviour<GameData>.Instance.FirstEnterClubroomTime == null)
                {
					// Putting the first entry time enterClubroomSpan seconds in the past makes the
					// countdown already elapsed, so the button opens at once; it also ensures the
					// Value read in Update is not null.
					SingletonMonoBehaviour<GameData>.Instance.FirstEnterClubroomTime = System.DateTime.Now.AddSeconds(-enterClubroomSpan);
                }
                break;
            case CountDownType.Turn:
                if (SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn < 0)
                {
                    SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn = enterClubroomTurn;
                }
                // When IsSetFirstClubroomCount is false the remaining turns are forced to 0,
                // overriding the reset above.
                if (!SingletonMonoBehaviour<GameData>.Instance.IsSetFirstClubroomCount)
                {
                    SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn = 0;
                }
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        switch (countDownType)
        {
            case CountDownType.Time:
                // Remaining time is the entry time plus 20 seconds minus now; with 12.4 seconds
                // left the label shows 00 : 12, since Minutes and Seconds are whole components.
                var span = (SingletonMonoBehaviour<GameData>.Instance.FirstEnterClubroomTime.Value.AddSeconds(enterClubroomSpan) - System.DateTime.Now);
                if (0 < span.TotalSeconds)
                {
                    if (EnterClubroomButton.interactable)
                    {
                        EnterClubroomButton.interactable = false;
                    }
                    EnterClubroomText.text = "あと " + span.Minutes.ToString("00") + " : " + span.Seconds.ToString("00");
                }
                else
                {
                    if (!EnterClubroomButton.interactable)
                    {
                        EnterClubroomButton.interactable = true;
                    }
                    EnterClubroomText.text = "入る!";
                }
                break;
            case CountDownType.Turn:
                // Before turn 5 the button stays locked whatever the remaining-turn count is.
                if (SingletonMonoBehaviour<GameData>.Instance.Turn < 5)
                {
                    EnterClubroomText.text = "ターン5に開放";
                    EnterClubroomButton.interactable = false;
                }
                else if (SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn <= 0)
                {
                    if (!EnterClubroomButton.interactable)
                    {
                        EnterClubroomButton.interactable = true;
                    }
                    EnterClubroomText.text = "入る!";
                }
                else
                {
                    if (EnterClubroomButton.interactable)
                    {
                        EnterClubroomButton.interactable = false;
                    }
                    EnterClubroomText.text = "あと " + SingletonMonoBehaviour<GameData>.Instance.EnterClubroomRemainTurn + "ターン";
                }
                break;
            default:
                break;
        }
    }
}
