using UnityEngine;

/// <summary>
/// つづきからボタン
/// </summary>
public class ContinueButton : MonoBehaviour
{
    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        // Opens the game without touching saved data, unlike the reset path.
        ScreenManager.Instance.ShowGame();
    }
}
