/*
 * Plays the cancel sound and asks TitleManager to close the options dialog.
 */
using UnityEngine;

/// <summary>
/// オプションクローズボタン
/// </summary>
public class OptionsCloseButton : MonoBehaviour {

    [SerializeField]
    private TitleManager titleManager;

    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Cancel);
        titleManager.HideOptionDialog();
    }
}
