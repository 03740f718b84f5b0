/*
 * Gives each subclass a static Instance, looked up with FindObjectOfType on first use and then
 * cached. The copy that Instance resolves to is kept across scene loads and gets AwakeAtOnce;
 * every other copy removes itself.
 */
using UnityEngine;

/// <summary>
/// シーンをまたいで一つだけ存在する MonoBehaviour の基底クラス
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }

    // 最初のインスタンスだけを残し、シーンをまたいで保持する
    private void Awake()
    {
        if (Instance != this)
        {
            // Only the component is removed; its GameObject stays.
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(gameObject);
        AwakeAtOnce();
    }

    /// <summary>
    /// 最初のインスタンスの Awake で一度だけ呼ばれる
    /// </summary>
    protected virtual void AwakeAtOnce()
    {
    }
}
