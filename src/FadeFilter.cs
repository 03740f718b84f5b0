using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// フェードフィルタ処理を行うクラス。
/// </summary>
public class FadeFilter : SingletonMonoBehaviour<FadeFilter> {

    // フェードの状態．
    private enum State {
        Non,
        In,
        Out
    }

    // 現在のフェードの状態.
    private State currentState;

    // フェード用のテクスチャ.
    private Texture2D fadeTexture;

    // フェードで使う色.
    private Color fadeColor;

    // フェードのアルファ値.
    private float alpha;

    /// <summary>
    /// 待機中であるか
    /// </summary>
    public bool IsIdle {
		get { return this.currentState == State.Non; }
    }

    protected override void AwakeAtOnce ()
    {
        currentState = State.Non;

        // A 1x1 white texture. GUI.color tints it each frame to give the
        // fade color.
        fadeTexture = new Texture2D(1, 1, TextureFormat.RGB24, false);
        fadeTexture.SetPixel(0, 0, Color.white);
        fadeTexture.Apply();
    }

	/// <summary>
	/// 画面へフィルタを描画する
	/// </summary>
    void OnGUI()
    {
        // 待機中の場合は処理を行わない．
        if (IsIdle) {
            return;
        }

        // Texutreの透過度を更新.
        GUI.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, alpha);

        // Textureを描画.
        Rect drawRect = new Rect(0f, 0f, Screen.width, Screen.height);
        // Covers the whole screen every OnGUI pass while a fade is running.
        GUI.DrawTexture(drawRect, fadeTexture);
    }

	/// <summary>
	/// アニメーションをキャンセルする
	/// </summary>
	public void Cancel()
	{
		// FadeIn and FadeOut start their coroutines from an IEnumerator, so all of this
		// component's coroutines are stopped and the state is reset.
		StopAllCoroutines();
		currentState = State.Non;
	}
	
    /// <summary>
    /// フェードインを開始する
	/// </summary>
	/// <param name="color">色</param>
	/// <param name="period">アニメーション時間</param>
	/// <param name="border">色がない状態を0とした境界の値（色を乗算するので、画像を明るくするため1以上でも可）</param>
	/// <param name="action">終了時に呼ぶ処理</param>
    public void FadeIn(Color color, float period, float border = 1f, Action action = null)
    {
        fadeColor = color;
		StartCoroutine (this._FadeIn (period, border, action));
	}

	/// <summary>
	/// フェードアウトを開始する
	/// </summary>
	/// <param name="color">色</param>
	/// <param name="period">アニメーション時間</param>
	/// <param name="border">色がない状態を0とした境界の値（色を乗算するので、画像を明るくするため1以上でも可）</param>
	/// <param name="action">終了時に呼ぶ処理</param>
	public void FadeOut(Color color, float period, float border = 1f, Action action = null)
	{
		fadeColor = color;
		// The state stays Out, so the screen stays covered until a fade-in.
		StartCoroutine (this._FadeOut (period, border, action, false));
	}

	/// <summary>
	/// 画面を覆ってから、徐々に表示を開始する
	/// </summary>
	public void FadeOutFadeIn(Color color, float period, float border = 1f, Action fadeOutAction = null, Action fadeInAction = null)
	{
		fadeColor = color;
		// The fade-out passes false so the state never returns to Non between the two halves. The
		// filter keeps drawing, and IsIdle stays false until the fade-in ends.
		StartCoroutine (this._FadeOut (period, border, ()=>{
			if (fadeOutAction != null) fadeOutAction();
			// The fade-in starts after fadeOutAction, so the screen is fully covered while that
			// action runs.
			StartCoroutine(_FadeIn(period, border, fadeInAction, true));
		}, false));
	}
	
	/// <summary>
	/// フェードインコルーチン
	/// </summary>
	/// <param name="period">フェード時間</param>
	/// <param name="action">終了時に呼ぶ処理</param>
	private IEnumerator _FadeIn(float period, float border, Action action, bool statusChangeable=true)
	{
		currentState = State.In;
		
		float time = 0.0f;
		// The loop includes time == period, so at least one frame is drawn. A period of 0 makes
		// time / period NaN on the first pass.
		while (time <= period) {
			// Alpha goes from border down to 0. A border above 1 holds full cover longer, because
			// GUI clamps the color.
			alpha = Mathf.Lerp(border, 0.0f, time / period);

			time += Time.deltaTime;
			yield return 0;
		}
		
		// The action runs before the state is reset, so IsIdle is still false inside it.
		if (action != null) {
			action();
		}
		
		if (statusChangeable) {
			currentState = State.Non;
		}
	}
	
	/// <summary>
	/// フェードアウトコルーチン
	/// </summary>
	/// <param name="period">フェード時間</param>
	/// <param name="action">終了時に呼ぶ処理</param>
	private IEnumerator _FadeOut(float period, float border, Action action, bool statusChangeable=true)
	{
		currentState = State.Out;
		
		float time = 0.0f;
		while (time <= period) {
			
			// Alpha goes from 0 up to border. The last frame may stop short of border by one
			// deltaTime.
			alpha = Mathf.Lerp(0.0f, border, time / period);
			
			time += Time.deltaTime;
			yield return 0;
		}
		
		if (action != null) {
			action();
		}
		
		if (statusChangeable) {
			currentState = State.Non;
		}
	}
}
