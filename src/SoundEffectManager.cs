/*
 * Plays sound effects on one AudioSource, picking the clip by the SoundEffectTypes value.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// SE管理.
/// </summary>
public class SoundEffectManager : SingletonMonoBehaviour<SoundEffectManager>
{
    [SerializeField]
    private AudioSource SeAudioSource;

    [SerializeField]
    private List<AudioClip> SeAudioClips;

    /// <summary>
    /// SE再生します。
    /// </summary>
    /// <param name="type">SEのタイプ</param>
    public void Play(SoundEffectTypes type)
    {
        if (type == SoundEffectTypes.None)
        {
            return;
        }

        // タイプ列挙型に対応したサウンドを鳴らす
        int seType = (int)type;
        // The enum's int value is the list index, so SeAudioClips must be ordered to match
        // SoundEffectTypes; setting the clip replaces whatever sound is currently playing.
        SeAudioSource.clip = SeAudioClips[seType];
        SeAudioSource.Play();
    }
}
