/*
 * Reuses the use-item room, but when the use animation ends it asks RoomManager to move to
 * destinationRoom instead of redrawing. The serializable parameter classes below group the
 * inspector settings that the room managers read.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 使用したら移動できるRoomを管理する
/// </summary>
public class MoveAfterUseRoomManager : UseRoomManager
{
    [SerializeField]
    protected Room destinationRoom;

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 次のroomに移動する
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }
}

/// <summary>
/// Settings passed to DoAnimation: the frames, whether UI hides during playback and the duration,
/// which defaults to 0.5 seconds.
/// </summary>
[System.Serializable]
public class AnimeParameter
{
    // アニメーションのスプライト
    public Sprite[] AnimeSprites;

    // アニメ中にUIを非表示にするか
    public bool HideUIDuringAnime;

    // アニメーション表示の時間
    public float AnimeSecond = 0.5F;
}

/// <summary>
/// Read by the flag rooms: the flag to test, the sprite for each flag state and optional UI objects
/// toggled per state.
/// </summary>
[System.Serializable]
public class FlagParameter
{
    // 判定するロジック
    public LogicFlags LogicFlag;

    // フラグが立っていない時の画像
    public Sprite BeforeSprite;

    // フラグが立った後の画像
    public Sprite AfterSprite;

    // フラグが立っていない時のUI
    public GameObject BeforeInputUI;

    // フラグが立った後のUI
    public GameObject AfterInputUI;
}

/// <summary>
/// Read by the take-item rooms: the item, its before and after sprites, the take button and the
/// take animation.
/// </summary>
[System.Serializable]
public class GetParameter
{
    // 取るアイテム
    public ItemTypes ItemType;

    // 取っていない時
    public Sprite BeforeSprite;

    // 取った後の画像
    public Sprite AfterSprite;

    // 取るボタン
    public EventButton GetButton;

    // アニメの情報
    public AnimeParameter AnimeParam;
}

[System.Serializable]
public class SortParameter
{
    /// <summary>
    /// SortButton is matched by reference in OnSortClicked to find the plate, ItemSprites is
    /// indexed in step with SortRoomManager.answers, and SortLogicFlag stores what the plate holds
    /// as a LogicStatus.
    /// </summary>
    public EventButton SortButton;
    public Image ItemImage;
    public Sprite[] ItemSprites;
    public LogicFlags SortLogicFlag;
}

/// <summary>
/// By default the used item is removed, no used flag is recorded and no item is given after use.
/// </summary>
[System.Serializable]
public class UseParameter
{
    // 使うアイテム
    public ItemTypes ItemType;

    // 対象のアイテムを使う前の画像
    public Sprite BeforeSprite;

    // 対象のアイテムを使った後の画像
    public Sprite AfterSprite;

    // 対象のアイテムを使うボタン
    public EventButton UseButton;

    // アニメの情報
    public AnimeParameter AnimeParam;
    
    // アイテムを削除するか
    public bool RemoveItem = true;

    // アイテムを使ったフラグ
    public LogicFlags UsedFlag = LogicFlags.None;

    // 使った後に入手するアイテム
    public ItemTypes ItemGotAfterUsed = ItemTypes.None;

    // 使った後に入力できるUI
    public GameObject AfterInputUI;
}
