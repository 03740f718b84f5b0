/*
 * Plays the opening story. On start it resets and saves the game data and loads the events for the
 * current turn with the school and prefecture names filled in. It hands their texts and pictures
 * to the TextController on the same object. Once all text is shown, a tap moves to the default
 * member scene; the skip button does so at any time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OpeningController : MonoBehaviour
{
    public Button SkipButton;
    private bool isButtonPressed;

    private TextController textController;

    // Use this for initialization
    void Start()
    {
        /// 変数初期化
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)ScenesId.S2_Opening;
        GameDataUpdate.SetDefaultGameData();
        SingletonMonoBehaviour<GameData>.Instance.Save();

        List<EventEntity> eventList = SingletonMonoBehaviour<DbData>.Instance.getEventDataList(SingletonMonoBehaviour<GameData>.Instance.Turn);
        // When the current turn has no events, textController stays unset and a tap moves on at
        // once.
        if (0 < eventList.Count)
        {
            List<string> scenarioList = new List<string>();
            List<string> pictureIdList = new List<string>();
            foreach (var entity in eventList)
            {
                // Each event adds one message and one picture id, so both lists stay in the same
                // order with matching indexes.
                scenarioList.Add(entity.Message.Replace("{SchoolName}", SingletonMonoBehaviour<GameData>.Instance.SchoolName).Replace("{Area}", SingletonMonoBehaviour<GameData>.Instance.PrefectureName));
                pictureIdList.Add(entity.PictureId);
            }
            textController = gameObject.GetComponent<TextController>();
            textController.SetPicturePathList(pictureIdList);
            textController.SetScenarios(scenarioList);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (textController == null || textController.IsCompleteDisplayAllTexts)
        {
            // isButtonPressed is never cleared, so the scene change is requested only once even
            // though Update keeps running during the transition.
            if (Input.GetMouseButtonDown(0) && !isButtonPressed)
            {
                isButtonPressed = true;
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_click.ToString(), 0.0f);
                SceneUtil.SceneChange(ScenesId.S3_DefaultMember.ToString(), 0.2f, Color.black);
            }
        }
    }

    public void OnClick_SkipButton()
    {
        SkipButton.interactable = false;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_click.ToString(), 0.0f);
        SceneUtil.SceneChange(ScenesId.S3_DefaultMember.ToString(), 0.2f, Color.black);
    }

 
}
