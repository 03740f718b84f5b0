/*
 * Pages through TutorialImageList on Background and leaves when the pages run out or the close
 * button is tapped, going to OthersScenesName when GameData.IsFromOtherScene is set and to
 * MainScenesName otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TutorialController : MonoBehaviour {

	public string MainScenesName;
	public string OthersScenesName;
	public Button PrevButton;
	public Button NextButton;
	public Image Background;
	public List<Sprite> TutorialImageList;

	private int pageIndex;
	private bool isButtonPressed;

	void Start () {

		pageIndex = 0;
		PrevButton.interactable = false;
	}

	public void OnClick_NextButton() {

		if (isButtonPressed) {
            return;
        }
        isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);
		pageIndex++;
		PrevButton.interactable = true;
		// With 3 images, Next on page 2 makes pageIndex 3, which is not below the count, so the
		// tutorial ends instead of showing a page.
		if (pageIndex < TutorialImageList.Count) {
			Background.sprite = TutorialImageList[pageIndex];
		} else {
			sceneChange();
		}
		isButtonPressed = false;
	}

	public void OnClick_PrevButton() {
		
		if (isButtonPressed) {
            return;
        }
        isButtonPressed = true;
		// Page 0 is the lower bound; reaching it disables the previous button again.
		if (0 < pageIndex) {
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
			pageIndex--;
			Background.sprite = TutorialImageList[pageIndex];

			if (pageIndex <= 0) {
				PrevButton.interactable = false;
			}

		}
		isButtonPressed = false;
	}

	public void OnClick_CloseButton() {

		if (isButtonPressed) {
            return;
        }
        isButtonPressed = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);
		sceneChange();
		isButtonPressed = false;
	}

	void sceneChange() {
		
        isButtonPressed = true;
		if (SingletonMonoBehaviour<GameData>.Instance.IsFromOtherScene) {
			SceneUtil.SceneChange(OthersScenesName, 0.2f, Color.black);
		} else {
			SceneUtil.SceneChange(MainScenesName, 0.2f, Color.black);
		}
	}
}
