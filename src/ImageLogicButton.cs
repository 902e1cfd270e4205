using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image logic button
/// </summary>
public class ImageLogicButton : LogicBaseButton
{

    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// List of sprites
    /// </summary>
    private Sprite[] sprites;

    [SerializeField]
    /// <summary>
    /// Image of button
    /// </summary>
    private Image buttonImage;

    #endregion  // メンバ変数

    #region メソッド

    /// <summary>
    /// An empty sprite list gives zero states.
    /// </summary>
    protected override int GetMaxIndex()
    {
        return sprites.Length;
    }

    protected override void Show()
    {
        // With no sprites or too few, the image is left as it is.
        if (sprites != null &&
            sprites.Length > currentIndex)
        {
            buttonImage.sprite = sprites[currentIndex];
        }
    }
    #endregion  // メソッド
}
