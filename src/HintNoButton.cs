using UnityEngine;

/// <summary>
/// ヒントしないボタン
/// </summary>
public class HintNoButton : MonoBehaviour
{
    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Cancel);
        // Closes the dialog without showing an ad.
        GameManager.Instance.HideHintDialog();
    }
}
