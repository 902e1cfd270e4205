/*
 * Plays the button sound and reveals the answer text that HintDialog hides each time it is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒントの回答の表示ボタン
/// </summary>
public class HintAnswerButton : MonoBehaviour
{
    // 回答用テキスト
    [SerializeField]
    private Text answerText;

    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        answerText.gameObject.SetActive(true);
    }
}
