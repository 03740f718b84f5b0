/*
 * Shows the tutorial pages for a turn as a stack of full-screen pages, then records that they were
 * read. DisplayTutorial collects the matching DbData entries, and SetTutorial builds one page per
 * entry under a covering wrapper; the button handlers share the wrapper, objList and tutorialList.
 * Next hides a page to reveal the one below, Prev brings back the previous one. Finishing the last
 * page or pressing Close unlocks the group, saves, destroys the wrapper and fires
 * OnClick_TutorialCloseButton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// チュートリアルパネルコントローラー
/// </summary>
public class TutorialPanelController : MonoBehaviour
{
    // 親(キャンバス)オブジェクト
    public Transform Parent;

    // チュートリアル用パネルのプレハブ
    public GameObject TutorialPanelPrefab;

    // チュートリアル用フレームのプレハブ
    public GameObject TutorialPrefab;

    // チュートリアル用オブジェクトリスト
    private List<GameObject> objList;

    // 現在のターン数のチュートリアルリスト
    private List<TutorialEntity> tutorialList;

    // 画面全体を覆うパネル
    private GameObject wrapper;

    // チュートリアルを閉じる際の処理
    public System.Action OnClick_TutorialCloseButton = () => { };

    /// <summary>
    /// チュートリアルを表示するかを返します
    /// </summary>
    /// <returns>表示するならTrue</returns>
    public bool IsDisplayTutorial(int turn)
    {
        // Returns false without scanning when tutorials are off or one was already read this turn.
        // Otherwise it returns true as soon as any entry's Turn matches.
        if (!GameData.Instance.ShowTutorial
            || GameData.Instance.IsReadTutorialThisTurn)
        {
            return false;
        }

        foreach (TutorialEntity tutorial in DbData.Instance.TutorialList)
        {
            if (turn.Equals(tutorial.Turn))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// チュートリアルを表示します
    /// </summary>
    public void DisplayTutorial(int turn)
    {
        // 現在のターン数のチュートリアルリストを作る
        this.tutorialList = new List<TutorialEntity>();
        // Entries keep their DbData order, which becomes the page order. With no match, nothing is
        // built.
        foreach (TutorialEntity tutorial in DbData.Instance.TutorialList)
        {
            if (turn.Equals(tutorial.Turn))
            {
                this.tutorialList.Add(tutorial);
            }
        }

        if (0 < this.tutorialList.Count)
        {
            this.SetTutorial();
        }
    }

    /// <summary>
    /// チュートリアルを生成します
    /// </summary>
    private void SetTutorial()
    {
        // チュートリアル用オブジェクトリストを作る
        this.objList = new List<GameObject>();

        // チュートリアル用パネルのプレハブによって画面全体を覆う
        wrapper = Instantiate(this.TutorialPanelPrefab);
        wrapper.transform.SetParent(this.Parent);
        wrapper.transform.localScale = new Vector3(1f, 1f, 1f);

        RectTransform wrapperRt = wrapper.GetComponent<RectTransform>();
        // Zero offsets put the wrapper's edges on its anchors, so it fills the area its anchors
        // span under Parent.
        wrapperRt.offsetMax = new Vector2(0f, 0f);
        wrapperRt.offsetMin = new Vector2(0f, 0f);

        // インデックスをラムダ式に渡したいので後ろから順に生成していく
        for (int i = this.tutorialList.Count - 1; 0 <= i; i--)
        {
            // チュートリアル用オブジェクトを格納する
            GameObject obj = Instantiate(this.TutorialPrefab);
            // Pages are created last to first, so the page for entry 0 becomes the last sibling
            // and draws on top. Hiding a page reveals the next entry beneath it.
            obj.transform.SetParent(wrapper.transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            // Copying i into index below gives each listener its own value. A C# for variable is
            // shared by all iterations, so the lambdas would otherwise all see -1.
            RectTransform rt = obj.GetComponent<RectTransform>();
            rt.offsetMax = new Vector2(0f, 0f);
            rt.offsetMin = new Vector2(0f, 0f);

            // チュートリアル画像を更新する
            obj.transform.Find("Image").GetComponent<Image>().sprite
                = Resources.Load<Sprite>("Sprites/Common/Tutorial/" + this.tutorialList[i].PicturePath);

            // チュートリアル「戻る」ボタンにidを付与する
            int index = i;

            // チュートリアル「戻る」ボタンのOnClickの登録
            obj.transform.Find("PrevButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick_PrevButton(index));

            // 最初のチュートリアルの場合はボタンを押せないようにする
            if (i == 0)
            {
                // Disabling this button keeps OnClick_PrevButton from reading index -1.
                obj.transform.Find("PrevButton").GetComponent<Button>().interactable = false;
            }

            // チュートリアル「次に進む」ボタンのOnClickの登録
            obj.transform.Find("NextButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick_NextButton(index));

            // チュートリアル「閉じる」ボタンのOnClickの登録
            obj.transform.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick_CloseButton(index));

            // チュートリアル用オブジェクトリストに追加する
            this.objList.Add(obj);
        }

        // 表示順をいい感じにする
        this.objList.Reverse();
    }

    /// <summary>
    /// 戻るボタンのClick時のイベント
    /// </summary>
    public void OnClick_PrevButton(int index)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // After the Reverse, objList[i] is the page for tutorialList[i]. Reactivating page index -
        // 1 covers the current page, because earlier pages are later siblings.
        this.objList[index - 1].SetActive(true);
    }

    /// <summary>
    /// 次へボタンのClick時のイベント
    /// </summary>
    public void OnClick_NextButton(int index)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        this.objList[index].SetActive(false);

        // 全てのチュートリアルを終えた場合
        foreach (GameObject obj in this.objList)
        {
            // If any page is still active, more remain, so this returns. After Next on the last
            // page none is active, and the finishing steps below run.
            if (obj.activeInHierarchy)
            {
                return;
            }
        }

        // その他の処理
        GameData.Instance.TutorialUnlockList[this.tutorialList[index].GroupId - 1] = true;
        // The group flag above uses GroupId - 1, so group 1 marks element 0. This flag makes
        // IsDisplayTutorial return false while it stays set.
        GameData.Instance.IsReadTutorialThisTurn = true;
        GameData.Instance.Save();
        // Destroying the wrapper also removes every page under it. The callback defaults to an
        // empty lambda, so it needs no subscriber.
        Destroy(wrapper);
        this.OnClick_TutorialCloseButton();
    }

    /// <summary>
    /// 閉じるボタンのClick時のイベント
    /// </summary>
    public void OnClick_CloseButton(int index)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        foreach (GameObject obj in this.objList)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
            }
        }

        GameData.Instance.TutorialUnlockList[this.tutorialList[index].GroupId - 1] = true;
        GameData.Instance.IsReadTutorialThisTurn = true;
        GameData.Instance.Save();
        Destroy(wrapper);
        this.OnClick_TutorialCloseButton();
    }
}
