using TextFx;
using UnityEngine;

/// <summary>
/// クリアダイアログ
/// </summary>
public class ClearDialog : MonoBehaviour
{
    // クリアテキスト
    [SerializeField]
    private TextFxUGUI clearText;

    /// <summary>
    /// アクティブ化時の処理
    /// </summary>
    private void OnEnable()
    {
        // Restarts the clear text animation every time the dialog is shown.
        clearText.AnimationManager.PlayAnimation(0f, 0);
    }
}
