/*
 * Checks a puzzle answer on click. The required items must have been used and the required flags
 * cleared, and then each logic button's current index must equal the answer at the same position.
 * A full match plays the correct sound, saves the logic flag as clear and raises Corrected; any
 * failure plays the incorrect sound and changes nothing. ResetInput rewinds the buttons once,
 * until DataManager.ResetInput is called again.
 */
using UnityEngine;

/// <summary>
/// チェックボタン
/// </summary>
public class LogicCheckBaseButton : MonoBehaviour
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// ロジックのフラグ
    /// </summary>
    private LogicFlags logicFlag;

    [SerializeField]
    /// <summary>
    /// ロジックボタン
    /// </summary>
    private LogicBaseButton[] buttons;

    [SerializeField]
    /// <summary>
    /// 回答
    /// </summary>
    private int[] answers;

    [SerializeField]
    /// <summary>
    /// 使用した必要のあるアイテム
    /// </summary>
    private ItemTypes[] needUsedItems;

    [SerializeField]
    /// <summary>
    /// クリアした必要のあるロジック
    /// </summary>
    private LogicFlags[] needClearLogics;

    #endregion  // メンバ変数

    #region イベント

    public delegate void CorrectHandler();

    /// <summary>
    /// 正解イベント
    /// </summary>
    public event CorrectHandler Corrected;

    #endregion  // イベント

    #region メソッド

    /// <summary>
    /// クリックイベント
    /// </summary>
    public void OnClicked()
    {
        bool isCorrect = true;
        var dataManager = SingletonMonoBehaviour<DataManager>.Instance;

        // アイテムを使用していたかの確認
        foreach (var item in needUsedItems)
        {
            var usedItem = dataManager.UsedItem(item);
            if (!usedItem)
            {
                isCorrect = false;
                break;
            }
        }

        // クリアしているかの確認
        if (isCorrect)
        {
            foreach (var logic in needClearLogics)
            {
                var isClear = dataManager.IsClearFlag(logic);
                if (!isClear)
                {
                    isCorrect = false;
                    break;
                }
            }
        }

        if (isCorrect)
        {
            // ロジックの正否確認
            for (int i = 0; i < buttons.Length; i++)
            {
                // answers needs at least as many entries as buttons, and any extra answers are
                // ignored; for example, indexes 2, 0, 1 against answers 2, 0, 1 pass.
                if (buttons[i].CurrentIndex != answers[i])
                {
                    isCorrect = false;
                    break;
                }
            }
        }

        if (isCorrect)
        {
            var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
            soundManager.Play(SoundEffectTypes.Correct);
            // The flag is saved before Corrected fires, so handlers that read it already see it
            // clear.
            dataManager.SaveFlagStatus(logicFlag, LogicStatus.Clear);

            if (Corrected != null)
            {
                Corrected();
            }
        }
        else
        {
            var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
            soundManager.Play(SoundEffectTypes.Incorrect);
        }
    }

    public void ResetInput()
    {
        var dataManager = SingletonMonoBehaviour<DataManager>.Instance;
        // After the first reset, SaveInput marks the flag, so later calls leave the buttons where
        // the player set them until DataManager.ResetInput clears the marks.
        bool needReset = dataManager.NeedReset(logicFlag);
        if (needReset)
        {
            foreach (var button in buttons)
            {
                button.ResetInput();
            }

            dataManager.SaveInput(logicFlag);
        }
    }

    #endregion  // メソッド
}
