/*
 * Shows a logo screen: it loads game data at start, then changes scene after two seconds or on a
 * tap, whichever comes first. The tap is ignored while the fade filter is busy, and guardDuplicate
 * lets only the first trigger change the scene.
 */
using UnityEngine;

public class LogoController : MonoBehaviour
{
    public string UsualScenesName;
    public string UsualScenesBgm;
    public string FirstBootScenesName;
    public string FirstBootScenesBgm;
    private float elapsedTime;
    private bool guardDuplicate;
    private float fadePeriod = 1f;

    private float delayMoveTime = 2f;

    private void Start()
    {
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;
        SingletonMonoBehaviour<GameData>.Instance.Load();
    }

    private void Update()
    {
        // 演出中はスキップ
        if (!SingletonMonoBehaviour<FadeFilter>.Instance.IsIdle)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            MoveNext();
        }
    }

    // 定期更新
    private void FixedUpdate()
    {
        // fixedDeltaTime accumulates at a fixed rate, so the 2-second delay does not depend on the
        // frame rate.
        this.elapsedTime += Time.fixedDeltaTime;

        if (this.elapsedTime >= this.delayMoveTime)
        {
            this.MoveNext();
        }
    }


    /// <summary>
    /// 次の画面へ進む
    /// </summary>
    private void MoveNext()
    {
        if (this.guardDuplicate)
        {
            return;
        }
        // The flag is set before the scene change and never cleared, so later taps or timer ticks
        // do nothing.
        this.guardDuplicate = true;

        SceneUtil.SceneChange(this.UsualScenesName, this.fadePeriod, Color.white);
    }
}
