using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 正解したら移動するRoomを管理する
/// </summary>
public class MoveAfterSortRoomManager : SortRoomManager
{
    // 正解した時の移動先のRoom
    [SerializeField]
    protected Room destinationRoom;

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 次のroomに移動する
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }
}
