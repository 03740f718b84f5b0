/*
 * Shows the opposing team's roster. Start displays team power for side 2, shows ads and starts the
 * member field display. The back button resets the stored display pattern and type to Sg and
 * Fielder before returning to the match scene.
 */
using UnityEngine;

public class EnemyTeamController : MonoBehaviour {

	public MemberFieldController _MemberFieldController;

	private bool isButtonPressed = false;

	// Use this for initialization
	void Start () {
		GameObject.FindObjectOfType<TeamPowerController>().DisplayTeamPower(2);
		// 広告を表示する
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);

		// インタースティシャル広告を表示する
		AdManager.ShowInterAd(0);
		_MemberFieldController.DisplayStart();
	}

	/// <summary>
	/// もどるボタン
	/// </summary>
	public void OnClick_BackButton() {
		if ( isButtonPressed ) {
			return;
		}
		isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayPattern = MemberFieldController.DisplayPattern.Sg;
		SingletonMonoBehaviour<GameData>.Instance.EnemyTeamSceneDisplayType = MemberFieldController.DisplayType.Fielder;
		SceneUtil.SceneChange("S12_Match", 0.2f, Color.black);
	}
}
