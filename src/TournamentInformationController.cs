/*
 * Shows the stored tournament entry from GameData and offers two buttons: one returns to the title
 * scene and one opens the tournament page in a browser. A zero id or an empty school name shows
 * only the colon prefix.
 */
using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// 大会エントリー情報画面制御クラス
/// </summary>
public class TournamentInformationController : MonoBehaviour
{
	public Text	EntryDate;			// 大会データ日付
	public Text	EntryTeamPower;		// チーム総合力
	public Text	EntryCoach;			// コーチ名
	public Text EntryManager;		// マネージャー名
	public Text EntrySchoolName;	// 高校名
	public Text EntryPrefecture;	// 地区

	private bool isButtonPressed = false;

	/// <summary>
	/// Startメソッド
	/// </summary>
	void Start()
	{
		// エントリー情報を出力
		this.EntryDate.text = SingletonMonoBehaviour<GameData>.Instance.EntryDate;
		this.EntryTeamPower.text = "：" + SingletonMonoBehaviour<GameData>.Instance.EntryTeamPower;
		// Coach and manager ids are 1-based, with 0 meaning none, so the lists are indexed with id
		// minus 1. For example, EntryCoach 3 reads CoachList[2].
		this.EntryCoach.text = "：" + (SingletonMonoBehaviour<GameData>.Instance.EntryCoach == 0 ? string.Empty
									: SingletonMonoBehaviour<DbData>.Instance.CoachList[SingletonMonoBehaviour<GameData>.Instance.EntryCoach - 1].Name);
		this.EntryManager.text = "：" + (SingletonMonoBehaviour<GameData>.Instance.EntryManager == 0 ? string.Empty
									: SingletonMonoBehaviour<DbData>.Instance.ManagerList[SingletonMonoBehaviour<GameData>.Instance.EntryManager - 1].Name);
		this.EntrySchoolName.text = "：" + (SingletonMonoBehaviour<GameData>.Instance.EntrySchoolName == string.Empty ? string.Empty
									: SingletonMonoBehaviour<GameData>.Instance.EntrySchoolName + "高校");
		// Prefecture ids index PrefectureList directly without subtracting 1, matching the
		// SerialId-as-index layout used by the school edit screen.
		this.EntryPrefecture.text = "：" + (SingletonMonoBehaviour<GameData>.Instance.EntryPrefectureId == 0 ? string.Empty
									: SingletonMonoBehaviour<DbData>.Instance.PrefectureList[SingletonMonoBehaviour<GameData>.Instance.EntryPrefectureId].Name);
	}

	#region 画面クリックイベント

	/// <summary>
	/// トーナメント戻るボタン押下
	/// </summary>
	public void OnClick_BackButton()
	{
		if (this.isButtonPressed)
		{
			return;
		}
		// The flag stays set, so further presses are ignored while the scene change runs.
		this.isButtonPressed = true;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);

		// シーン遷移
		SceneUtil.SceneChange("S1_Title", 0.2f, Color.black);
	}

	/// <summary>
	/// トーナメント表ボタン押下
	/// </summary>
	public void OnClick_TournamentButton()
	{
		if (this.isButtonPressed)
		{
			return;
		}
		this.isButtonPressed = true;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);

		// トーナメント表
		Application.OpenURL("http://tournament-blog.example/");

		// The flag is cleared after opening the page because this screen stays loaded, so both
		// buttons must respond again.
		isButtonPressed = false;
	}

	#endregion
}
