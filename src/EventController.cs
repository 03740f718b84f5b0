/*
 * Shows one event screen. On start it records that the save is inside the event scene. It then
 * either builds a random event's messages and member picture, or turns the queued EventList into
 * messages with placeholders filled. Either way it hands the messages to the TextController on the
 * same object. Once all texts are shown, or there was nothing to show, the first tap calls
 * EventNextScenesProcess to pick and load the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventController : MonoBehaviour
{
    public GameObject MemberImageObj;
    public Image MemberImage;
    public GameObject EventTextObj;

    private TextController textController;
    private List<EventEntity> eventList;
    /// <summary>
    /// Set on the first accepted tap and never reset here, so the scene transition is requested at
    /// most once per instance of this component.
    /// </summary>
    private bool lockFlg;

    void Start()
    {
        AdManager.ShowBanner(AdManager.BannerPosition.Bottom); // バナー広告表示
        AdManager.ShowInterAd(0); // インタースティシャル広告

        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)ScenesId.S6_Event;
        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = false;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        if (SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent)
        {
            // ランダムイベント
            RandomEvent randomEvent = new RandomEvent();
            List<string> eventMessageList = randomEvent.RandomEventStart();
            string picturePath = randomEvent.GetMemeberPicturePath();

            // A random event has a single picture for the whole event, so it goes straight onto
            // MemberImage instead of into a per-message picture list.
            MemberImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + picturePath);

            textController = gameObject.GetComponent<TextController>();
            textController.SetScenarios(eventMessageList);
        }
        else
        {
            eventList = SingletonMonoBehaviour<GameData>.Instance.EventList;
            if (0 < eventList.Count)
            {
                List<string> eventMessageList = new List<string>();
                List<string> picturePathList = new List<string>();

                foreach (var item in eventList)
                {
                    // Events with no opponent (0 or null) are displayed. Any other event is not
                    // shown but sets IsMoveMatchScene, which EventNextScenesProcess checks to
                    // route to S12_Match.
                    if (item.EnemyTeamId == 0 || item.EnemyTeamId == null)
                    {
                        // A message containing {SchoolName} and {Area} gets GameData's SchoolName
                        // and PrefectureName in those spots. The picture ids stay index-aligned
                        // with the messages they belong to.
                        string message = item.Message.Replace("{SchoolName}", SingletonMonoBehaviour<GameData>.Instance.SchoolName);
                        message = message.Replace("{Area}", SingletonMonoBehaviour<GameData>.Instance.PrefectureName);
                        eventMessageList.Add(message);
                        picturePathList.Add(item.PictureId);
                    }
                    else
                    {
                        SingletonMonoBehaviour<GameData>.Instance.IsMoveMatchScene = true;
                    }
                }

                textController = gameObject.GetComponent<TextController>();
                textController.SetPicturePathList(picturePathList);
                textController.SetScenarios(eventMessageList);
            }
        }

        // Saved as true as soon as the texts are queued, before the player reads them;
        // NextScenesProcess sets it back to false when the player moves on.
        SingletonMonoBehaviour<GameData>.Instance.IsEndEvent = true;
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    private void Update()
    {
        // textController is only assigned when there is something to show, so with an empty
        // EventList it stays null and a tap moves on at once.
        if (textController == null || textController.IsCompleteDisplayAllTexts)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (lockFlg == false)
                {
                    lockFlg = true;
                    gameObject.GetComponent<EventNextScenesProcess>().NextScenesProcess();

                    if (SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent)
                    {
                        // Cleared after the transition is requested, so a later event scene builds
                        // its texts from EventList.
                        SingletonMonoBehaviour<GameData>.Instance.IsRandomEvent = false;
                    }
                }
            }
        }
    }
}
