/*
 * Sends the player to the app's store review page by opening a market URL built from
 * Application.identifier.
 */
using UnityEngine;

/// <summary>
/// レビューマネージャー
/// </summary>
public class ReviewManager : SingletonMonoBehaviour<ReviewManager>
{
    #region メンバ変数

    /// <summary>
    /// iOSレビュー用Apple ID
    /// </summary>
    public string appleId = string.Empty;

    #endregion  // メンバ変数

    #region メソッド

    protected override void Awake()
    {
        dontDestroyObject = false;
        base.Awake();
    }

    public void Request()
    {
        // マーケットアプリのレビューページへ飛ばす
        var url = "market://details?id=" + Application.identifier;
        Application.OpenURL(url);
    }
    #endregion // メソッド
}
