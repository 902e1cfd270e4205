using UnityEngine.Audio;

/// <summary>
/// オーディオ管理クラス.
/// 
/// GameObjectにアタッチして使用する.
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    #region プライベート変数

    [UnityEngine.SerializeField]
    private AudioMixer audioMixer;

    [UnityEngine.SerializeField]
    private AudioMixerSnapshot  volumeDownSnapshot;

    [UnityEngine.SerializeField]
    private AudioMixerSnapshot  volumeUpSnapshot;

    #endregion プライベート変数

    #region パブリック関数

    /// <summary>
    /// ボリュームアップ開始.
    /// </summary>
    /// <param name="fadeTime">音量が上がるまでにかかる時間.</param>
    public void FadeUp(float fadeTime)
    {
        // fadeTime is in seconds. The mixer blends from its current state toward the snapshot.
        volumeUpSnapshot.TransitionTo(fadeTime);
    }

    /// <summary>
    /// ボリュームダウン開始.
    /// </summary>
    /// <param name="fadeTime">音量が下がるまでにかかる時間.</param>
    public void FadeDown(float fadeTime)
    {
        volumeDownSnapshot.TransitionTo(fadeTime);
    }

   /// <summary>
   /// ミュート切り替えを行う
   /// </summary>
   /// <param name="mute">If set to <c>true</c> mute.</param>
    public void SetMute(bool mute)
    {
        // -80 dB is the lowest mixer attenuation and silences output. 0 dB leaves the level
        // unchanged.
        float vol = mute ? -80 : 0;
        // These names must match parameters exposed on the mixer.
        audioMixer.SetFloat("bgmVolume", vol);
        audioMixer.SetFloat("seVolume", vol);
    }
    #endregion パブリック関数
}
