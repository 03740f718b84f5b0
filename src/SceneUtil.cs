/*
 * Every overload passes on to the five-argument one, which fills in no music change, a 0.2-second
 * black fade and no restart. That method asks the FadeFilter singleton to fade out and back in. In
 * the callback, it loads the scene and, if a name was given, switches the music through
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// フェードをはさんでシーンを切り替える
/// </summary>
public static class SceneUtil
{
    private const float defaultFadePeriod = 0.2f;

    public static void SceneChange(string sceneName)
    {
        SceneChange(sceneName, string.Empty);
    }

    public static void SceneChange(string sceneName, string bgm)
    {
        SceneChange(sceneName, bgm, defaultFadePeriod, Color.black);
    }

    public static void SceneChange(string sceneName, float fadePeriod, Color color)
    {
        SceneChange(sceneName, string.Empty, fadePeriod, color);
    }

    public static void SceneChange(string sceneName, string bgm, float fadePeriod, Color color)
    {
        SceneChange(sceneName, bgm, fadePeriod, color, false);
    }

    /// <summary>
    /// 画面を覆ってからシーンを読み込み、BGM を切り替えてから表示する
    /// </summary>
    /// <param name="restartBgm">同じ BGM が鳴っていても最初から鳴らし直すか</param>
    public static void SceneChange(string sceneName, string bgm, float fadePeriod, Color color, bool restartBgm)
    {
        SingletonMonoBehaviour<FadeFilter>.Instance.FadeOutFadeIn(color, fadePeriod, 1f, () =>
        {
            SceneManager.LoadScene(sceneName);
            // A null or empty name leaves the current music as it is; a track with the same name
            // keeps playing unless restartBgm is set.
            if (!string.IsNullOrEmpty(bgm))
            {
                SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(bgm, restartBgm);
            }
        });
    }
}
