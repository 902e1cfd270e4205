/*
 * Tracks which room is shown and moves between rooms. It activates one room GameObject at a time
 * and remembers the name of the room last left. It shows only the arrow buttons that lead to a
 * neighbouring room. InitRoom must run before ChangeDirection, because directions are looked up on
 * currentRoom. MoveTitle hides the current room when leaving for the title screen.
 */
using UnityEngine;

/// <summary>
/// 部屋管理
/// </summary>
public class RoomManager : SingletonMonoBehaviour<RoomManager>
{
    // 左移動ボタン
    [SerializeField]
    private ArrowButton leftArrowButton;
    // 下移動ボタン
    [SerializeField]
    private ArrowButton downArrowButton;
    // 右移動ボタン
    [SerializeField]
    private ArrowButton rightArrowButton;
    // ヒントボタン
    [SerializeField]
    private HintButton hintButton;
    // 初期ルーム
    [SerializeField]
    private Room initRoom;
    // 現在ルーム
    private Room currentRoom;
    // 前のルーム
    private string previousRoom;

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        dontDestroyObject = false;
        base.Awake();
    }

    /// <summary>
    /// 部屋の初期化
    /// </summary>
    public void InitRoom()
    {
        // Moving to the start room sets currentRoom and the arrow visibility before the buttons
        // are made clickable.
        MoveRoom(initRoom);
        EnableUIButton();
    }

    /// <summary>
    /// 部屋の移動方向変更
    /// </summary>
    /// <param name="direction"></param>
    public void ChangeDirection(ArrowButton.Directions direction)
    {
        Room room = null;

        switch (direction)
        {
            case ArrowButton.Directions.Left: room = currentRoom.LeftRoom; break;
            case ArrowButton.Directions.Right: room = currentRoom.RightRoom; break;
            case ArrowButton.Directions.Down: room = currentRoom.DownRoom; break;
            default: break;
        }

        // A direction with no neighbour leaves the room and previousRoom unchanged.
        if (room != null)
        {
            MoveRoom(room);
        }
    }

    /// <summary>
    /// 部屋の移動
    /// </summary>
    /// <param name="directionRoom"></param>
    public void MoveRoom(Room directionRoom)
    {
        if (currentRoom != null)
        {
            currentRoom.gameObject.SetActive(false);
            // The name of the room just left is kept; for example, InitRoom on room A then a move
            // to B makes GetPreviousRoom return "A".
            previousRoom = currentRoom.name;
        }

        currentRoom = directionRoom;
        // The new room is activated after the old one is hidden, so moving to the same room leaves
        // it visible.
        currentRoom.gameObject.SetActive(true);

        // Arrows are hidden when they have no target; this is separate from the interactable flag
        // that EnableUIButton and DisableUIButton set.
        leftArrowButton.gameObject.SetActive(currentRoom.LeftRoom != null);
        downArrowButton.gameObject.SetActive(currentRoom.DownRoom != null);
        rightArrowButton.gameObject.SetActive(currentRoom.RightRoom != null);
    }

    /// <summary>
    /// UIボタンの有効化
    /// </summary>
    public void EnableUIButton()
    {
        leftArrowButton.SetEnabled(true);
        downArrowButton.SetEnabled(true);
        rightArrowButton.SetEnabled(true);
        // The hint button is locked and unlocked together with the arrows, so all navigation and
        // hint input switch together.
        hintButton.SetEnabled(true);
    }

    /// <summary>
    /// UIボタンの無効化
    /// </summary>
    public void DisableUIButton()
    {
        leftArrowButton.SetEnabled(false);
        downArrowButton.SetEnabled(false);
        rightArrowButton.SetEnabled(false);
        hintButton.SetEnabled(false);
    }

    /// <summary>
    /// 前のルームの取得
    /// </summary>
    /// <returns></returns>
    public string GetPreviousRoom()
    {
        // Null until the first move away from a room. After MoveTitle the next MoveRoom does not
        // update it, because currentRoom is null then.
        return previousRoom;
    }

    /// <summary>
    /// タイトルの移動
    /// </summary>
    public void MoveTitle()
    {
        if (currentRoom != null)
        {
            currentRoom.gameObject.SetActive(false);
            // Clearing currentRoom makes the next InitRoom move to the start room without
            // recording a previous room.
            currentRoom = null;
        }
    }
}
