/*
 * Lists the tutorial groups as buttons and opens a paged viewer for an unlocked group. Each page's
 * Prev, Next and Close buttons call back with the page position, and objList maps that position to
 * the page object. Pages are stacked with the first on top. Next hides the current page to reveal
 * the one below and Prev reactivates the previous one. The viewer closes when no page is left
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TutorialListController : MonoBehaviour
{

    public GameObject ContentPrefab;
    public Transform ContentParent;
    public GameObject DetailPanel;

    public GameObject TutorialPrefab;
    public GameObject TutorialPanelPrefab;
    public Transform TutorialPanelParent;

    private bool isButtonPressed;

    private List<TutorialEntity> tutorialList;
    private List<GameObject> objList;
    private GameObject tutorialObj;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {


        InstantiateContentPrefab();
    }

    /// <summary>
    /// チュートリアルボタンのPrefab生成
    /// </summary>
    void InstantiateContentPrefab()
    {

        // One button per group. Group numbers are i + 1 and TutorialUnlockList[i] holds the lock
        // state, so that list needs at least TutorialUnlockListCount entries.
        for (int i = 0; i < ConstValue.TutorialUnlockListCount; i++)
        {
            var obj = Instantiate(ContentPrefab);
            obj.transform.SetParent(ContentParent);
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            obj.name = ("Tutorial" + (i + 1));

            string titleText = string.Empty;
            foreach (TutorialEntity entity in SingletonMonoBehaviour<DbData>.Instance.TutorialList)
            {
                // The first entity of the group with a non-empty Title supplies the label; locked
                // groups keep the number but hide the title. If no such entity exists, the label
                // stays empty.
                if (entity.GroupId == (i + 1) && entity.Title != string.Empty)
                {
                    if (SingletonMonoBehaviour<GameData>.Instance.TutorialUnlockList[i])
                    {
                        titleText = "その" + (i + 1) + "：" + entity.Title;
                    }
                    else
                    {
                        titleText = "その" + (i + 1) + "：" + "？？？？？？";
                    }
                    break;
                }
            }

            obj.transform.Find("Title").GetComponent<Text>().text = titleText;

            // A copy is needed because the lambda would otherwise capture the shared loop variable
            // i and see its final value.
            int index = i + 1;

            if (SingletonMonoBehaviour<GameData>.Instance.TutorialUnlockList[i])
            {
                // ボタンタップイベント追加
                obj.GetComponent<Button>().onClick.AddListener(() => { this.OnClick_TutorialButton(index); });
            }
            else
            {
                obj.GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// チュートリアルボタンタップ時の処理
    /// </summary>
    public void OnClick_TutorialButton(int index)
    {

        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_click.ToString(), 0.0f);

        // The group's pages keep the order they have in DbData.TutorialList.
        tutorialList = new List<TutorialEntity>();

        foreach (TutorialEntity entity in SingletonMonoBehaviour<DbData>.Instance.TutorialList)
        {
            if (index == entity.GroupId)
            {
                tutorialList.Add(entity);
            }
        }


        objList = new List<GameObject>();
        tutorialObj = Instantiate(TutorialPanelPrefab);
        tutorialObj.transform.SetParent(TutorialPanelParent);
        tutorialObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        var tutorialRect = tutorialObj.GetComponent<RectTransform>();
        // Zero offsets place the panel's edges exactly on its anchors.
        tutorialRect.offsetMax = new Vector2(0.0f, 0.0f);
        tutorialRect.offsetMin = new Vector2(0.0f, 0.0f);

        // Pages are created last to first. Later siblings draw on top in Unity UI, so page 0 ends
        // up on top. objList is reversed afterwards so that objList[i] is page i. Example: with 3
        // pages, creation order is 2, 1, 0 and the reversed list is 0, 1, 2.
        for (int i = tutorialList.Count - 1; 0 <= i; i--)
        {
            var obj = Instantiate(TutorialPrefab);
            obj.transform.SetParent(tutorialObj.transform);
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            var pageRect = obj.GetComponent<RectTransform>();
            pageRect.offsetMax = new Vector2(0.0f, 0.0f);
            pageRect.offsetMin = new Vector2(0.0f, 0.0f);

            obj.transform.Find("Image").GetComponent<Image>().sprite = (Resources.Load("Sprites/Common/Tutorial/" + tutorialList[i].PicturePath, typeof(Sprite)) as Sprite);

            // Copied for the same closure reason as index above.
            int pageIndex = i;
            obj.transform.Find("PrevButton").GetComponent<Button>().onClick.AddListener(() => { this.OnClick_PrevButton(pageIndex); });
            // 最初のページは前ページに戻る動作無し
            if (i == 0)
            {
                obj.transform.Find("PrevButton").GetComponent<Button>().interactable = false;
            }
            obj.transform.Find("NextButton").GetComponent<Button>().onClick.AddListener(() => { this.OnClick_NextButton(pageIndex); });
            obj.transform.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() => { this.OnClick_CloseButton(pageIndex); });


            objList.Add(obj);
        }
        objList.Reverse();


        DetailPanel.SetActive(true);
        isButtonPressed = false;
    }

    public void OnClick_PrevButton(int index)
    {
        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_click.ToString(), 0.0f);

        // Reactivates the page before this one, which lies above it, so it becomes visible again.
        // Page 0's Prev button is disabled, so index is at least 1 here.
        objList[index - 1].SetActive(true);

        isButtonPressed = false;
    }

    public void OnClick_NextButton(int index)
    {

        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_click.ToString(), 0.0f);

        // Hiding a page uncovers the next one below. The viewer closes only when no page is left
        // active: for example, with 3 pages, Next on page 2 after pages 0 and 1 were hidden.
        objList[index].SetActive(false);
        foreach (var obj in objList)
        {
            if (obj.activeInHierarchy)
            {
                isButtonPressed = false;
                return;
            }
        }

        Destroy(tutorialObj);
        DetailPanel.SetActive(false);

        isButtonPressed = false;
    }

    public void OnClick_CloseButton(int index)
    {

        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_cancel.ToString(), 0.0f);

        // Destroying tutorialObj removes its child pages with it; objList is rebuilt on the next
        // open.
        Destroy(tutorialObj);
        DetailPanel.SetActive(false);

        isButtonPressed = false;
    }

    /// <summary>
    /// 戻るボタンタップ時の処理
    /// </summary>
    public void OnClick_BackButton()
    {
        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SEType.se_cancel.ToString(), 0.0f);
        // Returns to the main scene when it was the previous one, clearing IsFromOtherScene first;
        // any other origin goes to the others scene. The guard stays set because the scene is
        // being left.
        if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == (int)ScenesId.S4_Main)
        {
            SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = false;
            SceneUtil.SceneChange(ScenesId.S4_Main.ToString(), 0.2f, Color.black);
        }
        else
        {
            SceneUtil.SceneChange(ScenesId.S16_Others.ToString(), 0.2f, Color.black);
        }

    }
}
