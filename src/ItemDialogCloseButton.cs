using UnityEngine;

/// <summary>
/// Close button on the item dialog
/// </summary>
public class ItemDialogCloseButton : MonoBehaviour
{

    #region メソッド

    /// <summary>
    /// Callback when the button is clicked
    /// </summary>
    public void OnClicked()
    {
        // Sound plays before the dialog closes.
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(SoundEffectTypes.Cancel);

        var gameManager = SingletonMonoBehaviour<GameManager>.Instance;
        // The same path as a third tap on the zoomed item, so selection state is reset too.
        gameManager.HideItemDialog();
    }

    #endregion  // メソッド
}
