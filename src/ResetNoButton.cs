/*
 * Plays the cancel sound and closes the reset confirmation dialog, leaving the saved data
 * untouched.
 */
using UnityEngine;

/// <summary>
/// リセットダイアログ表示ボタン
/// </summary>
public class ResetNoButton : MonoBehaviour {

    [SerializeField]
    private TitleManager titleManager;

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Cancel);
        titleManager.HideDialog();
    }
}
