/*
 * Shows a pause overlay when the application is paused, freezing Time.timeScale and showing an ad.
 * The overlay is stretched over the Canvas and stays open until its close button restores time,
 * hides the rectangle ad, fires OnRestart and destroys it. SetInvalid suppresses all handling, and
 * SetInvalidCount skips a set number of pause cycles.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PauseController : SingletonMonoBehaviour<PauseController>
{
    public GameObject PrefabObject;

    public System.Action OnPause = () => { };
    public System.Action OnResume = () => { };
    public System.Action OnRestart = () => { };

    private GameObject obj;
    private bool isInvalid;
    private int invalidCount;

    void OnApplicationPause(bool isPause)
    {
        // While invalidCount is nonzero, pauses are ignored and each resume uses up one count;
        // e.g. after SetInvalidCount(1), one trip to the background shows nothing and the next
        // shows the overlay.
        if (invalidCount != 0 && isPause == true)
        {
            return;
        }
        else if (invalidCount != 0 && isPause == false)
        {
            invalidCount--;
            return;
        }

        if (isInvalid == true)
        {
            return;
        }

        if (obj == null && isPause == true)
        {
            Time.timeScale = 0;
            AdManager.ShowCustomSizeAd(0);
            obj = Instantiate(PrefabObject);
            obj.transform.SetParent(GameObject.Find("Canvas").transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            RectTransform rect = obj.GetComponent<RectTransform>();
            // Zero offsets put the overlay's edges on its anchors within Canvas.
            rect.offsetMax = new Vector2(0, 0);
            rect.offsetMin = new Vector2(0, 0);
            obj.transform.Find("Frame/CloseButton").GetComponent<Button>().onClick.AddListener(() => OnClick_CloseButton());
            OnPause();
        }
        else if (obj != null && isPause == false)
        {
            // Resuming leaves the overlay open; only the close button removes it.
            OnResume();
        }
    }

    public void OnClick_CloseButton()
    {
        Time.timeScale = 1;
        if (obj != null)
        {
            SingletonMonoBehaviour<AdGenerationBannerManager>.Instance.HideRectangle(0);
            OnRestart();
            Destroy(obj);
        }
    }

    public void SetInvalid(bool flg)
    {
        isInvalid = flg;
    }

    public void SetInvalidCount(int count)
    {
        invalidCount = count;
    }
}
