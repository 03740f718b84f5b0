/*
 * Runs the scout screen, where points buy listed players, coaches and managers, and tickets or a
 * store purchase draw a star player. Start builds one button object per entry of the GameData
 * scout, coach and manager lists, fills them in setData and sets each button's state in
 * checkCanScout. A click stores a 1-based currentScoutIndex and opens the confirm panel. scout
 * then changes GameData (points, squad lists, collection flags), saves, and fills the result view.
 * The back button either leaves the scene or returns from the result to rebuilt lists. Every click
 * handler shares the isButtonPressed guard, and backScene records whether a result is showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Several inspector lists below are indexed by the ScoutType ordinal, so they rely on the enum
/// order Member, StarMember, Coach, Manager.
/// </summary>
public class ScoutController : MonoBehaviour
{
    #region 定数

    /// <summary>
    /// Instantiated once per ScoutList entry. The prefab needs a Button and the children
    /// Images/Member, Images/Rare, Detail/Name, Detail/Price/Text, NewMember, DataField and
    /// SelectFrame, because setData, instantiateDataGameObjects and selectMember find them by these
    /// paths.
    /// </summary>
    [Tooltip("選手の複製オブジェクト")]
    public GameObject MemberObjectPrefab;

    /// <summary>
    /// Nine copies go under each member entry's DataField child; setStatus reads their Text and
    /// LayoutElement components.
    /// </summary>
    [Tooltip("選手データの複製オブジェクト")]
    public GameObject DataPrefab;

    /// <summary>
    /// Shared by coach and manager entries; it needs a Button and the children Image, Name, Price,
    /// Price/Text, Mask and SelectFrame, which setData, checkCanScout and selectMember look up by
    /// name.
    /// </summary>
    [Tooltip("スタッフの複製オブジェクト")]
    public GameObject StaffObjectPrefab;

    /// <summary>
    /// displayChange activates only the element whose position equals the ScoutType ordinal and
    /// deactivates the rest.
    /// </summary>
    [Tooltip("各タブの親リスト")]
    public List<GameObject> FieldList;

    /// <summary>
    /// Indexed by ScoutType ordinal when entries are parented; displayChange does nothing unless
    /// this list holds at least four entries.
    /// </summary>
    [Tooltip("各複製オブジェクトの親オブジェクトリスト")]
    public List<RectTransform> ParentList;

    /// <summary>
    /// The button at the current ScoutType ordinal is made non-interactable, so the open tab's own
    /// button can't be pressed again.
    /// </summary>
    [Tooltip("表示切替ボタンリスト")]
    public List<Button> DisplayChangeButtonList;

    /// <summary>
    /// Shown only while the member tab is open, since the display toggles affect member rows alone.
    /// </summary>
    [Tooltip("教示切り替えボタンリスト2")]
    public List<GameObject> DisplayChangeButtonList2;

    [Tooltip("選手、監督、マネージャー勧誘確認パネル")]
    public GameObject ConfirmPanel;

    /// <summary>
    /// scout hides these at the start of every scout, whatever the type.
    /// </summary>
    [Tooltip("通常→スター選手アニメーション時の非表示オブジェクトリスト")]
    public List<GameObject> DeactiveObject1;

    /// <summary>
    /// Shown only for star draws, where the lottery animation plays before the result is revealed.
    /// </summary>
    [Tooltip("通常→スター選手アニメーション時の表示オブジェクトリスト")]
    public List<GameObject> ActiveObject1;

    /// <summary>
    /// Hidden by OnClick_LotteryPanelConfirmButton when the star draw moves on from the animation
    /// to the result.
    /// </summary>
    [Tooltip("通常、スター選手アニメーション→結果時の非表示オブジェクトリスト")]
    public List<GameObject> DeactiveObject2;

    /// <summary>
    /// Shown directly by scout for member, coach and manager results, and by
    /// OnClick_LotteryPanelConfirmButton after a star draw.
    /// </summary>
    [Tooltip("通常、スター選手アニメーション→結果時の表示オブジェクトリスト")]
    public List<GameObject> ActiveObject2;

    /// <summary>
    /// OnClick_BackButton hides these and shows ActiveObject3 to return from a result to the lists.
    /// </summary>
    [Tooltip("結果→通常時の非表示オブジェクトリスト")]
    public List<GameObject> DeactiveObject3;

    [Tooltip("結果→通常時の表示オブジェクトリスト")]
    public List<GameObject> ActiveObject3;

    /// <summary>
    /// Hidden at first; animationImageComplete shows it about three seconds after a star draw
    /// starts.
    /// </summary>
    [Tooltip("抽選確認ボタン")]
    public GameObject LotteryConfirmButton;

    [Tooltip("抽選画像")]
    public GameObject LotteryImageObject;

    /// <summary>
    /// Restored by OnClick_LotteryPanelConfirmButton so the next draw starts from this image rather
    /// than the last revealed sprite.
    /// </summary>
    [Tooltip("初期抽選画像")]
    public Sprite DefaultLotteryImage;

    /// <summary>
    /// animationImage picks from the first four entries by type id, so at least four sprites are
    /// required.
    /// </summary>
    [Tooltip("抽選アニメーションに使用される画像リスト")]
    public List<Sprite> LotteryImageSpriteList;

    /// <summary>
    /// Shown together with each result; it is visible while backScene is Scout and hidden again
    /// when the back button returns to the lists.
    /// </summary>
    [Tooltip("メインに戻るボタン")]
    public GameObject MainButton;

    [Tooltip("ちゅうせん券所持枚数表示テキスト")]
    public Text TicketHavingCountText;

    [Tooltip("裏ちゅうせん券所持枚数表示テキスト")]
    public Text Ticket2HavingCountText;

    [Tooltip("結果画面の選手背景画像")]
    public Image ResultCharaBackImage;

    [Tooltip("結果画面のキャラ画像")]
    public Image ResultCharaImage;

    [Tooltip("結果画面の選手のレア画像")]
    public Image ResultCharaRareImage;

    [Tooltip("結果テキスト")]
    public Text ResulText;

    [Tooltip("スター選手数表示テキスト")]
    public Text StarMemberCountText;

    [Tooltip("結果画面のスター選手数表示オブジェクト")]
    public GameObject ResultStarMemberCountField;

    [Tooltip("結果画面のスター選手数表示テキスト")]
    public Text ResultStarMemberCountText;

    [Tooltip("結果画面の監督選択画面遷移ボタン")]
    public GameObject ResultCoachSelectButton;

    [Tooltip("結果画面のマネージャ選択画面遷移ボタン")]
    public GameObject ResultManagerSelectButton;

    /// <summary>
    /// Its first child must contain a Text named Text, which OnClick_LotteryButton rewrites to name
    /// the missing ticket kind.
    /// </summary>
    [Tooltip("ちゅうせん券がありません用のパネル")]
    public GameObject NoTicketPanel;

    [Tooltip("ちゅうせんボタンリスト")]
    public List<Button> LotteryButtonList;
    
    [Tooltip("監督詳細テキストリスト")]
    public List<Text> CoachDetailTextList;

    [Tooltip("マネージャー詳細テキストリスト")]
    public List<Text> ManagerDetailTextList;

    public Button CoachScoutButton;

    public Button ManagerScoutButton;

    /// <summary>
    /// Header images for the nine data columns; changeAbilityImage indexes positions 0 to 8.
    /// </summary>
    public List<Image> AbilityImageList;

    /// <summary>
    /// Background sprite for coach and manager results; member and star results clear the
    /// background instead.
    /// </summary>
    public Sprite MainThinFrameBlack;

    /// <summary>
    /// Shown instead of a draw when canScoutStarMember reports the star limit has been reached.
    /// </summary>
    public GameObject StarMemberFullInfomationPanel;

    public HeaderController HeaderController;

    /// <summary>
    /// スカウトボタンの種類
    /// </summary>
    private enum ScoutType
    {
        Member,       // 選手
        StarMember,   // スター選手
        Coach,        // 監督
        Manager       // マネージャー
    }

    /// <summary>
    /// 帰り先の区分
    /// </summary>
    private enum BackScene
    {
        /// <summary>
        /// Scout means a result view is up and the back button returns to the lists; Main means the
        /// lists are up and back leaves the scene.
        /// </summary>
        Scout,
        Main
    }

    /// <summary>
    /// 各スカウト種別が各スカウト個数分持っているオブジェクトのリスト
    /// </summary>
    private List<GameObject> memberGameObjectList;

    /// <summary>
    /// Entry i stands for CycleCoachList[i]; its button passes i + 1 to OnClick_Coach.
    /// managerGameObjectList follows the same rule for managers.
    /// </summary>
    private List<GameObject> coachGameObjectList;

    private List<GameObject> managerGameObjectList;

    /// <summary>
    /// Outer index follows ScoutList and memberGameObjectList; each inner list holds nine data
    /// objects in column order.
    /// </summary>
    private List<List<GameObject>> dataGameObjectList;

    #endregion


    #region 変数宣言

    /// <summary>
    ///  現在表示されているスカウトの種類
    /// </summary>
    private ScoutType currentScoutType;

    /// <summary>
    /// ちゅうせんの種類
    /// </summary>
    private enum StarMemberLotteryType : int
    {
        /// <summary>
        /// Order matters: OnClick_LotteryButton casts its int argument to this enum, so the buttons
        /// must pass 0, 1 or 2 in this order.
        /// </summary>
        Ticket,
        Ticket2,
        Payment
    }

    /// <summary>
    /// Set by OnClick_LotteryButton, or forced to Payment by OnMarketPurchase, and read by
    /// starMemberScout to choose the rarity and which ticket count to reduce.
    /// </summary>
    private StarMemberLotteryType selectStarMeberLotteryType;

    /// <summary>
    /// 現在表示されているスカウトのリストの添字
    /// </summary>
    private int currentScoutIndex;

    /// <summary>
    /// 現在選択しているスカウトの種類
    /// </summary>
    private ScoutType? selectScoutType;

    /// <summary>
    /// 現在選択しているスカウトのリストの添字
    /// </summary>
    private int? selectIndex;

    /// <summary>
    /// Re-entrancy guard shared by every click handler: each returns at once while it is true and
    /// clears it when done, except on paths that change scene.
    /// </summary>
    private bool isButtonPressed = false;

    /// <summary>
    /// 帰り先の区分
    /// </summary>
    private BackScene backScene = BackScene.Main;

    #endregion


    #region 初期処理

    /// <summary>
    /// オブジェクトが生成・有効化された時
    /// </summary>
    private void OnEnable()
    {
        // 市場アプリからの課金処理が成功した時のイベントをセット
        PurchaseProduct product = SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.LotteryButton3];
        // The payment draw started in OnClick_LotteryButton completes here through the store event
        // rather than inline.
        product.OnPurchaseComplete += this.OnMarketPurchase;
        // 課金処理が失敗時のイベントをセット
        UnityIAPManager iap = SingletonMonoBehaviour<UnityIAPManager>.Instance;
        // A failed purchase only lifts the pause that was set before the purchase started.
        iap.OnPurchaseFailedDelegate += this.OnPurchaseFailed;
    }

    /// <summary>
    /// オブジェクトを破壊する時
    /// </summary>
    private void OnDisable()
    {
        // 市場アプリからの課金処理が成功した時のイベントを破棄
        PurchaseProduct product = SingletonMonoBehaviour<UnityIAPManager>.Instance.PurchaseProductArray[(int)UnityIAPManager.ProductName.LotteryButton3];
        // Removing the handlers mirrors OnEnable so the singleton stops calling into this object
        // once it is disabled or destroyed, and a later enable doesn't add a second copy.
        product.OnPurchaseComplete -= this.OnMarketPurchase;
        // 課金処理が失敗時のイベントを破棄
        UnityIAPManager iap = SingletonMonoBehaviour<UnityIAPManager>.Instance;
        iap.OnPurchaseFailedDelegate -= this.OnPurchaseFailed;
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        // Recorded so scenes opened from here can come back to the scout scene; the exits toward
        // Main overwrite it before leaving.
        SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S10_Scout;

        AdManager.ShowBanner(AdManager.BannerPosition.Bottom);

        // 選手オブジェクトを生成し、初期設定を行います。
        instantiateGameObjects(ScoutType.Member);
        // Must follow instantiateGameObjects because it looks up DataField under each
        // memberGameObjectList entry, and setData then writes into both lists.
        instantiateDataGameObjects(ScoutType.Member);
        setData(ScoutType.Member);
        // setData takes the type as a parameter, so currentScoutType can be set afterwards without
        // affecting it.
        currentScoutType = ScoutType.Member;
        displayChange(ScoutType.Member);
        displayChangeButtonInteractable(currentScoutType);

        // 監督オブジェクトを生成し、初期設定を行います。
        instantiateGameObjects(ScoutType.Coach);
        setData(ScoutType.Coach);

        // マネージャーオブジェクトを生成し、初期設定を行います。
        instantiateGameObjects(ScoutType.Manager);
        setData(ScoutType.Manager);

        // Runs after all three setData calls because it reads the member, coach and manager object
        // lists together.
        checkCanScout();
    }

    /// <summary>
    /// 各スカウト種別の個数分のオブジェクトを生成し、リストに格納します。
    /// </summary>
    /// <param name="scoutType">生成するスカウト種別</param>
    private void instantiateGameObjects(ScoutType scoutType)
    {
        // Each case creates one entry per element of its GameData list; StarMember has no list
        // entries, so nothing is built for it.
        switch (scoutType)
        {
            case ScoutType.Member:

                // A new list replaces the old one; reDisplayData destroys the previous member
                // objects before calling this again.
                memberGameObjectList = new List<GameObject>();

                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count; i++)
                {
                    GameObject memberObject = Instantiate(MemberObjectPrefab);
                    // SetParent keeps the world transform by default, which can change scale under
                    // a scaled canvas, so the local scale is reset to one afterwards.
                    memberObject.transform.SetParent(ParentList[(int)scoutType]);
                    memberObject.transform.localScale = new Vector3(1, 1, 1);

                    memberObject.name = String.Format("{0}", (i + 1));
                    // A fresh copy per iteration is captured; capturing the loop variable i would
                    // give every listener the value after the loop ends. Buttons pass 1-based
                    // positions, so the third entry calls OnClick_Member(3).
                    int index = i + 1;
                    memberObject.GetComponent<Button>().onClick.AddListener(() => OnClick_Member(index));
                    memberGameObjectList.Add(memberObject);
                }
                break;

            case ScoutType.StarMember:
                break;

            case ScoutType.Coach:

                // Built from CycleCoachList, whose length sets the number of coach entries; the
                // manager case does the same with CycleManagerList.
                coachGameObjectList = new List<GameObject>();

                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.CycleCoachList.Count; i++)
                {
                    GameObject coachObject = Instantiate(StaffObjectPrefab);
                    coachObject.transform.SetParent(ParentList[(int)scoutType]);
                    coachObject.transform.localScale = new Vector3(1, 1, 1);

                    coachObject.name = String.Format("{0}", (i + 1));
                    int index = i + 1;
                    coachObject.GetComponent<Button>().onClick.AddListener(() => OnClick_Coach(index));
                    coachGameObjectList.Add(coachObject);
                }
                break;

            case ScoutType.Manager:
                managerGameObjectList = new List<GameObject>();

                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.CycleManagerList.Count; i++)
                {
                    GameObject managerObject = Instantiate(StaffObjectPrefab);
                    managerObject.transform.SetParent(ParentList[(int)scoutType]);
                    managerObject.transform.localScale = new Vector3(1, 1, 1);

                    managerObject.name = String.Format("{0}", (i + 1));
                    int index = i + 1;
                    managerObject.GetComponent<Button>().onClick.AddListener(() => OnClick_Manager(index));
                    managerGameObjectList.Add(managerObject);
                }
                break;
        }
    }

    /// <summary>
    /// スカウト種別が選手の場合のデータを各オブジェクトごとに生成する。
    /// </summary>
    /// <param name="scoutType">スカウト種別</param>
    private void instantiateDataGameObjects(ScoutType scoutType)
    {
        // Only members carry data columns; other types return without touching dataGameObjectList.
        if (scoutType != ScoutType.Member)
        {
            return;
        }

        dataGameObjectList = new List<List<GameObject>>();

        for (int member = 0; member < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count; member++)
        {
            List<GameObject> li = new List<GameObject>();

            // Nine slots per member, matching the nine AbilityImageList headers; setStatus blanks
            // those past the current type's count.
            for (int data = 0; data < 9; data++)
            {
                GameObject dataObject = Instantiate(DataPrefab);
                dataObject.transform.SetParent(memberGameObjectList[member].transform.Find("DataField"));
                dataObject.transform.localScale = new Vector3(1, 1, 1);

                dataObject.name = String.Format("{0}", (data + 1));
                li.Add(dataObject);
            }
            dataGameObjectList.Add(li);
        }

        return;
    }

    /// <summary>
    /// データのセットを行う
    /// </summary>
    /// <param name="scoutType"></param>
    private void setData(ScoutType scoutType)
    {
        switch (scoutType)
        {
            case ScoutType.Member:

                // 選手データセット
                for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count; i++)
                {
                    GameObject memberObject = memberGameObjectList[i];

                    // The MemberData's SerialId selects a parameter row; that row's MemberId then
                    // selects the shared member record for picture and name.
                    MemberData memberData = SingletonMonoBehaviour<GameData>.Instance.ScoutList[i];
                    MemberParametersEntity entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(memberData.SerialId);

                    memberObject.transform.Find("Images/Member").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(entity.MemberId).PicturePath);
                    memberObject.transform.Find("Images/Rare").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Rare/icon_rare_" + entity.GetRareName());
                    memberObject.transform.Find("Detail/Name").GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.getMember(entity.MemberId).Name;
                    memberObject.transform.Find("Detail/Price/Text").GetComponent<Text>().text = entity.Price.ToString() + "ポイント消費";

                    // The first NewScoutMemberCount entries keep their new badge. With a count of
                    // 2, entries 0 and 1 keep it and entries 2 onward hide it.
                    if (SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount <= i)
                    {
                        memberObject.transform.Find("NewMember").gameObject.SetActive(false);
                    }
                }
                // Fills the nine data columns for every entry and then sets the header images to
                // the same display type.
                displayStatus(scoutType, SingletonMonoBehaviour<GameData>.Instance.ScoutList);
                break;

            case ScoutType.StarMember:
                break;

            case ScoutType.Coach:
                // index walks CycleCoachList and coachGameObjectList together and also indexes
                // DbData.CoachList and GameData.CoachScoutList, so all four must share the same
                // order.
                int index = 0;
                foreach (bool isRecruited in SingletonMonoBehaviour<GameData>.Instance.CycleCoachList)
                {
                    GameObject coachObject = coachGameObjectList[index];
                    if (coachObject != null)
                    {
                        CoachEntity entity = SingletonMonoBehaviour<DbData>.Instance.CoachList[index];
                        // Three states: a recruited coach shows name and a grey 勧誘済 tag; a
                        // scoutable one shows name and a red price, masked when points are short;
                        // anything else shows only the lock image.
                        if (isRecruited)
                        {
                            coachObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + entity.PictureId);
                            coachObject.transform.Find("Name").gameObject.GetComponent<Text>().text = entity.Name;
                            coachObject.transform.Find("Price/Text").gameObject.GetComponent<Text>().text = "勧誘済";
                            coachObject.transform.Find("Price").GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
                        }
                        else if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[index])
                        {
                            coachObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + entity.PictureId);
                            coachObject.transform.Find("Name").gameObject.GetComponent<Text>().text = entity.Name;
                            int price = entity.Price;
                            coachObject.transform.Find("Price/Text").gameObject.GetComponent<Text>().text = price + "ポイント";
                            coachObject.transform.Find("Price").GetComponent<Image>().color = new Color(1f, 0f, 0f);

                            // With Point 300 and price 500 the difference is -200, so the
                            // half-transparent mask is applied; equal values give 0 and no mask.
                            if ((SingletonMonoBehaviour<GameData>.Instance.Point - price) < 0)
                            {
                                coachObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                            }
                        }
                        else
                        {
                            coachObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                            coachObject.transform.Find("Price").GetComponent<Image>().color = new Color(1f, 0f, 0f);
                        }
                    }
                    index++;
                }
                break;

            case ScoutType.Manager:

                int mIndex = 0;
                // Same index pairing and three states as coaches, using CycleManagerList,
                // ManagerScoutList, DbData.ManagerList and the Manager sprite folder.
                foreach (bool isRecruited in SingletonMonoBehaviour<GameData>.Instance.CycleManagerList)
                {
                    GameObject managerObject = managerGameObjectList[mIndex];
                    if (managerObject != null)
                    {
                        ManagerEntity entity = SingletonMonoBehaviour<DbData>.Instance.ManagerList[mIndex];
                        if (isRecruited)
                        {
                            managerObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + entity.PictureId);
                            managerObject.transform.Find("Name").gameObject.GetComponent<Text>().text = entity.Name;
                            managerObject.transform.Find("Price/Text").gameObject.GetComponent<Text>().text = "勧誘済";
                            managerObject.transform.Find("Price").GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);
                        }
                        else if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[mIndex])
                        {
                            managerObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + entity.PictureId);
                            managerObject.transform.Find("Name").gameObject.GetComponent<Text>().text = entity.Name;
                            int price = entity.Price;
                            managerObject.transform.Find("Price/Text").gameObject.GetComponent<Text>().text = price + "ポイント";
                            managerObject.transform.Find("Price").GetComponent<Image>().color = new Color(1f, 0f, 0f);

                            if ((SingletonMonoBehaviour<GameData>.Instance.Point - price) < 0)
                            {
                                managerObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                            }
                        }
                        else
                        {
                            managerObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                            managerObject.transform.Find("Price").GetComponent<Image>().color = new Color(1f, 0f, 0f);
                        }
                    }
                    mIndex++;
                }
                break;
        }
    }

    /// <summary>
    /// 所持ポイントが足りない場合はスカウトボタンを非アクティブにする。
    /// </summary>
    private void checkCanScout()
    {
        // A member button is enabled exactly when Point covers its price; the flag is set both
        // ways, so buttons also re-enable after points change.
        for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.ScoutList.Count; i++)
        {
            if ((SingletonMonoBehaviour<GameData>.Instance.Point - SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(SingletonMonoBehaviour<GameData>.Instance.ScoutList[i].SerialId).Price) < 0)
            {
                memberGameObjectList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                memberGameObjectList[i].GetComponent<Button>().interactable = true;
            }
        }

        int cIndex = 0;
        foreach (bool isRecruited in SingletonMonoBehaviour<GameData>.Instance.CycleCoachList)
        {
            GameObject coachObject = coachGameObjectList[cIndex];
            if (coachObject != null)
            {
                CoachEntity entity = SingletonMonoBehaviour<DbData>.Instance.CoachList[cIndex];
                if (isRecruited)
                {
                    coachObject.GetComponent<Button>().interactable = false;
                }
                else if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[cIndex])
                {
                    // The mask alpha is set both ways, 0.5 when short and 0 otherwise, so a mask
                    // laid down by setData clears once points are enough.
                    if ((SingletonMonoBehaviour<GameData>.Instance.Point - entity.Price) < 0)
                    {
                        coachObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        coachObject.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        coachObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0f);
                        coachObject.GetComponent<Button>().interactable = true;
                    }
                }
                else
                {
                    // Locked coaches get the lock image and a disabled button.
                    coachObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                    coachObject.GetComponent<Button>().interactable = false;
                }
            }
            cIndex++;
        }

        // Managers follow the same rules as coaches: recruited and locked entries are disabled,
        // scoutable ones depend on Point against price.
        int mIndex = 0;
        foreach (bool isRecruited in SingletonMonoBehaviour<GameData>.Instance.CycleManagerList)
        {
            GameObject managerObject = managerGameObjectList[mIndex];
            if (managerObject != null)
            {
                ManagerEntity entity = SingletonMonoBehaviour<DbData>.Instance.ManagerList[mIndex];
                if (isRecruited)
                {
                    managerObject.GetComponent<Button>().interactable = false;
                }
                else if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[mIndex])
                {
                    if ((SingletonMonoBehaviour<GameData>.Instance.Point - entity.Price) < 0)
                    {
                        managerObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                        managerObject.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        managerObject.transform.Find("Mask").gameObject.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0f);
                        managerObject.GetComponent<Button>().interactable = true;
                    }
                }
                else
                {
                    managerObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");
                    managerObject.GetComponent<Button>().interactable = false;
                }
            }
            mIndex++;
        }
    }

    /// <summary>
    /// データの再表示
    /// </summary>
    /// <param name="scoutType"></param>
    private void reDisplayData(ScoutType scoutType)
    {
        // Member entries shrink after each scout, so their objects are destroyed and rebuilt from
        // the current ScoutList; coach and manager counts stay fixed, so those only refresh their
        // contents.
        if (scoutType == ScoutType.Member)
        {
            if (ParentList[(int)scoutType] != null)
            {
                foreach (RectTransform childTransfrom in ParentList[(int)scoutType])
                {
                    Destroy(childTransfrom.gameObject);
                }
            }
            instantiateGameObjects(ScoutType.Member);
            instantiateDataGameObjects(ScoutType.Member);
        }
        // Runs for every type; for members it fills the freshly built objects.
        setData(scoutType);
    }

    /// <summary>
    /// 表示種別に合わせて能力画像を切り替える
    /// </summary>
    /// <param name="displayType"></param>
    private void changeAbilityImage(MemberFieldController.DisplayType displayType)
    {
        // Enables as many header images as the type shows (Fielder 6, Pitcher 9, BattingOrder 3,
        // Defense 7) and hides the rest. Sprites are named by 1-based column, so column i = 2
        // loads fielder_ability_3.
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                for (int i = 0; i < 9; i++)
                {
                    if (i < 6)
                    {
                        AbilityImageList[i].enabled = true;
                        // Column 1 gets a width only in the Value pattern here; in the Sg pattern
                        // fielder, batting order and defense keep whatever width was set before.
                        if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                        {
                            AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
                        }
                        AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/fielder_ability_" + (i + 1));
                    }
                    else
                    {
                        AbilityImageList[i].enabled = false;
                    }
                }
                break;
            case MemberFieldController.DisplayType.Pitcher:
                for (int i = 0; i < 9; i++)
                {
                    AbilityImageList[i].enabled = true;
                    if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                    {
                        // For pitchers column 1 is 50 wide in Value and 40 in Sg, matching the
                        // widths setStatus gives that data column.
                        AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 50;
                    }
                    else if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Sg)
                    {
                        AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
                    }
                    AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/pitcher_ability_" + (i + 1));
                }
                break;

            case MemberFieldController.DisplayType.BattingOrder:
                for (int i = 0; i < 9; i++)
                {
                    if (i < 3)
                    {
                        AbilityImageList[i].enabled = true;
                        if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                        {
                            AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
                        }
                        AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/batting_order_ability_" + (i + 1));
                    }
                    else
                    {
                        AbilityImageList[i].enabled = false;
                    }
                }
                break;

            case MemberFieldController.DisplayType.Defense:
                for (int i = 0; i < 9; i++)
                {
                    if (i < 7)
                    {
                        AbilityImageList[i].enabled = true;
                        if (i == 1 && SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern == MemberFieldController.DisplayPattern.Value)
                        {
                            AbilityImageList[i].GetComponent<LayoutElement>().preferredWidth = 40;
                        }
                        AbilityImageList[i].sprite = Resources.Load<Sprite>("Sprites/Common/Ability/defense_ability_" + (i + 1));
                    }
                    else
                    {
                        AbilityImageList[i].enabled = false;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// ステータスの表示を行う
    /// </summary>
    /// <param name="scoutType">スカウトの種別</param>
    /// <param name="memberList">表示する選手のリスト</param>
    private void displayStatus(ScoutType scoutType, List<MemberData> memberList)
    {
        // Only members show status columns.
        if (scoutType != ScoutType.Member)
        {
            return;
        }

        int index = 0;
        // index pairs each MemberData with its row in dataGameObjectList, so memberList must be
        // the same list the rows were built from.
        foreach (MemberData member in memberList)
        {
            setStatus(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType, SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern, member, index);
            index++;
        }
        // Header images follow the same display type as the rows just filled.
        changeAbilityImage(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType);

        return;
    }

    /// <summary>
    /// 表示するステータスを設定し、テキストに反映させる
    /// </summary>
    /// <param name="displayType"></param>
    /// <param name="displayPattern"></param>
    /// <param name="member"></param>
    /// <param name="index"></param>
    private void setStatus(MemberFieldController.DisplayType displayType, MemberFieldController.DisplayPattern displayPattern, MemberData member, int index)
    {
        int count;
        // count is how many of the nine slots this type fills; a type not listed falls back to 3.
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                count = ConstValue.FielderDisplayStatusCount;
                break;

            case MemberFieldController.DisplayType.Pitcher:
                count = ConstValue.PitcherDisplayStatusCount;
                break;

            case MemberFieldController.DisplayType.BattingOrder:
                count = 3;
                break;

            case MemberFieldController.DisplayType.Defense:
                count = 7;
                break;

            default:
                count = 3;
                break;
        }

        // In the Value pattern column 1 is 50 wide for pitchers and 40 otherwise; in the Sg
        // pattern it is 40 for every type. Value shows numbers, Sg shows grades.
        for (int j = 0; j < count; j++)
        {
            if (displayPattern == MemberFieldController.DisplayPattern.Value)
            {
                if(j == 1)
                {
                    if (displayType == MemberFieldController.DisplayType.Pitcher)
                    {
                        dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 50;
                    }
                    else
                    {
                        dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 40;
                    }
                }
                dataGameObjectList[index][j].GetComponent<Text>().text = getStatusValue(displayType, j, member);
            }
            else
            {
                if (j == 1)
                {
                    dataGameObjectList[index][j].GetComponent<LayoutElement>().preferredWidth = 40;
                }
                dataGameObjectList[index][j].GetComponent<Text>().text = getStatusString(displayType, j, member);
            }

        }
        // 残りの表示を消去
        for (int j = count; j < 9; j++)
        {
            // Slots from count to 8 are blanked, so BattingOrder fills slots 0 to 2 and clears 3
            // to 8 left over from a wider type.
            dataGameObjectList[index][j].GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// セットしたい値を返す
    /// </summary>
    /// <param name="displayType"></param>
    /// <param name="index"></param>
    /// <param name="member"></param>
    private string getStatusValue(MemberFieldController.DisplayType displayType, int index, MemberData member)
    {
        // Column 0 for fielders and pitchers is the computed total power. Other columns read fixed
        // StatusList slots: fielder column j reads j - 1, pitcher j reads j + 4, defense j reads j
        // + 13, and the default branch j reads j + 20. Values are floored before being colored.
        switch (displayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.TotalPower, Math.Floor(GameDataCalculate.getFielderTotalPower(member)));
                    case 1:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[0]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[1]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[2]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[3]));
                    default:
                        // Any fielder column past 4 reads StatusList[4].
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[4]));
                }
            case MemberFieldController.DisplayType.Pitcher:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.TotalPower, Math.Floor(GameDataCalculate.getPitcherTotalPower(member)));
                    case 1:
                        // Only this pitcher column is colored with the Speed value type; the
                        // others use Usually.
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Speed, Math.Floor(member.StatusList[5]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[6]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[7]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[8]));
                    case 5:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[9]));
                    case 6:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[10]));
                    case 7:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[11]));
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[12]));
                }
            case MemberFieldController.DisplayType.Defense:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[13]));
                    case 1:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[14]));
                    case 2:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[15]));
                    case 3:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[16]));
                    case 4:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[17]));
                    case 5:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[18]));
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[19]));
                }
            // Reached for BattingOrder and for any type not listed above.
            default:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[20]));
                    case 1:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[21]));
                    default:
                        return GameDataDisplay.ValueToColorValue(GameDataDisplay.DisplayValueType.Usually, Math.Floor(member.StatusList[22]));
                }
        }
    }

    /// <summary>
    /// 表示したい値を設定して返す
    /// </summary>
    /// <param name="statusType"></param>
    /// <param name="index"></param>
    /// <param name="member"></param>
    private string getStatusString(MemberFieldController.DisplayType statusType, int index, MemberData member)
    {
        // Uses the same slot mapping as getStatusValue but returns grade text: totals go through
        // TotalValueToSg and single values through ValueToSg.
        switch (statusType)
        {
            case MemberFieldController.DisplayType.Fielder:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.TotalValueToSg(GameDataCalculate.getFielderTotalPower(member));
                    case 1:
                        return GameDataDisplay.ValueToSg(member.StatusList[0]);
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[1]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[2]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[3]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[4]);
                }
            case MemberFieldController.DisplayType.Pitcher:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.TotalValueToSg(GameDataCalculate.getPitcherTotalPower(member));
                    case 1:
                        // The speed value is first converted by SpeedToSgValue before it is
                        // graded.
                        return GameDataDisplay.ValueToSg(GameDataDisplay.SpeedToSgValue(member.StatusList[5]));
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[6]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[7]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[8]);
                    case 5:
                        return GameDataDisplay.ValueToSg(member.StatusList[9]);
                    case 6:
                        return GameDataDisplay.ValueToSg(member.StatusList[10]);
                    case 7:
                        return GameDataDisplay.ValueToSg(member.StatusList[11]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[12]);
                }
            case MemberFieldController.DisplayType.Defense:
                switch (index)
                {
                    case 0:
                        return GameDataDisplay.ValueToSg(member.StatusList[13]);
                    case 1:
                        return GameDataDisplay.ValueToSg(member.StatusList[14]);
                    case 2:
                        return GameDataDisplay.ValueToSg(member.StatusList[15]);
                    case 3:
                        return GameDataDisplay.ValueToSg(member.StatusList[16]);
                    case 4:
                        return GameDataDisplay.ValueToSg(member.StatusList[17]);
                    case 5:
                        return GameDataDisplay.ValueToSg(member.StatusList[18]);
                    default:
                        return GameDataDisplay.ValueToSg(member.StatusList[19]);
                }
            default:
                switch (index)
                {
                    case 0:        // 開花率
                        return GameDataDisplay.ValueToSg(member.StatusList[20]);

                    case 1:        // 打順
                        return GameDataDisplay.ValueToSg(member.StatusList[21]);

                    default:        // ピンチヒット適正
                        return GameDataDisplay.ValueToSg(member.StatusList[22]);
                }

        }
    }

    #endregion

    #region 表示変更
    /// <summary>
    /// スカウトの種類ごとにオブジェクトを表示/非表示にする
    /// </summary>
    /// <param name="scoutType">表示の種類</param>
    private void displayChange(ScoutType scoutType)
    {
        // With fewer than four parent entries nothing is switched.
        if (ParentList.Count < 4)
        {
            return;
        }

        int index = 0;
        // Activates only the field at the ScoutType ordinal; Coach (ordinal 2) shows FieldList[2]
        // and hides the others.
        foreach (GameObject field in FieldList)
        {
            if (index == (int)scoutType)
            {
                field.SetActive(true);
            }
            else
            {
                field.SetActive(false);
            }
            index++;
        }

        // The second set of display buttons works on member rows only, so it is hidden on every
        // other tab.
        switch (scoutType)
        {
            case ScoutType.Member:
                foreach (GameObject button in DisplayChangeButtonList2)
                {
                    button.SetActive(true);
                }
                break;

            default:
                foreach (GameObject button in DisplayChangeButtonList2)
                {
                    button.SetActive(false);
                }
                break;
        }

    }

    /// <summary>
    /// スカウト確認ポップアップの設定と表示
    /// </summary>
    /// <param name="scoutType">スカウト種類</param>
    /// <param name="scoutIndex">スカウトインデックス</param>
    private void setAndDisplayScoutConfirmPanel(ScoutType scoutType, int scoutIndex)
    {
        // scoutIndex is the 1-based value passed by the entry buttons, hence the -1 on every list
        // lookup below.
        ConfirmPanel.SetActive(true);
        Text confirmText = ConfirmPanel.transform.Find("Confirm/Text").GetComponent<Text>();

        switch (scoutType)
        {
            case ScoutType.Member:
                MemberData md = SingletonMonoBehaviour<GameData>.Instance.ScoutList[scoutIndex - 1];
                MemberParametersEntity entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(md.SerialId);
                // The member record's DominantArm is 1-based, so it is shifted by one to index
                // DominantArmList.
                confirmText.text = entity.Price.ToString() + "ポイントを消費して\n" + SingletonMonoBehaviour<DbData>.Instance.getMember(entity.MemberId).Name + "(" + entity.GetRareName2() + "/" + md.Grade + "年生" + "/" + SingletonMonoBehaviour<DbData>.Instance.DominantArmList[SingletonMonoBehaviour<DbData>.Instance.getMember(entity.MemberId).DominantArm - 1].DominantArm + ")" + "を獲得しますか？";
                break;

            // Star players are drawn through the lottery buttons, so no confirm text is set here.
            case ScoutType.StarMember:
                break;

            case ScoutType.Coach:
                CoachEntity ce = SingletonMonoBehaviour<DbData>.Instance.CoachList[scoutIndex - 1];
                confirmText.text = ce.Price.ToString() + "ポイントを消費して" + ce.Name + "を獲得しますか？";
                break;

            case ScoutType.Manager:
                ManagerEntity me = SingletonMonoBehaviour<DbData>.Instance.ManagerList[scoutIndex - 1];
                confirmText.text = me.Price.ToString() + "ポイントを消費して" + me.Name + "を獲得しますか？";
                break;
        }
    }

    #endregion

    #region スカウト実行

    /// <summary>
    /// スカウトを行います。
    /// </summary>
    /// <param name="scoutType">スカウト種別</param>
    private void scout(ScoutType scoutType)
    {
        // 最初に表示するパネルを切り替える
        foreach (GameObject deactiveObject in DeactiveObject1)
        {
            deactiveObject.SetActive(false);
        }

        // Member, coach and manager results appear at once through ActiveObject2 and set backScene
        // to Scout. Star draws show ActiveObject1 and leave the switch to the result to
        // OnClick_LotteryPanelConfirmButton after the animation.
        switch (scoutType)
        {
            case ScoutType.Member:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
                foreach (GameObject activeObject in ActiveObject2)
                {
                    activeObject.SetActive(true);
                }
                MainButton.SetActive(true);
                backScene = BackScene.Scout;

                // memberScout reads ScoutList[currentScoutIndex - 1], so it must run before that
                // entry is removed further down.
                MemberData scoutMember = memberScout();
                MemberParametersEntity me = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(scoutMember.SerialId);
                ResultCharaBackImage.sprite = null;
                ResultCharaBackImage.color = new Color(1f, 1f, 1f, 0f);
                ResultCharaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(me.MemberId).PicturePath);
                ResultCharaRareImage.sprite = Resources.Load<Sprite>(me.GetRareImagePath());
                ResultCharaRareImage.color = new Color(1f, 1f, 1f, 1f);
                ResulText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(me.MemberId).Name + " ( " + me.GetRareName2() + " ) " + "の勧誘に成功しました。";
                if (!ResultStarMemberCountField.activeInHierarchy)
                {
                    ResultStarMemberCountField.SetActive(true);
                }
                if (ResultCoachSelectButton.activeInHierarchy)
                {
                    ResultCoachSelectButton.SetActive(false);
                }
                if (ResultManagerSelectButton.activeInHierarchy)
                {
                    ResultManagerSelectButton.SetActive(false);
                }
                // The star count is only shown for member scouts, not changed; 17 is the same
                // literal canScoutStarMember uses as its limit.
                ResultStarMemberCountText.text = "集めたスター選手" + "　" + SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount.ToString() + "  /  " + 17.ToString();

                // コレクションに情報を更新
                if (!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[me.MemberId - 1])
                {
                    // MemberCollectionList is indexed by MemberId - 1, and the flag only ever
                    // turns on.
                    SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[me.MemberId - 1] = true;
                }

                // スカウトリストから削除
                SingletonMonoBehaviour<GameData>.Instance.ScoutList.Remove(SingletonMonoBehaviour<GameData>.Instance.ScoutList[currentScoutIndex - 1]);
                // The elapsed-turn list is kept parallel to ScoutList by removing the same 1-based
                // position from it.
                SingletonMonoBehaviour<GameData>.Instance.ScoutMemberElapsedTurnList.RemoveAt(currentScoutIndex - 1);
                break;

            case ScoutType.StarMember:
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_lottery");
                foreach (GameObject activeObject in ActiveObject1)
                {
                    activeObject.SetActive(true);
                }
                // starMemberScout places the member and spends a ticket; the count is raised after
                // it, so the text shows the new total, 4 before giving 5 / 17.
                MemberData starMember = starMemberScout();
                SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount += 1;

                MemberParametersEntity mp = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(starMember.SerialId);
                // Starts the random animation and its coroutines; the result widgets below are
                // filled now and revealed later by OnClick_LotteryPanelConfirmButton.
                animationLotteryImage(mp.TypeId);

                ResultCharaBackImage.sprite = null;
                ResultCharaBackImage.color = new Color(1f, 1f, 1f, 0f);
                ResultCharaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMember(mp.MemberId).PicturePath);
                ResultCharaRareImage.sprite = Resources.Load<Sprite>(mp.GetRareImagePath());
                ResultCharaRareImage.color = new Color(1f, 1f, 1f, 1f);
                ResulText.text = SingletonMonoBehaviour<DbData>.Instance.getMember(mp.MemberId).Name + " ( " + mp.GetRareName2() + " ) " + "の勧誘に成功しました。";

                ResultStarMemberCountText.text = "集めたスター選手" + "　" + SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount.ToString() + "  /  " + 17.ToString();

                // コレクションに情報を更新
                if (!SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[mp.MemberId - 1])
                {
                    SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList[mp.MemberId - 1] = true;
                }

                StarMemberCountText.text = "集めたスター選手" + "　" + SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount.ToString() + "  /  " + 17.ToString();
                SingletonMonoBehaviour<GameData>.Instance.LastScoreAchievementList[5]++;
            }
                break;

            case ScoutType.Coach:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
                foreach (GameObject activeObject in ActiveObject2)
                {
                    activeObject.SetActive(true);
                }
                MainButton.SetActive(true);
                backScene = BackScene.Scout;

                // currentScoutIndex is 1-based, so the coach is CoachList[currentScoutIndex - 1],
                // the same slot later marked in CycleCoachList and CoachCollectionList.
                CoachEntity coach = SingletonMonoBehaviour<DbData>.Instance.CoachList[currentScoutIndex - 1];
                ResultCharaBackImage.sprite = MainThinFrameBlack;
                ResultCharaBackImage.color = new Color(1f, 1f, 1f, 1f);
                ResultCharaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Coach/" + coach.PictureId);
                ResultCharaRareImage.sprite = null;
                ResultCharaRareImage.color = new Color(1f, 1f, 1f, 0f);
                ResulText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[currentScoutIndex - 1].Name + "の勧誘に成功しました。";
                if (ResultStarMemberCountField.activeInHierarchy)
                {
                    ResultStarMemberCountField.SetActive(false);
                }
                if (!ResultCoachSelectButton.activeInHierarchy)
                {
                    ResultCoachSelectButton.SetActive(true);
                }
                if (ResultManagerSelectButton.activeInHierarchy)
                {
                    ResultManagerSelectButton.SetActive(false);
                }

                // ポイントをコストの分だけ減らす
                SingletonMonoBehaviour<GameData>.Instance.Point -= coach.Price;

                // スカウトリストを更新
                SingletonMonoBehaviour<GameData>.Instance.CycleCoachList[currentScoutIndex - 1] = true;

                // コレクションに情報を更新
                if (!SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[currentScoutIndex - 1])
                {
                    SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList[currentScoutIndex - 1] = true;
                }
                break;

            case ScoutType.Manager:
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
                foreach (GameObject activeObject in ActiveObject2)
                {
                    activeObject.SetActive(true);
                }
                MainButton.SetActive(true);
                backScene = BackScene.Scout;

                // Same slot rule as coaches: ManagerList, CycleManagerList and
                // ManagerCollectionList all use currentScoutIndex - 1.
                ManagerEntity manager = SingletonMonoBehaviour<DbData>.Instance.ManagerList[currentScoutIndex - 1];
                ResultCharaBackImage.sprite = MainThinFrameBlack;
                ResultCharaBackImage.color = new Color(1f, 1f, 1f, 1f);
                ResultCharaImage.sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + manager.PictureId);
                ResultCharaRareImage.sprite = null;
                ResultCharaRareImage.color = new Color(1f, 1f, 1f, 0f);
                ResulText.text = manager.Name + "の勧誘に成功しました。";
                if (ResultStarMemberCountField.activeInHierarchy)
                {
                    ResultStarMemberCountField.SetActive(false);
                }
                if (ResultCoachSelectButton.activeInHierarchy)
                {
                    ResultCoachSelectButton.SetActive(false);
                }
                if (!ResultManagerSelectButton.activeInHierarchy)
                {
                    ResultManagerSelectButton.SetActive(true);
                }

                // ポイントをコストの分だけ減らす
                SingletonMonoBehaviour<GameData>.Instance.Point -= manager.Price;

                // スカウトリストを更新
                SingletonMonoBehaviour<GameData>.Instance.CycleManagerList[currentScoutIndex - 1] = true;

                // コレクションに情報を更新
                if (!SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[currentScoutIndex - 1])
                {
                    SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList[currentScoutIndex - 1] = true;
                }
                break;
        }
        // Saved once after any type's changes; for a paid star draw OnMarketPurchase saves a
        // second time.
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // Refreshes the point header after the deductions made in memberScout or the staff cases.
        this.HeaderController.DisplayPoint();
    }

    /// <summary>
    /// 選手のスカウトを行います。
    /// </summary>
    private MemberData memberScout()
    {
        // スカウトリストから選手を追加する
        MemberData member = SingletonMonoBehaviour<GameData>.Instance.ScoutList[currentScoutIndex - 1];
        // The first NewScoutMemberCount entries are the new ones, so taking one of them lowers the
        // count: with count 3, index 2 leaves 2 while index 5 leaves 3.
        if (currentScoutIndex <= SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount)
        {
            SingletonMonoBehaviour<GameData>.Instance.NewScoutMemberCount -= 1;
        }

        // Placement order: the first sub list while it is below ConstValue.SubMemberCount
        // (Position 10), then the second sub list, otherwise DeleteMemberList, which the back and
        // main buttons check before leaving.
        if (SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count < ConstValue.SubMemberCount)
        {
            member.Position = 10;
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(member);
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count < ConstValue.Sub2MemberCount)
        {
            member.Position = (int)MemberPosition.Waiting;
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(member);
        }
        else
        {
            member.Position = (int)MemberPosition.Waiting;
            SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(member);
        }

        // ポイントをコストの分だけ減らす
        SingletonMonoBehaviour<GameData>.Instance.Point -= SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId).Price;
        // The price comes from the member's parameter row; affordability was decided earlier by
        // checkCanScout enabling the button, and this step only subtracts.
        return member;
    }

    /// <summary>
    /// スター選手のスカウトを行います。
    /// </summary>
    private MemberData starMemberScout()
    {
        // ちゅうせんでレアリティを決定
        DecideRare dr = new DecideRare();
        DecideRare.Rare rare;

        // Ticket draws use the ticket odds, Ticket2 gives SSR every time, and Payment, the default
        // branch, uses the payment odds from DecideRare.
        switch (selectStarMeberLotteryType)
        {
            case StarMemberLotteryType.Ticket:
                rare = dr.GetRare(DecideRare.ScoutType.Ticket);
                break;

            case StarMemberLotteryType.Ticket2:
                rare = DecideRare.Rare.SSR;
                break;

            default:   // case StarMemberLotteryType.Payment:
                rare = dr.GetRare(DecideRare.ScoutType.Payment);
                break;

        }

        List<int> rareStarMemberList = new List<int>();
 
        foreach (int memberId in SingletonMonoBehaviour<GameData>.Instance.CycleMemberList)
        {
            // Parameter rows are laid out five per member, one per rarity, at row ((memberId - 1)
            // * 5) + (int)rare; memberId 3 with (int)rare 2 reads row 12. Only rows with
            // StarMember == 1 become candidates.
            if (SingletonMonoBehaviour<DbData>.Instance.MemberParametersList[((memberId - 1) * 5) + (int)rare].StarMember == 1)
            {
                rareStarMemberList.Add(SingletonMonoBehaviour<DbData>.Instance.MemberParametersList[((memberId - 1) * 5) + (int)rare].SerialId);
            }

        }

        // 決定したレアリティの中に星がある選手がいなかったらレアリティの選手を再喫抽出する
        if (rareStarMemberList.Count == 0)
        {
            // When no remaining cycle member has a star row at the chosen rarity, every remaining
            // cycle member's row at that rarity becomes a candidate.
            foreach (int memberId in SingletonMonoBehaviour<GameData>.Instance.CycleMemberList)
            {
                rareStarMemberList.Add(SingletonMonoBehaviour<DbData>.Instance.MemberParametersList[((memberId - 1) * 5) + (int)rare].SerialId);
            }
        }

        // Random.Range with int arguments excludes the upper bound, so the pick is one of 0 to
        // Count - 1.
        int serialId = rareStarMemberList[UnityEngine.Random.Range(0, rareStarMemberList.Count)];
        MemberParametersEntity entity = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(serialId);

        // すでに選手データが存在するかを判定する
        MyTeamEntity myTeamMember = SingletonMonoBehaviour<DbData>.Instance.GetMyTeamMember(entity.SerialId);

        bool isRegistered = false;
        // An existing MyTeam record with the same SerialId is reused so its stored data carries
        // over; otherwise a new MemberData is built from the parameter row.
        if (myTeamMember != null)
        {
            Debug.Log("Use Registered Data. SerialId : " + entity.SerialId + " , Name : " + SingletonMonoBehaviour<DbData>.Instance.getMember(entity.MemberId).Name);
            isRegistered = true;
        }

        // スカウト用選手データを作成する
        MemberData member;
        if (isRegistered)
        {
            member = new MemberData(myTeamMember);
        }
        else
        {
            member = new MemberData(entity, 0);
        }
        // Grade is set to 1 in both cases.
        member.Grade = 1;


        // Star players fill the pitcher list first (Position 0), then the two sub lists, and only
        // then DeleteMemberList.
        if (SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count < ConstValue.PitcherMemberCount)
        {
            SingletonMonoBehaviour<GameData>.Instance.PitcherList.Add(member);
            member.Position = 0;
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count < ConstValue.SubMemberCount)
        {
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Add(member);
            member.Position = 10;
        }
        else if (SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count < ConstValue.Sub2MemberCount)
        {
            SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Add(member);
            member.Position = (int)MemberPosition.Waiting;
        }
        else
        {
            SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Add(member);
            member.Position = (int)MemberPosition.Waiting;
        }

        // ほかのリストを更新
        SingletonMonoBehaviour<GameData>.Instance.UsedMemberIdList.Add(entity.MemberId);
        // Removing the MemberId from CycleMemberList keeps later draws from offering the same
        // member again.
        SingletonMonoBehaviour<GameData>.Instance.CycleMemberList.Remove(entity.MemberId);

        // ちゅうせん券所持枚数を更新、表記を更新
        switch (selectStarMeberLotteryType)
        {
            // Only ticket draws use up an item and refresh their counter text; Payment changes no
            // ticket count here.
            case StarMemberLotteryType.Ticket:
                SingletonMonoBehaviour<GameData>.Instance.Ticket -= 1;
                TicketHavingCountText.text = "ちゅうせん券1枚消費（現在" + SingletonMonoBehaviour<GameData>.Instance.Ticket.ToString() + "枚所持）";
                break;

            case StarMemberLotteryType.Ticket2:
                SingletonMonoBehaviour<GameData>.Instance.Ticket2 -= 1;
                Ticket2HavingCountText.text = "裏ちゅうせん券1枚消費（現在" + SingletonMonoBehaviour<GameData>.Instance.Ticket2.ToString() + "枚所持）";
                break;
        }
        return member;
    }

    /// <summary>
    /// スター選手のスカウトが可能かを判定する
    /// </summary>
    /// <returns></returns>
    private bool canScoutStarMember()
    {
        // Draws stop once StarMemberScoutCount reaches 17; at 16 one more is allowed.
        if (17 <= SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount)
        {
            return false;
        }
        return true;
    }
    #endregion


    #region 市場アプリからの課金処理
    /// <summary>
    /// 市場アプリから課金処理が成功した時に実行される
    /// </summary>
    private void OnMarketPurchase()
    {
        // scout reads selectStarMeberLotteryType, so the type is set to Payment first; afterwards
        // the pause set in OnClick_LotteryButton is lifted.
        selectStarMeberLotteryType = StarMemberLotteryType.Payment;
        scout(currentScoutType);
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
        SingletonMonoBehaviour<GameData>.Instance.Save();
    }

    /// <summary>
    /// 市場アプリから課金処理が失敗した時に実行される
    /// </summary>
    public void OnPurchaseFailed()
    {
        // No ticket, point or list has changed at this stage, so lifting the pause is all that is
        // needed.
        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(false);
    }
    #endregion
    #region ちゅうせんアニメーション処理
    private void animationLotteryImage(int typeId)
    {
        Image LotteryImage = LotteryImageObject.GetComponent<Image>();
        Animator LotteryImageAnimator = LotteryImage.GetComponent<Animator>();
        // Random.Range(1, 7) yields 1 to 6: 1 and 2 play R (2 chances in 6), 3 to 5 play R2 to R4,
        // and 6 disables the Animator and shakes the image with iTween for 1.5 seconds instead.
        switch (UnityEngine.Random.Range(1, 7))
        {
            case 1:
                // The Animator is re-enabled first because the shake branch may have disabled it
                // in an earlier draw.
                if (!LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = true;
                }
                LotteryImageAnimator.Play("R");
                break;

            case 2:
                if (!LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = true;
                }
                LotteryImageAnimator.Play("R");
                break;

            case 3:
                if (!LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = true;
                }
                LotteryImageAnimator.Play("R2");
                break;

            case 4:
                if (!LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = true;
                }
                LotteryImageAnimator.Play("R3");
                break;

            case 5:
                if (!LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = true;
                }
                LotteryImageAnimator.Play("R4");
                break;

            default:
                if (LotteryImageAnimator.isActiveAndEnabled)
                {
                    LotteryImageAnimator.enabled = false;
                }
                // With the Animator off, the image is set fully opaque directly before the shake.
                LotteryImage.color = new Color(1f, 1f, 1f, 1f);
                iTween.ShakePosition(LotteryImageObject, iTween.Hash("amount", new Vector3(10f, 10f, 0f), "time", 1.5f));
                break;
        }
        // typeId decides which sprite is revealed once the animation has run.
        StartCoroutine(animationImage(typeId));
    }

    IEnumerator animationImage(int typeId)
    {
        // Waits two seconds so the chosen animation plays before the sprite changes.
        yield return new WaitForSeconds(2);
        Image LotteryImage = LotteryImageObject.GetComponent<Image>();
        // Type ids 1 and 2 share sprite 0, 3 uses sprite 1, 4 uses sprite 2, and any other id uses
        // sprite 3.
        switch (typeId)
        {
            case 1:
                LotteryImage.sprite = LotteryImageSpriteList[0];
                break;

            case 2:
                LotteryImage.sprite = LotteryImageSpriteList[0];
                break;

            case 3:
                LotteryImage.sprite = LotteryImageSpriteList[1];
                break;

            case 4:
                LotteryImage.sprite = LotteryImageSpriteList[2];
                break;
            default:
                LotteryImage.sprite = LotteryImageSpriteList[3];
                break;
        }
        // Chains a further one-second wait, so the confirm button appears about three seconds
        // after the draw starts.
        StartCoroutine(animationImageComplete());
    }

    IEnumerator animationImageComplete()
    {
        yield return new WaitForSeconds(1);
        LotteryConfirmButton.SetActive(true);
    }
    #endregion

    #region フォーカス

    /// <summary>
    /// Stores the selection 0-based: the 1-based button value minus one, so 3 becomes 2.
    /// </summary>
    private void setSelectMember(ScoutType scoutType, int index)
    {
        this.selectScoutType = scoutType;
        this.selectIndex = index - 1;

        selectMember(scoutType);
    }

    /// <summary>
    /// 現在選択しているオブジェクトにフォーカスを当てます。
    /// </summary>
    private void selectMember(ScoutType scoutType)
    {
        // Alpha 1 on the entry's SelectFrame marks it as selected; when scoutType differs from the
        // stored type, the frame at that index is cleared instead.
        if (selectScoutType != null && selectIndex != null)
        {
            Image frame = null;

            switch (scoutType)
            {
                case ScoutType.Member:
                    frame = memberGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
                case ScoutType.Coach:
                    frame = coachGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
                case ScoutType.Manager:
                    frame = managerGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
            }

            if (scoutType == selectScoutType && selectScoutType != null)
            {
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 1f);
            }
            else
            {
                frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0f);
            }
        }
    }

    /// <summary>
    /// スタッフ詳細情報を表示
    /// </summary>
    /// <param name="scoutType"></param>
    /// <param name="index"></param>
    private void displayStaffDetail(ScoutType scoutType, int index)
    {
        switch (scoutType)
        {
            case ScoutType.Coach:
                CoachEntity coach = SingletonMonoBehaviour<DbData>.Instance.CoachList[index - 1];
                // index is the 1-based button value and SkillId is 1-based into the skill list, so
                // both lookups subtract one.
                CoachSkillEntity coachSkill = SingletonMonoBehaviour<DbData>.Instance.CoachSkillList[coach.SkillId - 1];
                CoachDetailTextList[0].text = coach.Personality;
                CoachDetailTextList[1].text = coachSkill.Comment;
                break;

            case ScoutType.Manager:
                ManagerEntity manager = SingletonMonoBehaviour<DbData>.Instance.ManagerList[index - 1];
                ManagerSkillEntity managerSkill = SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList[manager.SkillId - 1];
                ManagerDetailTextList[0].text = manager.Personality;
                ManagerDetailTextList[1].text = managerSkill.Comment;
                break;
        }
    }

    /// <summary>
    /// スタッフ詳細情報を消去
    /// </summary>
    /// <param name="scoutType"></param>
    private void eraseStaffDetail(ScoutType scoutType)
    {
        switch (scoutType)
        {
            case ScoutType.Coach:

                CoachDetailTextList[0].text = string.Empty;
                CoachDetailTextList[1].text = string.Empty;

                break;
            case ScoutType.Manager:

                ManagerDetailTextList[0].text = string.Empty;
                ManagerDetailTextList[1].text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// 選手は監督は絶対にスカウトできない状態にする
    /// </summary>
    /// <param name="scoutType"></param>
    private void resetStaffScoutButton(ScoutType scoutType)
    {
        // Disables the tab's scout button so a new selection is needed before
        // OnClick_ScoutStaffButton can be used; other types are ignored.
        switch (scoutType)
        {
            case ScoutType.Coach:
                CoachScoutButton.interactable = false;
                break;

            case ScoutType.Manager:
                ManagerScoutButton.interactable = false;
                break;
        }
    }
    /// <summary>
    /// スカウトの種類ごとに切り替えボタンのインタラクタブルを設定する
    /// </summary>
    /// <param name="scoutType"></param>
    private void displayChangeButtonInteractable(ScoutType scoutType)
    {
        int index = 0;

        // The button at the ordinal of scoutType is disabled and every other button enabled.
        foreach (Button button in DisplayChangeButtonList)
        {
            if (index == (int)scoutType)
            {
                button.interactable = false;
            }
            else
            {
                button.interactable = true;
            }
            index++;
        }
    }

    /// <summary>
    /// 現在表示しているスカウトの区分で選手のフォーカスをOFFにする
    /// </summary>
    private void deselectMember()
    {
        if (selectScoutType != null && selectIndex != null)
        {
            Image frame = null;

            // The frame is looked up by currentScoutType rather than selectScoutType, so tab
            // handlers call this before changing currentScoutType.
            switch (currentScoutType)
            {
                case ScoutType.Member:
                    frame = memberGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
                case ScoutType.Coach:
                    frame = coachGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
                case ScoutType.Manager:
                    frame = managerGameObjectList[(int)selectIndex].transform.Find("SelectFrame").GetComponent<Image>();
                    break;
            }
            frame.color = new Color(frame.color.r, frame.color.g, frame.color.b, 0f);
        }
        // The selection is cleared even when nothing was selected.
        selectScoutType = null;
        selectIndex = null;
    }
    #endregion

    #region OnClickイベント

    /// <summary>
    /// 選手表示切り替えボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_MemberDisplayChangeButton()
    {
        // Every handler below returns at once while another is running and clears the flag when
        // finished.
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Cleanup acts on the old tab before currentScoutType changes: its frame, its staff scout
        // button and its staff detail texts.
        deselectMember();
        resetStaffScoutButton(currentScoutType);
        eraseStaffDetail(currentScoutType);

        currentScoutType = ScoutType.Member;
        displayChangeButtonInteractable(currentScoutType);
        displayChange(ScoutType.Member);
        isButtonPressed = false;
    }

    /// <summary>
    /// スター選手表示切り替えボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_StarMemberDisplayChangeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        deselectMember();
        resetStaffScoutButton(currentScoutType);
        eraseStaffDetail(currentScoutType);

        currentScoutType = ScoutType.StarMember;
        displayChangeButtonInteractable(currentScoutType);
        displayChange(ScoutType.StarMember);

        // Counters are refreshed on entry, because scout updates the ticket texts only after a
        // draw.
        StarMemberCountText.text = "集めたスター選手" + "　" + SingletonMonoBehaviour<GameData>.Instance.StarMemberScoutCount.ToString() + "  /  " + 17.ToString();
        TicketHavingCountText.text = "ちゅうせん券1枚消費（現在" + SingletonMonoBehaviour<GameData>.Instance.Ticket.ToString() + "枚所持）";
        Ticket2HavingCountText.text = "裏ちゅうせん券1枚消費（現在" + SingletonMonoBehaviour<GameData>.Instance.Ticket2.ToString() + "枚所持）";
        isButtonPressed = false;
    }

    /// <summary>
    /// 監督表示切り替えボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_CoachDisplayChangeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        resetStaffScoutButton(currentScoutType);
        eraseStaffDetail(currentScoutType);
        deselectMember();

        currentScoutType = ScoutType.Coach;
        displayChangeButtonInteractable(currentScoutType);
        displayChange(ScoutType.Coach);
        isButtonPressed = false;
    }

    /// <summary>
    /// マネージャー表示切り替えボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_ManagerDisplayChangeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        resetStaffScoutButton(currentScoutType);
        eraseStaffDetail(currentScoutType);
        deselectMember();

        currentScoutType = ScoutType.Manager;
        displayChangeButtonInteractable(currentScoutType);
        displayChange(ScoutType.Manager);
        isButtonPressed = false;
    }

    /// <summary>
    /// 表示切替ボタン
    /// </summary>
    public void OnClick_DisplayChangeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        // Toggles between Sg and Value; any value other than Sg becomes Sg. The choice is kept in
        // GameData, where setStatus and changeAbilityImage read it.
        switch (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern)
        {
            case MemberFieldController.DisplayPattern.Sg:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = MemberFieldController.DisplayPattern.Value;
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
                break;
        }
        displayStatus(ScoutType.Member, SingletonMonoBehaviour<GameData>.Instance.ScoutList);
        isButtonPressed = false;
    }

    /// <summary>
    /// 能力ボタン
    /// </summary>
    public void OnClick_DisplayStatusChangeButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Cycles Fielder, Pitcher, Defense, BattingOrder and back to Fielder; any other value
        // restarts at Fielder.
        switch (SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType)
        {
            case MemberFieldController.DisplayType.Fielder:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Pitcher;
                break;
            case MemberFieldController.DisplayType.Pitcher:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Defense;
                break;
            case MemberFieldController.DisplayType.Defense:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.BattingOrder;
                break;
            default:
                SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType = MemberFieldController.DisplayType.Fielder;
                break;
        }
        displayStatus(ScoutType.Member, SingletonMonoBehaviour<GameData>.Instance.ScoutList);
        changeAbilityImage(SingletonMonoBehaviour<GameData>.Instance.ScoutSceneDisplayType);
        isButtonPressed = false;
    }


    /// <summary>
    /// 選手を選択すると実行します。
    /// </summary>
    public void OnClick_Member(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // currentScoutIndex is what scout and memberScout use later; members go straight to the
        // confirm panel without a separate scout button.
        currentScoutIndex = index;
        setSelectMember(currentScoutType, index);
        setAndDisplayScoutConfirmPanel(currentScoutType, index);
        isButtonPressed = false;
    }

    /// <summary>
    /// 監督を選択すると実行します。
    /// </summary>
    public void OnClick_Coach(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        currentScoutIndex = index;
        // The previous frame is cleared before the new one is lit, because selectMember only
        // touches the new entry's frame.
        deselectMember();
        setSelectMember(currentScoutType, index);
        displayStaffDetail(currentScoutType, index);

        // Enabled on selection; resetStaffScoutButton and the confirm panel's No button disable it
        // again.
        CoachScoutButton.interactable = true;
        isButtonPressed = false;
    }

    /// <summary>
    /// マネージャーを選択すると実行します。
    /// </summary>
    public void OnClick_Manager(int index)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        currentScoutIndex = index;
        deselectMember();

        setSelectMember(currentScoutType, index);
        displayStaffDetail(currentScoutType, index);
        ManagerScoutButton.interactable = true;

        isButtonPressed = false;
    }

    /// <summary>
    /// スカウト実行確認ポップアップのYesボタンを押下する。
    /// </summary>
    public void OnClick_ScoutConfirmPanelYes()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // The frame is cleared before scout removes the member from ScoutList and the entries are
        // rebuilt.
        deselectMember();
        scout(currentScoutType);
        isButtonPressed = false;
    }

    /// <summary>
    /// スカウト実行確認ポップアップのNoボタンを押下する。
    /// </summary>
    public void OnClick_ScoutConfirmPanelNo()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        ConfirmPanel.SetActive(false);
        deselectMember();

        // Staff tabs require a fresh selection after a cancel, so their scout button is disabled.
        switch (currentScoutType)
        {
            case ScoutType.Coach:
                CoachScoutButton.interactable = false;
                break;

            case ScoutType.Manager:
                ManagerScoutButton.interactable = false;
                break;
        }
        isButtonPressed = false;
    }

    /// <summary>
    /// ちゅうせんのボタンをクリックすると実行
    /// </summary>
    public void OnClick_LotteryButton(int lotteryType)
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        if (canScoutStarMember())
        {
            // The int argument maps to StarMemberLotteryType by value: 0 Ticket, 1 Ticket2, 2
            // Payment.
            selectStarMeberLotteryType = (StarMemberLotteryType)lotteryType;
            switch (lotteryType)
            {
                // ちゅうせん券で行う場合
                case (int)StarMemberLotteryType.Ticket:

                    // ちゅうせん券の所持枚数をチェック
                    if (SingletonMonoBehaviour<GameData>.Instance.Ticket <= 0)
                    {
                        // Without a ticket the shared panel shows the matching message and no draw
                        // happens.
                        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
                        NoTicketPanel.transform.GetChild(0).Find("Text").GetComponent<Text>().text = "ちゅうせん券がありません";
                        NoTicketPanel.SetActive(true);
                    }
                    else
                    {
                        scout(currentScoutType);
                    }
                    break;

                case (int)StarMemberLotteryType.Ticket2:

                    // ちゅうせん券の所持枚数をチェック
                    if (SingletonMonoBehaviour<GameData>.Instance.Ticket2 <= 0)
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
                        NoTicketPanel.transform.GetChild(0).Find("Text").GetComponent<Text>().text = "裏ちゅうせん券がありません";
                        NoTicketPanel.SetActive(true);
                    }
                    else
                    {
                        scout(currentScoutType);
                    }
                    break;

                case (int)StarMemberLotteryType.Payment:

                    if (ConstValue.isEnablePayment)
                    {
                        // Input is paused while the store purchase runs; OnMarketPurchase or
                        // OnPurchaseFailed lifts it, and the draw itself happens in
                        // OnMarketPurchase.
                        SingletonMonoBehaviour<PauseController>.Instance.SetInvalid(true);
                        SingletonMonoBehaviour<UnityIAPManager>.Instance.Purchase((int)UnityIAPManager.ProductName.LotteryButton3);
                    }
                    else
                    {
                        // With payment turned off in ConstValue, the payment button draws directly
                        // at the payment odds.
                        scout(currentScoutType);
                    }
                    break;
            }
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            StarMemberFullInfomationPanel.SetActive(true);
        }
        // The guard is released at once even while a purchase is pending, since completion arrives
        // through the store event rather than this handler.
        isButtonPressed = false;
    }

    /// <summary>
    /// スター選手【フル】のOKボタンをクリックすると実行
    /// </summary>
    public void OnClick_StarMemberFullInfomationOk()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        StarMemberFullInfomationPanel.SetActive(false);
        isButtonPressed = false;
    }

    /// <summary>
    /// 抽選確認パネルの確認ボタンを押下する。
    /// </summary>
    public void OnClick_LotteryPanelConfirmButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_delight");
        // Resets the lottery image for the next draw and hides the confirm button until
        // animationImageComplete shows it again.
        LotteryImageObject.GetComponent<Image>().sprite = DefaultLotteryImage;
        LotteryConfirmButton.SetActive(false);
        foreach (GameObject deactiveObject in DeactiveObject2)
        {
            deactiveObject.SetActive(false);
        }

        foreach (GameObject activeObject in ActiveObject2)
        {
            activeObject.SetActive(true);
        }
        // Star results show the star counter and hide both staff select buttons.
        if (!ResultStarMemberCountField.activeInHierarchy)
        {
            ResultStarMemberCountField.SetActive(true);
        }
        if (ResultCoachSelectButton.activeInHierarchy)
        {
            ResultCoachSelectButton.SetActive(false);
        }
        if (ResultManagerSelectButton.activeInHierarchy)
        {
            ResultManagerSelectButton.SetActive(false);
        }
        MainButton.SetActive(true);
        // From here the back button returns to the lists.
        backScene = BackScene.Scout;
        isButtonPressed = false;
    }

    /// <summary>
    /// 戻るボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_BackButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // From the lists it leaves the scene, going first to the delete-member scene when
        // DeleteMemberList has any entry, with Main recorded as the scene that follows.
        if (backScene == BackScene.Main)
        {
            if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
            {
                SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S4_Main;
                SceneUtil.SceneChange("S15_DeleteMember", 0.2f, Color.black);
            }
            else
            {
                SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
            }
        }
        else
        {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
            // From a result, nine or more pending deletions open the delete-member scene;
            // PreviousScenesId still holds the scout id written in Start.
            if (9 <= SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
            {
                SceneUtil.SceneChange("S15_DeleteMember", 0.2f, Color.black);
            }
            else
            {
                // Otherwise the list view is restored in place: result objects are swapped out,
                // data rebuilt, the staff scout button disabled and affordability rechecked after
                // the spend.
                backScene = BackScene.Main;
                MainButton.SetActive(false);
                foreach (GameObject deactiveObject in DeactiveObject3)
                {
                    deactiveObject.SetActive(false);
                }
                foreach (GameObject activeObject in ActiveObject3)
                {
                    activeObject.SetActive(true);
                }
                reDisplayData(currentScoutType);
                resetStaffScoutButton(currentScoutType);
                checkCanScout();
                // The guard is released only on this path; the scene-change paths leave it set, so
                // further clicks return early.
                isButtonPressed = false;
            }
        }
    }

    /// <summary>
    /// メインに戻るボタンをクリックすると実行します。
    /// </summary>
    public void OnClick_MainButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        // Same exit as the back button from the lists, whether or not a result is showing.
        if (0 < SingletonMonoBehaviour<GameData>.Instance.DeleteMemberList.Count)
        {
            // S15 returns to Scout while PreviousScenesId is 10; this button leads to Main.
            SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S4_Main;
            SceneUtil.SceneChange("S15_DeleteMember", 0.2f, Color.black);
        }
        else
        {
            SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
        }
    }

    /// <summary>
    /// ちゅうせん券がありません用のパネルのOKボタンを押下する
    /// </summary>
    public void OnClick_NoTicketPanelConfirmButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        NoTicketPanel.SetActive(false);
        isButtonPressed = false;
    }

    /// <summary>
    /// 監督・マネージャー用スカウトボタンを押下する。
    /// </summary>
    public void OnClick_ScoutStaffButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        ConfirmPanel.SetActive(true);
        // Uses the currentScoutIndex stored by OnClick_Coach or OnClick_Manager.
        setAndDisplayScoutConfirmPanel(currentScoutType, currentScoutIndex);
        isButtonPressed = false;
    }

    /// <summary>
    /// 結果パネルの監督選択画面遷移ボタンを押下する
    /// </summary>
    public void OnClick_ResultCoachSelectButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // The guard stays set because the scene is changing; the manager select handler below does
        // the same.
        SceneUtil.SceneChange("S8_CoachSelect", 0.2f, Color.black);
    }

    /// <summary>
    /// 結果パネルのマネージャ選択画面遷移ボタンを押下する
    /// </summary>
    public void OnClick_ResultManagerSelectButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        SceneUtil.SceneChange("S9_ManagerSelect", 0.2f, Color.black);
    }

    /// <summary>
    /// 特定商取引法認可ページへのリンクを表示する事を宣言する
    /// </summary>
    public void OnClick_SpecifyButton()
    {
        if (isButtonPressed)
        {
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        // Opens an external web page with Application.OpenURL; the scene stays, so the guard is
        // released.
        Application.OpenURL("http://www.publisher.example/products/games/SpecifiedCommercialTransactions.html");
        isButtonPressed = false;
    }


    #endregion
}
