using UnityEngine;

namespace Util
{
    public class AwakePlatForm : MonoBehaviour
    {
        [SerializeField][Tooltip("Editorで使用するか")] bool IsAwakeEditor;
        [SerializeField][Tooltip("Androidで使用するか")] bool IsAwakeAndroid;
        [SerializeField][Tooltip("iOSで使用するか")] bool IsAwakeiOS;
        /// <summary>
        /// Awake runs before Start, so the object is either kept or destroyed before its other
        /// components start.
        /// </summary>
        private void Awake()
        {
            bool isAwake = IsAwakeAndroid;
#if UNITY_EDITOR
            isAwake = IsAwakeEditor;
#elif UNITY_IOS
            isAwake = IsAwakeiOS;
#endif
            if (isAwake)
            {
                gameObject.SetActive(true);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
