/*
 * Builds a four-tab collection screen for members, coaches, managers and titles from the unlock
 * flags in GameData and the records in DbData, and shows the selected entry's text in DetailText.
 * Start first recounts the three collection titles while the highest one is still locked. It then
 * creates one prefab per entry for every tab, so the title icons read the updated flags. Each
 * entry is named by its 1-based position, and the selection code uses that name to find the
 * entry's frame again. The selection fields and isButtonPressed are shared by all click handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectionController : MonoBehaviour
{
	#region// 定数・変数定義
    //--------------------------------------------------
    // 変数定義
    //-------------------------------------------------
    public GameObject Head;
    public GameObject StaminaPanel;
    public GameObject BackToMainButton;
    public GameObject BackToTitleButton;
    public GameObject Member;
    public GameObject Coach;
    public GameObject Manager;
    public GameObject Title;
    /// <summary>
    /// Parent objects for the generated entries; selectChara and unSelectChara search under them by
    /// entry name.
    /// </summary>
    public GameObject MemberField;
    public GameObject CoachField;
    public GameObject ManagerField;
    public GameObject TitleField;
    /// <summary>
    /// DataPrefab carries Name, BackImage/Image and Frame2 children for members, coaches and
    /// managers; TitlePrefab carries its icon on its root Image and highlights through a Frame
    /// child.
    /// </summary>
    public GameObject DataPrefab;
    public GameObject TitlePrefab;
    /// <summary>
    /// The tab lists follow DisplayType order, Member at 0 through Title at 3. TabSpriteList2 holds
    /// each tab's active sprite and TabSpriteList1 its inactive sprite.
    /// </summary>
    public List<Button> TabList;
    public List<Image> TabImageList;
    public List<Sprite> TabSpriteList1;
    public List<Sprite> TabSpriteList2;
    public Text DetailText;
    /// <summary>
    /// Sprite placed on the selected entry's frame; unSelectChara sets the frame sprite back to
    /// null.
    /// </summary>
    public Sprite SelectedFrame;

    /// <summary>
    /// The entry currently highlighted, used to clear its frame and to ignore a second tap on it.
    /// Both are null while nothing is selected.
    /// </summary>
    private DisplayType? preSelectCharaType = null;
    private int? preSelectCharaIndex = null;

    // 連打防止チェック
    bool isButtonPressed = false;

	/// <summary>
	/// The values also serve as indices into the tab lists and as a loop bound. checkUnlockTitle
	/// loops below Title, so only the first three categories count toward completion.
	/// </summary>
	enum DisplayType
	{
		Member,
		Coach,
		Manager,
		Title,
	}
    #endregion

    #region// UnityMessage
    //--------------------------------------------------
    // Start ()
    //--------------------------------------------------
    void Start()
    {
		// Marks the Member tab as active, because the Member panel is the one left visible at the
		// end of Start.
		changeTabImage(DisplayType.Member);

        // Coming from scene 1 or 27 shows only the back-to-title button. Arriving from any other
        // scene shows the header, the stamina panel and an interstitial ad instead.
        if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != (int)ConstValue.SceneId.Title && SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != (int)ConstValue.SceneId.SchoolEntry)
        {
			BackToTitleButton.SetActive(false);
			Head.SetActive(true);
			StaminaPanel.SetActive(true);
            AdManager.ShowInterAd(0);
        }else{
			BackToMainButton.SetActive(false);
        }
        
        // 称号のフラグチェック
        if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2])
        {
			// Once checkUnlockTitle sets the highest title flag, later visits skip the recount.
			// Because this runs before createObject(Title), the title grid shows any title awarded
			// on this visit.
			checkUnlockTitle();  
		}
        AdManager.ShowBanner(AdManager.BannerPosition.Bottom);

		// Every category is built once here; tab switches later only toggle panel visibility and
		// never rebuild entries.
		createObject(DisplayType.Member);
        createObject(DisplayType.Coach);
        createObject(DisplayType.Manager);
        createObject(DisplayType.Title);

        // Only the Member panel stays visible, matching the tab image set at the top of Start.
        Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);
    }
    #endregion

	#region// メソッド
	//--------------------------------------------------
	// 称号の解放判断
	//--------------------------------------------------
	private void checkUnlockTitle()
	{
		// 図鑑の達成度確認
		var total = 480;
		// 現在の獲得数を取得
		var count = 0;
		// (int)DisplayType.Title is 3, so only the Member, Coach and Manager flag lists are
		// tallied; titles never add to count.
		for(var func_i = 0; func_i < (int)DisplayType.Title; func_i++)
		{
			var populatedCollectionList = new List<bool>();
			switch ((DisplayType)func_i)
			{
				case DisplayType.Member:
				populatedCollectionList = SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList;
					break;
				case DisplayType.Coach:
				populatedCollectionList = SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList;
					break;
				case DisplayType.Manager:
				populatedCollectionList = SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList;
					break;	
				default:
					break;
			}
			// Each true flag is one collected entry; a category with an empty list adds nothing.
			foreach (var isGetCharaData in populatedCollectionList)
			{
				if(isGetCharaData){count ++;}
			}
		}

		// 完結記念特典
		if(SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward){
			// The completion reward counts as one more collected entry on top of the three lists.
			count ++;
		}

		Debug.Log(count + " / " + total);

		// 称号獲得処理
		for(var func_i = 0; func_i < 3; func_i++)
		{
			switch (func_i)
			{
				case 0:
				// Ceiling(total * ratio) - 1 < count means count >= Ceiling(total * ratio). With
				// total 480, title 0 needs 240 and title 1 needs 384. A title whose count falls
				// below its threshold is set back to false, so these flags follow the current
				// count rather than only growing.
				if(Math.Ceiling(total * 0.5) -1 < count){
					if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0] = true;
					}
				}else{
					if(SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[0] = false;
					}
				}
					break;
				case 1:
				if(Math.Ceiling(total * 0.8) -1 < count){
					if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1] = true;
					}
				}else{
					if(SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[1] = false;
					}
				}
					break;
				case 2:
				// total - 1 < count holds only when count reaches 480, which is every entry plus
				// the reward.
				if(total -1 < count){
					if(!SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2] = true;
					}
				}else{
					if(SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2]){
						SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList[2] = false;
					}
				}
					break;
				default:
					break;
			}
		}
		// Saved once after all three flags are settled, whether or not any of them changed.
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}

	//--------------------------------------------------
	// 図鑑の生成
	//--------------------------------------------------
	private void createObject(DisplayType type)
	{
		// リストの長さを確認
		var ListLength = 0;
		GameObject parentObject = null;
        // Chosen per category, so every entry in a panel routes to that panel's click handler.
        UnityEngine.Events.UnityAction <int> buttonAction = null;

        switch (type)
        {
            case DisplayType.Member:
                // The member count is fixed here rather than taken from ConstValue.MemberCount.
                // setData shows every member index from MemberCount up to this length as the
                // completion reward entry.
                ListLength = 402;
				parentObject = MemberField;
                buttonAction = OnClick_Member;
                break;
            case DisplayType.Coach:
                ListLength = ConstValue.CoachCount;
				parentObject = CoachField;
                buttonAction = OnClick_Coach;
                break;
            case DisplayType.Manager:
                ListLength = ConstValue.ManagerCount;
				parentObject = ManagerField;
                buttonAction = OnClick_Manager;
                break;
            default:
                // Title is the default, so any value other than the first three is built as
                // titles.
                ListLength = ConstValue.TitleCount;
				parentObject = TitleField;
                buttonAction = OnClick_Title;
                break;
        }

		for(var func_i = 0; func_i < ListLength; func_i++)
		{
			// プレハブの元を取ってくる
			GameObject obj;
			if(type == DisplayType.Title){
				obj = Instantiate (TitlePrefab);
			}else{
				obj = Instantiate (DataPrefab);
			}

			// 生成したオブジェクトの親を設定する
			obj.transform.SetParent(parentObject.transform);
			// The 1-based name is the key that selectChara and unSelectChara pass to
			// Transform.Find, so entry 0 is found as "1".
			obj.name = (func_i +1).ToString();
			// SetParent keeps the world transform by default, which can leave a changed local
			// scale under a scaled parent. Resetting it to one keeps each entry at prefab size.
			obj.transform.localScale = new Vector3 (1,1,1);

			// データを設定する
			setData(obj, func_i, type);

			// ボタンのイベント設定
			var button = obj.GetComponent<Button>();
			// Each iteration copies the number into a fresh local for the lambda to capture. If
			// func_i were captured directly, every button would see the loop's final value. The
			// listener passes the same 1-based number used for the object's name.
			var listnum = func_i +1;
			button.onClick.AddListener(() =>{
				buttonAction(listnum);
			});
		}
	}

	//--------------------------------------------------
	// データの設定
	//--------------------------------------------------
	private void setData(GameObject obj, int index, DisplayType type)
	{
		// じゃすりん例外処理
		if(type == DisplayType.Member && ConstValue.MemberCount <= index )
		{
			// じゃすりんの取得状態を確認
			if(SingletonMonoBehaviour<GameData>.Instance.IsGetCollectionCompleteReward)
			{
				// じゃすりんの情報を取得
				obj.transform.Find("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(ConstValue.CollectionCompleteRewardSerialId).Name;
				
				// 画像を取得
				obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(ConstValue.CollectionCompleteRewardSerialId).PicturePath);
			}else{
				// ロックの情報を生成
				obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/icon_lock");

				// ボタンのアクションを抹消
				obj.GetComponent<Button>().interactable = false;
			}
		}else{
			// Reached for every coach, manager and title index, and for member indexes below
			// MemberCount. Higher member indexes take the branch above, which shows the reward
			// member once IsGetCollectionCompleteReward is set and otherwise locks the entry.
			List<bool> CollectionList = new List<bool>();

			// リストの大きさはそれぞれ違うので統一する
			switch (type)
			{
				case DisplayType.Member:
					CollectionList = SingletonMonoBehaviour<GameData>.Instance.MemberCollectionList;
					break;
				case DisplayType.Coach:
					CollectionList = SingletonMonoBehaviour<GameData>.Instance.CoachCollectionList;
					break;
				case DisplayType.Manager:
					CollectionList = SingletonMonoBehaviour<GameData>.Instance.ManagerCollectionList;
					break;
				default:
					CollectionList = SingletonMonoBehaviour<GameData>.Instance.TitleCollectionList;
					break;
			}

			// index is 0-based here, matching both the GameData flag lists and the DbData lists
			// read below. Each flag list must hold at least as many items as createObject builds
			// for its category.
			if (CollectionList[index])
			{
				switch (type)
				{
					// Members build their Resources path from PicturePath, while coaches and
					// managers use PictureId.
					case DisplayType.Member:
						// 名前をセットする
						obj.transform.Find("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.MemberList[index].Name;

						// 画像を取得
						obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Member/" + SingletonMonoBehaviour<DbData>.Instance.MemberList[index].PicturePath);
						break;
					case DisplayType.Coach:
						// 名前をセットする
						obj.transform.Find("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.CoachList[index].Name;

						// 画像を取得
						obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Coach/" + SingletonMonoBehaviour<DbData>.Instance.CoachList[index].PictureId);
						break;
					case DisplayType.Manager:
						// 名前をセットする
						obj.transform.Find("Name").gameObject.GetComponent<Text>().text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[index].Name;

						// 画像を取得
						obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Manager/" + SingletonMonoBehaviour<DbData>.Instance.ManagerList[index].PictureId);
						break;	
					// Title icons are loaded by 1-based number, so index 0 loads icon_title_1.
					default:
						// 画像を取得
						obj.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Title/icon_title_" + (index+1));
						break;
				}
			}else{
				// Locked entries get the lock icon, on the root Image for titles and inside
				// BackImage/Image for the others. Their buttons are then disabled, so their click
				// handlers never run.
				switch (type)
				{
					case DisplayType.Member:
					case DisplayType.Coach:
					case DisplayType.Manager:
						// ロックの情報を生成
						obj.transform.Find("BackImage/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/icon_lock");
						break;
					default:
						// ロックの情報を生成
						obj.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/icon_lock");
						break;
				}
				// ボタンのアクションを抹消
				obj.GetComponent<Button>().interactable = false;
			}
		}
		
	}

	//--------------------------------------------------
	// 一旦タブの画像を白いデータに生成
	//--------------------------------------------------
	private void changeTabImage(DisplayType displayType)
	{
        // Index i stands for DisplayType i. The loop runs over TabSpriteList1, so TabImageList and
        // TabSpriteList2 need at least as many items.
        for (int i = 0; i < TabSpriteList1.Count; i++)
        {
            if (i == (int)displayType){
                TabImageList[i].sprite = TabSpriteList2[i];
            }else{
                TabImageList[i].sprite = TabSpriteList1[i];
            }
        }
	}

	//--------------------------------------------------
	// ボタンのアクションを制御
	//--------------------------------------------------
	private void changeButtonInteractable(DisplayType displayType)
	{
		// 一旦タブのボタン制限を解除する
        for (int i = 0; i < TabList.Count; i++)
        {
            // The current tab is made non-interactable so tapping it again does nothing, and every
            // other tab is re-enabled. The inner checks only skip assignments that would change
            // nothing.
            if (i == (int)displayType){
                if(TabList[i].interactable){
                    TabList[i].interactable = false;
                }
            }else{
                if(!TabList[i].interactable){
                    TabList[i].interactable = true;
                }
            }
        }
	}

	// キャラ選択処理
	private void selectChara(DisplayType displayType, int index)
	{
		// 今選択しているものをnullにする
		unSelectChara();

		// カテゴリ別ごとに表示をする場所を変える
		Image image;
		// index is the 1-based entry name. Members, coaches and managers highlight through Frame2
		// and titles through Frame, matching their prefabs.
		switch (displayType)
		{
			case DisplayType.Member:
				image = MemberField.transform.Find(index + "/Frame2").gameObject.GetComponent<Image>();
				break;
			case DisplayType.Coach:
				image = CoachField.transform.Find(index + "/Frame2").gameObject.GetComponent<Image>();
				break;
			case DisplayType.Manager:
				image = ManagerField.transform.Find(index + "/Frame2").gameObject.GetComponent<Image>();
				break;	
			default:
				image = TitleField.transform.Find(index + "/Frame").gameObject.GetComponent<Image>();
				break;
		}
		image.sprite = SelectedFrame;
		// Alpha 1 makes the frame visible; unSelectChara hides it again with alpha 0.
		image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        
		// 説明文を挿入
		switch (displayType)
		{
			case DisplayType.Member:
				// じゃすりんの場合はデータベースから情報だけ取得
				if(ConstValue.MemberCount < index ){
					DetailText.text = SingletonMonoBehaviour<DbData>.Instance.getMemberBySerialId(ConstValue.CollectionCompleteRewardSerialId).Personality;
				}else{
					DetailText.text = SingletonMonoBehaviour<DbData>.Instance.MemberList[index -1].Personality;
				}
				break;
			case DisplayType.Coach:
				// index - 1 turns the 1-based name back into the 0-based DbData position.
				DetailText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[index -1].Personality;
				break;
			case DisplayType.Manager:
				DetailText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[index -1].Personality;
				break;	
			default:
				// Title 7 shows a fixed string. Every other title shows its Comment with the
				// {SchoolName} placeholder replaced by the player's school name.
				if(index != 7)
				{
					var text = SingletonMonoBehaviour<DbData>.Instance.TitleList[index - 1].Comment;
					DetailText.text = text.Replace("{SchoolName}", SingletonMonoBehaviour<GameData>.Instance.SchoolName);
				}else{
					DetailText.text = "おかず甲子園をSNSでシェアをした";
				}
				break;
		}

		// 前回クリックを更新をする
		preSelectCharaType = displayType;
		preSelectCharaIndex = index;
	}

	// 選択状態をリセットする
	private void unSelectChara()
	{
		// 前回選択しているキャラがいるかどうか
		if(preSelectCharaType != null && preSelectCharaIndex != null)
		{
			// カテゴリ別ごとに表示をする場所を変える
			Image image;
			// Uses the stored category and 1-based name to find the same frame that selectChara
			// lit.
			switch (preSelectCharaType)
			{
				case DisplayType.Member:
					image = MemberField.transform.Find(preSelectCharaIndex + "/Frame2").gameObject.GetComponent<Image>();
					break;
				case DisplayType.Coach:
					image = CoachField.transform.Find(preSelectCharaIndex + "/Frame2").gameObject.GetComponent<Image>();
					break;
				case DisplayType.Manager:
					image = ManagerField.transform.Find(preSelectCharaIndex + "/Frame2").gameObject.GetComponent<Image>();
					break;	
				default:
					image = TitleField.transform.Find(preSelectCharaIndex + "/Frame").gameObject.GetComponent<Image>();
					break;
			}
			// Alpha 0 and a null sprite hide the highlight; both fields are then cleared, so a
			// second call does nothing.
			image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
			image.sprite = null;
			preSelectCharaType = null;
			preSelectCharaIndex = null;
		}
	}
	#endregion

	#region//各ボタン押下処理
	//--------------------------------------------------
	// メンバーズボタン押下処理
	//--------------------------------------------------
	public void OnClick_MemberButton()
    {
        // Tab switches run synchronously and clear isButtonPressed at the end, so the guard only
        // blocks other handlers while one of them is running.
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
        // ボタンの切り替え
		changeTabImage(DisplayType.Member);
		
        // ボタンアクションの切り替え
        changeButtonInteractable(DisplayType.Member);

		// 選択していた項目をクリアする
		unSelectChara();

        // パネルの切り替え
		Member.SetActive(true);
        Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);

        // 説明文を書く
        DetailText.text = string.Empty;
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// コーチボタン押下処理
	//--------------------------------------------------
	public void OnClick_CoachButton()
    {
        // Same sequence as the Member tab: tab sprites, tab buttons, selection cleared, panels
        // swapped and detail text emptied.
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);

        // ボタンの切り替え
		changeTabImage(DisplayType.Coach);
		
        // ボタンアクションの切り替え
        changeButtonInteractable(DisplayType.Coach);

		// 選択していた項目をクリアする
		unSelectChara();

        // パネルの切り替え
		Coach.SetActive(true);
        Member.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(false);

        // 説明文を書く
        DetailText.text = string.Empty;
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// マネージャーボタン押下処理
	//--------------------------------------------------
	public void OnClick_ManagerButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);

        // ボタンの切り替え
		changeTabImage(DisplayType.Manager);
		
        // ボタンアクションの切り替え
        changeButtonInteractable(DisplayType.Manager);

		// 選択していた項目をクリアする
		unSelectChara();

        // パネルの切り替え
		Manager.SetActive(true);
		Member.SetActive(false);
        Coach.SetActive(false);
        Title.SetActive(false);
		
        // 説明文を書く
        DetailText.text = string.Empty;
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// 称号ボタン押下処理
	//--------------------------------------------------
	public void OnClick_TitlesButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);

        // ボタンの切り替え
		changeTabImage(DisplayType.Title);

        // ボタンアクションの切り替え
        changeButtonInteractable(DisplayType.Title);

		// 選択していた項目をクリアする
		unSelectChara();

        // パネルの切り替え
        Member.SetActive(false);
		Coach.SetActive(false);
        Manager.SetActive(false);
        Title.SetActive(true);

        // 説明文を書く
        DetailText.text = string.Empty;
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// キャラクターをクリックした処理
	//--------------------------------------------------
	public void OnClick_Member(int num)
    {
        // num is the 1-based number from createObject. Locked entries never get here because their
        // buttons are disabled.
        if(isButtonPressed){ return; }
        isButtonPressed = true;

		// 選択しているキャラをクリックした
		if(preSelectCharaType == DisplayType.Member && preSelectCharaIndex == num){
			isButtonPressed = false;
			return;
		}
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
		selectChara(DisplayType.Member,num);
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// コーチクリックした処理
	//--------------------------------------------------
	public void OnClick_Coach(int num)
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;

		// 選択しているキャラをクリックした
		if(preSelectCharaType == DisplayType.Coach && preSelectCharaIndex == num){
			isButtonPressed = false;
			return;
		}
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
		selectChara(DisplayType.Coach,num);
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// マネージャーをクリックした処理
	//--------------------------------------------------
	public void OnClick_Manager(int num)
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;

		// 選択しているキャラをクリックした
		if(preSelectCharaType == DisplayType.Manager && preSelectCharaIndex == num){
			isButtonPressed = false;
			return;
		}
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
		selectChara(DisplayType.Manager,num);
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// 称号をクリックした処理
	//--------------------------------------------------
	public void OnClick_Title(int num)
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;

		// 選択しているキャラをクリックした
		if(preSelectCharaType == DisplayType.Title && preSelectCharaIndex == num){
			isButtonPressed = false;
			return;
		}
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0);
		selectChara(DisplayType.Title,num);
        isButtonPressed = false;
    }

	//--------------------------------------------------
	// 戻るボタンを押した時の処理
	//--------------------------------------------------
	public void OnClick_BackButton()
    {
        // Scene-changing handlers leave isButtonPressed set, so no other button on this screen
        // acts during the transition.
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        SceneUtil.SceneChange("S16_Others", 0.2f, Color.black);
    }

	//--------------------------------------------------
	// メインへ戻るボタンを押した時の処理
	//--------------------------------------------------
	public void OnClick_BackToMainButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        // Clears the flag that OthersController sets on entry, before returning to the main scene.
        SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = false;

        SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
    }

	//--------------------------------------------------
	// タイトルへ戻るボタンを押した時の処理
	//--------------------------------------------------
	public void OnClick_BackToTitleButton()
    {
        if(isButtonPressed){ return; }
        isButtonPressed = true;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0);
        // Unlike the main-scene exit, the way to the title also hides the banner and stops BGM.
        AdManager.HideBanner(AdManager.BannerPosition.Bottom);
        SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene = false;
        SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
        SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
    }
	#endregion
}
