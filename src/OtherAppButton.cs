/*
 * Opens the store page listing the developer's other apps in the system browser or store app.
 */
using UnityEngine;

/// <summary>
/// 別のアプリボタン
/// </summary>
public class OtherAppButton : MonoBehaviour {

    // androidの場合のURL
    [SerializeField]
    protected string androidURL = "http://play.google.com/store/apps/dev?id=0000000000000000000";

    // iOSの場合のURL
    [SerializeField]
    protected string iosURL = "http://appstore.com/exampledeveloper";

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        string url = string.Empty;
        url = androidURL;

        // An address cleared in the inspector turns the click into a no-op instead of opening an
        // empty URL.
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }
}
