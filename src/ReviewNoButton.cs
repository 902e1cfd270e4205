using UnityEngine;

/// <summary>
/// 評価しない
/// </summary>
public class ReviewNoButton : MonoBehaviour
{
    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void Clicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Cancel);
        // Hides the dialog with the cancel sound, and no review is requested.
        GameManager.Instance.HideReviewDialog();
    }
}
