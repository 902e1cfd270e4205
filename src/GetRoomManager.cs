/*
 * Manages a room holding one item to take. Enabling wires the take button and draws the room; a
 * click plays the button's sound, adds getParam.ItemType and plays the take animation. The
 * animation's start hides the button and its end redraws. The redraw reads GotItem, showing the
 * after sprite and hiding the button once the item is held.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 取るだけのRoomを管理する
/// </summary>
public class GetRoomManager : BaseRoomManager
{
    [SerializeField]
    protected GetParameter getParam;

    // オブジェクト起動時に呼ばれる
    protected virtual void OnEnable()
    {
        AddClickHandler(getParam.GetButton, GetItem);

        UpdateScreen();
    }

    // オブジェクト破棄時に呼ばれる
    protected virtual void OnDisable()
    {
        RemoveClickHandler(getParam.GetButton, GetItem);
    }

    /// <summary>ボタンを押した時</summary>
    protected virtual void GetItem(EventButton eventButton)
    {
        SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

        //アイテムを入手する
        SingletonMonoBehaviour<ItemManager>.Instance.AddItem(getParam.ItemType);

        // アニメを実行する
        StartCoroutine(DoAnimation(getParam.AnimeParam.AnimeSecond,
            getParam.AnimeParam.AnimeSprites,
            getParam.AnimeParam.HideUIDuringAnime));
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        // アイテムを取るボタンを消す
        if (getParam.GetButton != null)
        {
            getParam.GetButton.gameObject.SetActive(false);
        }
    }

    protected override void OnAnimeEnd()
    {
        UpdateScreen();
    }

    /// <summary>画像を更新する</summary>
    protected virtual void UpdateScreen()
    {
        // アイテムを持っていたら
        var got = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);

        // 画像を取得する
        var sprite = got ? getParam.AfterSprite : getParam.BeforeSprite;

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        // アイテムを取っていたら
        if (getParam.GetButton != null)
        {
            // The button stays hidden while the item is held, so taking is offered again only if
            // GotItem turns false.
            getParam.GetButton.gameObject.SetActive(!got);
        }
    }
}
