/*
 * Shows a roster of ConstValue.ManagerCount managers, built from DbData, as transferred (shown and
 * selectable), scouted but not transferred (shown, greyed and disabled) or locked. It also marks
 * the current manager held in GameData. Tapping a manager highlights it and shows its skill
 * comment and personality. The hire button opens a confirm panel, and Yes stores the choice in
 * GameData.Manager, saves it and redraws the roster. Manager ids are 1-based: child objects are
 * named "1" to "N", and ManagerList, CycleManagerList and ManagerScoutList are read at id - 1.
 * Each public handler checks isButtonPressed first and returns if it is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerSelectController : MonoBehaviour
{

	public GameObject CharaPrefab;
	/// <summary>
	/// Parent of the manager buttons; children are found by their 1-based id name, such as
	/// "3/Frame2".
	/// </summary>
	public GameObject List;
	public GameObject ConfirmPanel;

	public Button ManagerSelectButton;

	/// <summary>
	/// Frame sprite for a tapped candidate; SelectedFrame2 marks the current manager.
	/// </summary>
	public Sprite SelectedFrame;
	public Sprite SelectedFrame2;

	public Text AbilityText;
	public Text PersonalityText;

	// 選択中のマネージャーID
	private int selectedManagerId;

	// ボタン押下フラグ
	private bool isButtonPressed;

	/// <summary>
	/// The buttons must be created before setManagerData and selectCurrentManager look them up by
	/// name.
	/// </summary>
	void Start()
    {
		// パーツ生成
		createManagerObjects();

		// パーツ情報セット
		setManagerData();

		// 現在設定中のマネージャー情報セット
		selectCurrentManager();

		// バナー表示
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
		AdManager.ShowInterAd(0);
	}

	/// <summary>
	/// パーツ生成
	/// </summary>
	void createManagerObjects()
	{
		for (int i = 0; i < ConstValue.ManagerCount; i++)
		{
			GameObject obj = Instantiate(CharaPrefab);
			obj.transform.SetParent(List.transform);
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			// The 1-based name is what every later Find by id relies on.
			obj.name = (i + 1).ToString();

			// n is copied per iteration so each closure passes its own id; the third button passes
			// 3.
			var n = i + 1;
			obj.GetComponent<Button>().onClick.AddListener(() => OnClick_Chara(n));
		}
	}

	/// <summary>
	/// パーツ情報
	/// </summary>
	void setManagerData()
	{
		for (int i = 0; i < ConstValue.ManagerCount; i++)
		{
			var entity = SingletonMonoBehaviour<DbData>.Instance.ManagerList[i];
			// A true CycleManagerList entry shows the picture and name and leaves the button
			// selectable.
			var isTransfer = SingletonMonoBehaviour<GameData>.Instance.CycleManagerList[i];

			if (isTransfer == true)
			{
				// 画像
				GameObject imageObj = List.transform.Find((i + 1).ToString() + "/Image").gameObject;
				if (imageObj != null)
				{
					imageObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + entity.PictureId);
				}

				// 名前
				GameObject nameObj = List.transform.Find((i + 1).ToString() + "/Name").gameObject;
				if (nameObj != null)
				{
					nameObj.GetComponent<Text>().text = entity.Name;
				}
			}
			else if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[i] == true)
			{
				// 画像
				GameObject imageObj = List.transform.Find((i + 1).ToString() + "/Image").gameObject;
				if (imageObj != null)
				{
					imageObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Manager/" + entity.PictureId);
				}

				// 名前
				GameObject nameObj = List.transform.Find((i + 1).ToString() + "/Name").gameObject;
				if (nameObj != null)
				{
					nameObj.GetComponent<Text>().text = entity.Name;
				}

				// 花丸
				GameObject frame2Obj = List.transform.Find((i + 1).ToString() + "/Frame2").gameObject;
				if (frame2Obj != null)
				{
					// A grey, translucent frame marks a manager that was scouted but not
					// transferred.
					frame2Obj.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
				}
				
				// 非選択状態に
				GameObject managerObj = List.transform.Find((i + 1).ToString()).gameObject;
				if (managerObj != null)
				{
					// Scouted-only managers cannot be tapped.
					managerObj.GetComponent<Button>().interactable = false;
				}
			}
			else
			{
				// 鍵マーク
				GameObject managerObj = List.transform.Find((i + 1).ToString()).gameObject;
				if (managerObj != null)
				{
					GameObject imageObj = List.transform.Find((i + 1).ToString() + "/Image").gameObject;
					// Locked managers show a lock icon instead of their picture and cannot be
					// tapped.
					imageObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Common/Icon/icon_lock");

					// 非選択状態に
					managerObj.GetComponent<Button>().interactable = false;
				}
			}
		}
	}

	/// <summary>
	/// 現在設定中のマネージャー情報を選択状態にする
	/// </summary>
	void selectCurrentManager()
	{
		// GameData.Manager is a 1-based id, hence the - 1. The frame is then found by
		// entity.SerialId, so SerialId is expected to equal the list position plus one.
		var entity = SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.Manager - 1];

		// 花丸
		GameObject frame2Obj = List.transform.Find(entity.SerialId + "/Frame2").gameObject;
		if (frame2Obj != null)
		{
			// Color takes 0 to 1 components, so the alpha of 255 below displays as fully opaque.
			Image image = frame2Obj.GetComponent<Image>();
			image.sprite = SelectedFrame2;

			// 色
			image.color = new Color(image.color.r, image.color.g, image.color.b, 255);

			// スキル説明
			foreach(ManagerSkillEntity managerSkillEntity in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList)
			{
				// Linear search for the first skill with a matching id; if none matches,
				// AbilityText keeps its previous text.
				if(managerSkillEntity.SkillId == entity.SkillId)
				{
					AbilityText.text = managerSkillEntity.Comment;
					break;
				}
			}

			// Personality
			PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[entity.SerialId - 1].Personality;
		}
	}

	/// <summary>
	/// キャンセルボタン
	/// </summary>
	public void OnClick_BackButon()
	{
		// ボタン押下中だったら抜ける.
		if (isButtonPressed == true)
		{
			// The back handler never clears the flag, so taps during the scene transition are
			// ignored.
			return;
		}
		isButtonPressed = true;

		SoundManager.Instance.PlaySE("se_cancel");

		// Returns to the scout scene when the player came from it, otherwise to the main scene.
		if (GameData.Instance.PreviousScenesId == (int)ScenesId.S10_Scout)
		{
			// スカウトシーンに戻る
			SceneUtil.SceneChange("S10_Scout", 0.2f, Color.black);
		}
		else
		{
			// メイン シーンに戻る
			SceneUtil.SceneChange("S4_Main", 0.2f, Color.black);
		}
	}

	/// <summary>
	/// キャラボタン
	/// </summary>
	public void OnClick_Chara(int index)
	{
		// ボタン押下中だったら抜ける.
		if (isButtonPressed == true)
		{
			return;
		}
		isButtonPressed = true;

		SoundManager.Instance.PlaySE("se_click");

		// 選択中のマネージャーIDを保持
		selectedManagerId = index;

		// Redraws every frame. The current manager gets SelectedFrame2, the tapped one gets
		// SelectedFrame, scouted-only ones are greyed and the rest become transparent with no
		// sprite.
		for (int i = 1; i <= ConstValue.ManagerCount; i++)
		{
			// 花丸
			Image frameImg = List.transform.Find(i + "/Frame2").gameObject.GetComponent<Image>();

			// This branch is tested first, so tapping the current manager keeps SelectedFrame2.
			// Both highlight branches show the tapped manager's skill and personality.
			if (i == GameData.Instance.Manager)
			{
				// 現在設定中マネージャー
				frameImg.sprite = SelectedFrame2;

				// 色
				frameImg.color = new Color(frameImg.color.r, frameImg.color.g, frameImg.color.b, 255);

				// スキル説明
				var entity = SingletonMonoBehaviour<DbData>.Instance.getManagerSkill(SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].SkillId);
				AbilityText.text = entity.Comment;

				// Personality
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].Personality;
			}
			else if (i == selectedManagerId)
			{
				// 選択したマネージャー
				frameImg.sprite = SelectedFrame;

				// 色
				frameImg.color = new Color(frameImg.color.r, frameImg.color.g, frameImg.color.b, 255);

				// スキル説明
				var entity = SingletonMonoBehaviour<DbData>.Instance.getManagerSkill(SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].SkillId);
				AbilityText.text = entity.Comment;

				// Personality
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].Personality;
			}
			else
			{
				// Reapplies the same grey tint that setManagerData gives to
				// scouted-but-not-transferred managers.
				if (SingletonMonoBehaviour<GameData>.Instance.ManagerScoutList[i - 1] == true &&
					SingletonMonoBehaviour<GameData>.Instance.CycleManagerList[i - 1] == false)
				{
					// スカウトしたことあるマネージャー
					// 色
					frameImg.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
				}
				else
				{
					// 色
					frameImg.color = new Color(frameImg.color.r, frameImg.color.g, frameImg.color.b, 0);
				}

				frameImg.sprite = null;
			}
		}

		// 選択中の子が現在のマネージャーだったらボタンを非表示にする
		if (selectedManagerId == SingletonMonoBehaviour<GameData>.Instance.Manager)
		{
			ManagerSelectButton.interactable = false;
		}
		else
		{
			ManagerSelectButton.interactable = true;
		}

		// Cleared once the redraw is finished so the next tap is accepted.
		isButtonPressed = false;
	}

	/// <summary>
	/// マネージャーを雇うボタン
	/// </summary>
	public void OnClick_ManagerSelectButton()
	{
		// ボタン押下中だったら抜ける.
		if (isButtonPressed == true)
		{
			return;
		}
		isButtonPressed = true;

		SoundManager.Instance.PlaySE("se_click");

		// 確認表示
		ConfirmPanel.SetActive(true);

		isButtonPressed = false;
	}

	/// <summary>
	/// 確認ダイアログYes
	/// </summary>
	public void OnClick_ConfirmPanelYes()
	{
		// ボタン押下中だったら抜ける.
		if (isButtonPressed == true)
		{
			return;
		}
		isButtonPressed = true;

		SoundManager.Instance.PlaySE("se_click");

		// 確認非表示
		ConfirmPanel.SetActive(false);

		// マネージャー変更
		for (int i = 1; i <= ConstValue.ManagerCount; i++)
		{
			// 花丸
			Image frameImg = List.transform.Find(i + "/Frame2").gameObject.GetComponent<Image>();

			// The commit happens inside the redraw loop: only the selected id gets SelectedFrame2
			// and is stored and saved as the manager.
			if (i == selectedManagerId)
			{
				// 選択したマネージャー
				frameImg.sprite = SelectedFrame2;

				// 色
				frameImg.color = new Color(frameImg.color.r, frameImg.color.g, frameImg.color.b, 255);

				// 設定中マネージャーID
				GameData.Instance.Manager = selectedManagerId;
				// Saves the new manager choice.
				GameData.Instance.Save();

				// スキル説明
				var entity = SingletonMonoBehaviour<DbData>.Instance.getManagerSkill(SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].SkillId);
				AbilityText.text = entity.Comment;

				// Personality
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.ManagerList[selectedManagerId - 1].Personality;
			}
			else
			{
				frameImg.sprite = null;

				// 色
				frameImg.color = new Color(frameImg.color.r, frameImg.color.g, frameImg.color.b, 0);
			}
		}

		// パーツ情報再セット
		setManagerData();

		// ボタンを非表示にする
		ManagerSelectButton.interactable = false;

		// The redraw above refreshes picture, name and scout states, and disabling the hire button
		// reflects that the selection is now the current manager.
		isButtonPressed = false;
	}

	/// <summary>
	/// 確認ダイアログNo
	/// </summary>
	public void OnClick_ConfirmPanelNo()
	{
		// ボタン押下中だったら抜ける.
		if (isButtonPressed == true)
		{
			return;
		}
		isButtonPressed = true;

		// Only hides the panel; the tapped selection and its highlight stay.
		SoundManager.Instance.PlaySE("se_cancel");

		// 確認非表示
		ConfirmPanel.SetActive(false);

		isButtonPressed = false;
	}
}
