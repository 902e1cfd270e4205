using UnityEngine;

/// <summary>
/// タイトル管理
/// </summary>
public class TitleManager : MonoBehaviour
{
    // ダイアログ
    [SerializeField]
    private GameObject resetDialog;

    // オプションダイアログ
    [SerializeField]
    private GameObject optionDialog;

    // Use this for initialization
    void Start()
    {
        // Start runs only once, so the fade-in plays on the first activation and not on later
        // re-enables.
        StartCoroutine(ScreenFader.FadeSceneIn(ScreenFader.FadeType.None));
    }

    /// <summary>
    /// アクティブ化時の処理
    /// </summary>
    private void OnEnable()
    {
        // Both dialogs close whenever the title becomes active, so one left open is not shown on
        // return.
        HideDialog();
        HideOptionDialog();
    }

    /// <summary>
    /// ダイアログ表示
    /// </summary>
    public void ShowDialog()
    {
        resetDialog.SetActive(true);
    }

    /// <summary>
    /// ダイアログ非表示
    /// </summary>
    public void HideDialog()
    {
        resetDialog.SetActive(false);
    }

    /// <summary>
    /// オプションダイアログ表示
    /// </summary>
    public void ShowOptionDialog()
    {
        optionDialog.SetActive(true);
    }

    /// <summary>
    /// オプションダイアログ非表示
    /// </summary>
    public void HideOptionDialog()
    {
        optionDialog.SetActive(false);
    }
}
