/*
 * Pauses the assigned AudioSource every frame while GameCommon.isShowAdmob is true and unpauses it
 * otherwise. The ad close handlers clear that flag, which resumes the music.
 */
using UnityEngine;

/// <summary>
/// BGM管理.
/// </summary>
public class BGMScript : MonoBehaviour
{
    /// <summary>
    /// BGMで使用するコンポーネント.
    /// </summary>
    [SerializeField]
    private AudioSource audioSourceComponent;

    /// <summary>
    /// 更新処理.
    /// </summary>
    private void Update()
    {
        if (GameCommon.isShowAdmob == true)
        {
            this.audioSourceComponent.Pause();
        }
        else
        {
            this.audioSourceComponent.UnPause();
        }
    }
}
