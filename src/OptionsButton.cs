/*
 * Plays the button sound and asks the scene's TitleManager to open the options dialog.
 */
using UnityEngine;

/// <summary>
/// オプションボタン
/// </summary>
public class OptionsButton : MonoBehaviour {

    [SerializeField]
    private TitleManager titleManager;

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        titleManager.ShowOptionDialog();
    }
}
