/*
 * Plays the button sound, shows a rewarded video ad, and reveals the hint or an error based on the
 * ad's result, given to onComplete as a callback.
 */
using UnityEngine;

/// <summary>
/// ヒントを表示するボタン
/// </summary>
public class HintYesButton : MonoBehaviour
{
    // ヒントダイアログ
    [SerializeField]
    private HintDialog hintDialog;

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        AdmobManager.Instance.ShowRewardBasedVideo(onComplete);
    }

    /// <summary>
    /// 完了時の処理
    /// </summary>
    /// <param name="rewarded"></param>
    private void onComplete(bool rewarded)
    {
        // Only a rewarded result shows the hint. A skipped or failed ad shows the error message.
        if (rewarded)
        {
            hintDialog.ShowHint();
        }
        else
        {
            hintDialog.ShowError();
        }
    }
}
