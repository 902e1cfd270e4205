/*
 * Sends a fixed movement direction, chosen per instance in the inspector, to RoomManager when
 * clicked, and lets RoomManager grey the button out while still showing it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 矢印ボタン
/// </summary>
[RequireComponent(typeof(Button))]
public class ArrowButton : MonoBehaviour
{
    // 移動方向
    public enum Directions
    {
        Left,
        Right,
        Down
    }
    // 矢印ボタン
    [SerializeField]
    private Directions arrowDirection;

    /// <summary>
    /// ボタンクリック時の処理
    /// </summary>
    public void OnClicked()
    {
        // RoomManager looks this direction up on the current room, and a direction with no
        // neighbouring room makes the click do nothing.
        RoomManager.Instance.ChangeDirection(arrowDirection);
    }

    /// <summary>
    /// ボタンの有効状態を変更する
    /// </summary>
    /// <param name="enabled"></param>
    public void SetEnabled(bool enabled)
    {
        Button button = GetComponent<Button>();
        button.interactable = enabled;
    }
}
