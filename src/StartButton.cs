/*
 * Starts the game on the first press. On later presses it asks TitleManager to show the dialog
 * instead. The "already started" flag is saved per save file name.
 */
using UnityEngine;

/// <summary>
/// スタートボタンの処理クラス
/// </summary>
public class StartButton : MonoBehaviour
{
    // 識別子
    private const string identifier = "StartButton.IsAlreadyStarted";

    [SerializeField]
    private TitleManager titleManager;

    /// <summary>
    /// クリックイベント
    /// </summary>
    public void OnClicked()
    {
        string identify = DataManager.Instance.GetFileName() + "." + identifier;

        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        // The flag is read from storage on each press, so after a data reset it again depends on
        // what is saved.
        bool isAlreadyStarted = EasySaveManager.Load<bool>(identify);

        if (isAlreadyStarted)
        {
            titleManager.ShowDialog();
        }
        else
        {
            // The flag is saved before the game screen opens, so the next press from the title
            // goes to the dialog.
            EasySaveManager.Save<bool>(true, identify);
            ScreenManager.Instance.ShowGame();
        }
    }
}
