/*
 * At Start, replaces the sibling Text's content with the Inspector Japanese message when the
 * system language is Japanese; otherwise the text already in the component is kept.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PrineVan.UI
{
    /// <summary>
    /// 各言語毎にUI要素のメッセージ切り替えを行うクラス.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class LocalizeText : MonoBehaviour
    {
        [SerializeField, Multiline(2)]
        private string japaneseMessage;

        /// <summary>
        /// 最初のフレーム更新の前に呼ばれる初期化処理.
        /// </summary>
        private void Start()
        {
            if(Application.systemLanguage == SystemLanguage.Japanese)
            {
                this.GetComponent<Text>().text = this.japaneseMessage;
            }
        }
    }
}
