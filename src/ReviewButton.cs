using UnityEngine;

/// <summary>
/// レビューボタン
/// </summary>
public class ReviewButton : MonoBehaviour
{
    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void Clicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        // Opens the review dialog, which ReviewYesButton and ReviewNoButton answer.
        GameManager.Instance.ShowReviewDialog();
    }
}
