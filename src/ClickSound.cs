/*
 * Plays the sound effect named in SoundEffect through the SoundManager singleton whenever OnClick
 * is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// クリック時にSEを再生するクラス
/// </summary>
public class ClickSound : MonoBehaviour {
	// Inspecterから指定したいボイスを指定する
	public string SoundEffect;
	
	public void OnClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundEffect, 0f);
	}
}
