/*
 * Moves the player to destinationRoom after a click. The click plays the button's sound and the
 * animation, the animation's start hides the move button, and its end asks RoomManager to move.
 * The screen always shows defaultImage with the button visible.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 移動やクリックで正解になるRoomを管理する
/// </summary>
public class MoveAfterAnimeRoomManager : BaseRoomManager
{
    [SerializeField]
    protected Sprite defaultImage;

    [SerializeField]
    protected EventButton moveButton;

    [SerializeField]
    protected Room destinationRoom;

    // アニメの情報
    [SerializeField]
    protected AnimeParameter animeParam;

    /// <summary>
    /// Wiring and redrawing happen on every enable, so returning to the room shows the move button
    /// again.
    /// </summary>
    protected void OnEnable()
    {
        AddClickHandler(moveButton, Move);

        UpdateScreen();
    }

    protected void OnDisable()
    {
        RemoveClickHandler(moveButton, Move);
    }

    /// <summary>ボタンを押した時</summary>
    protected virtual void Move(EventButton eventButton)
    {
        SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

        // アニメを実行する
        StartCoroutine(DoAnimation(animeParam.AnimeSecond,
            animeParam.AnimeSprites,
            animeParam.HideUIDuringAnime));
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        if (moveButton != null)
        {
            moveButton.gameObject.SetActive(false);
        }
    }

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 次のroomに移動する
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }

    /// <summary>画像を更新する</summary>
    protected void UpdateScreen()
    {
        var sprite = defaultImage;

        var image = GetComponent<Image>();
        image.sprite = sprite;

        if (moveButton != null)
        {
            // The sprite is always defaultImage here, so this always shows the button; only the
            // animation start hides it.
            moveButton.gameObject.SetActive(sprite == defaultImage);
        }
    }
}
