/*
 * Moves to destinationRoom once the puzzle is solved. The base class calls Correct when the check
 * button reports a right answer, and Correct plays the animation; the animation's start hides
 * inputUI and its end asks RoomManager to move. The screen always shows logicSprite with inputUI
 * visible.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 正解後にロジックの状態が変化するRoomを管理する
/// </summary>
public class MoveAfterLogicRoomManager : LogicBaseRoomManager
{
    [SerializeField]
    private Sprite logicSprite;

    [SerializeField]
    private LogicFlags logicFlag;

    // ロジック解いている間に表示する画像
    [SerializeField]
    private GameObject inputUI;

    [SerializeField]
    private Room destinationRoom;

    // アニメの情報
    [SerializeField]
    private AnimeParameter animeParam;

    // Overrides

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    protected override void Correct()
    {
        // アニメを実行する
        StartCoroutine(DoAnimation(animeParam.AnimeSecond,
            animeParam.AnimeSprites,
            animeParam.HideUIDuringAnime));
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        inputUI.SetActive(false);
    }

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 次のroomに移動する
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }

    protected override void UpdateScreen()
    {
        var sprite = logicSprite;

        var image = GetComponent<Image>();
        image.sprite = sprite;

        // The comparison is always true, so inputUI is shown on every redraw.
        inputUI.SetActive(sprite == logicSprite);
    }
}
