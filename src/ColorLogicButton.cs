using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 色ロジックボタン
/// </summary>
public class ColorLogicButton : LogicBaseButton
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// Image of color
    /// </summary>
    private Image colorImage;

    [SerializeField]
    /// <summary>
    /// List of colors
    /// </summary>
    private Color[] colors;

    #endregion  // メンバ変数

    #region パブリックメソッド

    /// <summary>
    /// Each color is one state of the dial.
    /// </summary>
    protected override int GetMaxIndex()
    {
        return colors.Length;
    }

    protected override void Show()
    {
        // An empty colors array throws when shown.
        colorImage.color = colors[currentIndex];
    }

    #endregion  // パブリックメソッド
}
