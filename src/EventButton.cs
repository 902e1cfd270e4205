/*
 * Relays a UI click to every subscriber of Clicked, passing this button so that one handler shared
 * by several buttons can tell which one fired.
 */
using UnityEngine;

/// <summary>
/// イベントボタン
/// </summary>
public class EventButton : MonoBehaviour
{
    #region メンバ変数

    /// <summary>
    /// SE for click
    /// </summary>
    public SoundEffectTypes ClickSE = SoundEffectTypes.Item;

    #endregion  // メンバ変数

    #region イベント

    public delegate void ClickHandler(EventButton eventButton);
    public event ClickHandler Clicked;

    #endregion  // イベント

    #region イベントメソッド

    public void OnClicked()
    {
        if (Clicked != null)
        {
            Clicked(this);
        }
    }

    #endregion  // イベントメソッド
}
