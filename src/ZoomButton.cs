/*
 * Moves the room manager to the configured destination room when clicked.
 */
using UnityEngine;

/// <summary>
/// 拡大ボタン
/// </summary>
public class ZoomButton : MonoBehaviour
{
    #region メンバ変数

    [SerializeField]
    private Room destinationRoom;

    #endregion  // メンバ変数

    #region メソッド

    public void OnClicked()
    {
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }
    #endregion  // メソッド

}
