/*
 * Owns two AudioSources added to its own object on first wake: a looping one for music and one for
 * effects. Music and effects both check the GameData switches: music plays at volume 0 when its
 * switch is off, and effects do not play at all. bgmVolume keeps the chosen music volume apart
 * from the source's current volume.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// BGM と効果音を鳴らす。GameData の PlayBGM / PlaySE に従う
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    private const float defaultBgmVolume = 0.8f;

    public float seVolume = 1f;

    private float bgmVolume = defaultBgmVolume;
    private AudioSource bgmSource;
    private AudioSource seSource;

    protected override void AwakeAtOnce()
    {
        bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        seSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM(string bgmName, bool restart = false)
    {
        // Loading again is skipped only when a clip with the same name is already playing and no
        // restart is asked. A paused clip counts as not playing, so it starts again from the
        // beginning.
        if (bgmSource.clip != null && bgmSource.clip.name == bgmName && bgmSource.isPlaying && !restart)
        {
            return;
        }
        bgmSource.clip = Resources.Load<AudioClip>(bgmName);
        bgmSource.volume = SingletonMonoBehaviour<GameData>.Instance.PlayBGM ? bgmVolume : 0f;
        bgmSource.Play();
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }

    public void PauseBGM(bool fade)
    {
        bgmSource.Pause();
    }

    public void ResumBGM()
    {
        bgmSource.UnPause();
    }

    /// <summary>
    /// BGM の音量を変える。音が出るようになったら止まっていた BGM を鳴らす
    /// </summary>
    public void ChangeBGMVolume(float volume, int fadeTime)
    {
        bgmVolume = volume;
        bgmSource.volume = volume;
        if (volume > 0f && bgmSource.clip != null)
        {
            bgmSource.Play();
        }
    }

    public void PlaySE(string seName, float delay = 0f)
    {
        if (!SingletonMonoBehaviour<GameData>.Instance.PlaySE)
        {
            return;
        }
        // The delayed path calls back into PlaySE, so the GameData switch is checked again when
        // the wait ends.
        if (delay > 0f)
        {
            StartCoroutine(PlaySEDelayed(seName, delay));
            return;
        }
        seSource.volume = seVolume;
        seSource.PlayOneShot(Resources.Load<AudioClip>(seName));
    }

    private IEnumerator PlaySEDelayed(string seName, float delay)
    {
        yield return new WaitForSeconds(delay);
        PlaySE(seName);
    }
}
