/*
 * Base class for hint dialogs. Each enable starts on the confirm view. ShowHint asks the subclass
 * for its text through showHintMessage, which is expected to call showText, and then switches to
 * the hint view. ShowError puts a localized failure message in the same view and hides the answer
 * button. The Japanese or English text is picked from the system language.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒントダイアログ
/// </summary>
public abstract class HintDialog : MonoBehaviour
{
    // ヒント選択画像
    [SerializeField]
    protected GameObject confirmHintUI;

    // ヒント画像
    [SerializeField]
    protected GameObject hintUI;

    // ヒントテキスト
    [SerializeField]
    protected Text hintText;

    // 回答テキスト
    [SerializeField]
    protected Text answerText;

    // 回答ボタン
    [SerializeField]
    protected GameObject answerButton;

    // 閉じるボタン
    [SerializeField]
    protected GameObject closeButton;

    /// <summary>
    /// アクティブ化の処理
    /// </summary>
    protected virtual void OnEnable()
    {
        // Resets to the confirm view and hides any answer revealed last time, so reopening the
        // dialog never shows an old answer.
        confirmHintUI.SetActive(true);
        hintUI.SetActive(false);

        answerText.gameObject.SetActive(false);
    }

    /// <summary>
    /// ヒント表示
    /// </summary>
    public void ShowHint()
    {
        // The text is filled before the hint view appears, so the view never shows stale text.
        showHintMessage();
        showHintUI();
    }

    /// <summary>
    /// エラー表示
    /// </summary>
    public void ShowError()
    {
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        hintText.text = isJapanese ? "広告の取得に失敗しました。" : "Failed to show help.";
        showHintUI();

        // Comes after showHintUI because an error has no answer to reveal.
        answerButton.SetActive(false);
    }

    /// <summary>
    /// ヒント表示用UIに変更
    /// </summary>
    protected void showHintUI()
    {
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// テキスト表示
    /// </summary>
    /// <param name="jHint"></param>
    /// <param name="eHint"></param>
    /// <param name="jAnswer"></param>
    /// <param name="eAnswer"></param>
    protected void showText(string jHint, string eHint, string jAnswer = null, string eAnswer = null)
    {
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        hintText.text = isJapanese ? jHint : eHint;
        // If the answer arguments are omitted, they default to null and the answer text is
        // cleared.
        answerText.text = isJapanese ? jAnswer : eAnswer;

        // 回答がない時
        answerButton.SetActive(!string.IsNullOrEmpty(jAnswer));

        // 閉じるボタンの位置を調整
        float x = string.IsNullOrEmpty(jAnswer) ? 0 : 180;
        // With no answer the close button moves to x = 0, centred alone. With an answer it moves
        // to x = 180, beside the answer button. The y value is kept. Only jAnswer decides this, so
        // the English answer alone does not count.
        closeButton.transform.localPosition = new Vector2(x, closeButton.transform.localPosition.y);
    }

    /// <summary>
    /// ヒントメッセージを表示
    /// </summary>
    protected abstract void showHintMessage();
}
