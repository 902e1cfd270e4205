/*
 * A control for an order puzzle that plays the input sound on click and passes its configured
 * OrderButtonTypes value to subscribers, which decide what to do with it.
 */
using UnityEngine;

/// <summary>
/// 順序ロジックの左右ボタン
/// </summary>
public class OrderLogicButton : MonoBehaviour
{
    [SerializeField]
    private OrderButtonTypes buttonType;

    #region イベント

    public delegate void ClickHandler(OrderButtonTypes type);
    public event ClickHandler Clicked;

    #endregion  // イベント

    #region プロパティ

    public OrderButtonTypes ButtonType
    {
        get { return buttonType; }
    }

    #endregion  // プロパティ

    #region メソッド

    public void OnClicked()
    {
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(SoundEffectTypes.Input);

        if (Clicked != null)
        {
            Clicked(buttonType);
        }
    }
    #endregion  // メソッド
}
