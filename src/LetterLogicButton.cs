/*
 * A logic button whose state is shown as text: each index picks an entry from letters, and the
 * cycle length equals the number of entries.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英数字ロジックボタン
/// </summary>
public class LetterLogicButton : LogicBaseButton
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// 表示文字
    /// </summary>
    private Text letterText;

    [SerializeField]
    /// <summary>
    /// 表示文字のリスト
    /// </summary>
    private string[] letters;

    #endregion  // メンバ変数

    #region メソッド

    protected override int GetMaxIndex()
    {
        return letters.Length;
    }

    protected override void Show()
    {
        letterText.text = letters[currentIndex];
    }
    #endregion  // メソッド
}
