/*
 * Lets the player enter a school name and choose a prefecture, loading both from GameData in Start
 * and saving them back only when OK passes validation. Start places each combo box item at its
 * prefecture SerialId, so the selected index can be stored directly as PrefectureId. inputCheck
 * adds every error to Message instead of stopping at the first one. On success, the scene changes
 * to S16_Others or S2_Opening depending on IsFromOtherScene.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

using UnityEngine.UI;

public class SchoolEditController : MonoBehaviour
{
	public ComboBox PrefectureList;
	public InputField SchoolName;
	public Text Message;

	private int selectedSerialId;
	private bool isButtonPressed = false;

	/// <summary>
	/// Start
	/// </summary>
	void Start()
	{
		// Others, which this scene returns to, still needs the scene it was entered from.
		if (!SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene)
		{
			SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = 28;
		}

		// 地区リスト設定
		var cbxItems = new ComboBoxItem[SingletonMonoBehaviour<DbData>.Instance.PrefectureList.Count];
		foreach (var prefecture in SingletonMonoBehaviour<DbData>.Instance.PrefectureList)
		{
			var tmpText = prefecture.SerialId == 0 ? "未選択" : prefecture.Name;
			var tmpCbxItem = new ComboBoxItem(tmpText);
			tmpCbxItem.OnSelect += () => { selectedSerialId = prefecture.SerialId; };
			cbxItems[prefecture.SerialId] = tmpCbxItem;
		}
		PrefectureList.AddItems(cbxItems);
		PrefectureList.SelectedIndex = SingletonMonoBehaviour<GameData>.Instance.PrefectureId;

		// 高校名設定
		SchoolName.text = SingletonMonoBehaviour<GameData>.Instance.SchoolName;
	}

	/// <summary>
	/// okクリック
	/// </summary>
	public void OnClick_OKButton()
	{
		// Ignores repeat presses while this handler runs. The flag is cleared at the end whether
		// or not validation passed, so the player can correct the input and try again.
		if (this.isButtonPressed)
		{
			return;
		}
		this.isButtonPressed = true;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);

		// 入力チェック
		if (this.inputCheck())
		{
			// 高校名 データ設定
			SingletonMonoBehaviour<GameData>.Instance.SchoolName = SchoolName.text;
			// 所属地区 データ設定
			SingletonMonoBehaviour<GameData>.Instance.PrefectureId = PrefectureList.SelectedIndex;

			if (SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene)
			{
				SceneUtil.SceneChange("S16_Others", 0.2f, Color.black);
			}
			else
			{
				SceneUtil.SceneChange("S2_Opening", "bgm_main_1", 0.2f, Color.black);
			}
		}

		this.isButtonPressed = false;
	}

	/// <summary>
	/// 入力チェック
	/// </summary>
	/// <returns></returns>
	private bool inputCheck()
	{
		// 初期化
		var okFlag = true;
		Message.text = string.Empty;

		//-----------
		// 高校名チェック
		//-----------

		// 入力なしチェック
		if (string.IsNullOrEmpty(SchoolName.text.Trim()))
		{
			Message.text += "高校名は全角6文字以内で入力してください。\n";
			okFlag = false;
		}
		else
		{
			// Counts display width: characters in the listed half-width set count 1 and all others
			// count 2, against a limit of 12. For example, six full-width characters give 12 and
			// pass, seven give 14 and fail, and "AB" plus five full-width characters gives 12 and
			// passes.
			var length = 0;
			for (int i = 0; i < SchoolName.text.Length; i++)
			{
				if (Regex.IsMatch(SchoolName.text.Substring(i, 1), @"[0-9A-Za-zｦ-ﾟ-_ ]"))
				{
					length += 1;
				}
				else
				{
					length += 2;
				}
			}

			// 12文字超過チェック
			if (length > 12)
			{
				Message.text += "高校名は全角6文字以内で入力してください。\n";
				okFlag = false;
			}
		}

		// 表示できない文字が含まれているかチェック
		if (Regex.IsMatch(SchoolName.text, @"[\uD800-\uDBFF][\uDC00-\uDFFF]")
			|| Regex.IsMatch(SchoolName.text, @"[!-/]|[:-@]|[\[-`]|[\{-~]"))
		{
			Message.text += "表示できない文字が含まれています。\n";
			okFlag = false;
		}

		//-----------
		// 所属地区チェック
		//-----------
		if (this.PrefectureList.SelectedIndex == 0)
		{
			Message.text += "所属地区を選択してください。\n";
			okFlag = false;
		}

		return okFlag;
	}
}
