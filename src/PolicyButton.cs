/*
 * Opens the privacy policy page in the system language, Japanese or English, with English as the
 * fallback for any other language.
 */
using UnityEngine;

/// <summary>
/// プライバシーポリシーボタン
/// </summary>
public class PolicyButton : MonoBehaviour {

    [SerializeField]
    private string jaURL = "http://studio.example/ja/game-privacy-policy";

    [SerializeField]
    private string enURL = "http://studio.example/en/game-privacy-policy";

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        string url = isJapanese ? jaURL : enURL;

        // An empty address for the chosen language makes the click do nothing.
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }
}
