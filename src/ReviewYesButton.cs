using UnityEngine;

/// <summary>
/// 評価する
/// </summary>
public class ReviewYesButton : MonoBehaviour
{
    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void Clicked()
    {
        // Plays no sound and passes the request straight to ReviewManager.
        ReviewManager.Instance.Request();
    }
}
