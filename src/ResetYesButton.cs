/*
 * Erases the saved progress and then starts the game, so the game begins from fresh data.
 */
using UnityEngine;

/// <summary>
/// データリセットボタン
/// </summary>
public class ResetYesButton : MonoBehaviour {

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        DataManager.Instance.ResetData();
        ScreenManager.Instance.ShowGame();
    }
}
