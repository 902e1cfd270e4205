/*
 * Manages a room where an item is used. Enabling wires the use button and draws the room; a click
 * that UsedItem accepts plays the sound, may give ItemGotAfterUsed and plays the animation, whose
 * start hides the button and whose end redraws. The sprite is the after-use one once WasItemUsed
 * reports the use, and the button and AfterInputUI follow it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 使えるRoomを管理する
/// </summary>
public class UseRoomManager : BaseRoomManager
{
    // 使う
    [SerializeField]
    protected UseParameter useParam;

    // オブジェクト起動時に呼ばれる
    protected virtual void OnEnable()
    {
        AddClickHandler(useParam.UseButton, UseItem);

        UpdateScreen();
    }

    // オブジェクト破棄時に呼ばれる
    protected virtual void OnDisable()
    {
        RemoveClickHandler(useParam.UseButton, UseItem);
    }

    /// <summary>ボタンを押した時</summary>
    protected virtual void UseItem(EventButton eventButton)
    {
        // アイテムを使う
        var oUsed = UsedItem(useParam.ItemType, useParam.RemoveItem, useParam.UsedFlag);

        // A rejected use plays no sound, gives nothing and leaves the screen unchanged.
        if (oUsed)
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
            // ItemTypes.None, the default, means nothing extra is given.
            if (useParam.ItemGotAfterUsed != ItemTypes.None)
            {
                //アイテムを入手する
                SingletonMonoBehaviour<ItemManager>.Instance.AddItem(useParam.ItemGotAfterUsed);
            }

            // アニメを実行する
            StartCoroutine(DoAnimation(useParam.AnimeParam.AnimeSecond,
                useParam.AnimeParam.AnimeSprites,
                useParam.AnimeParam.HideUIDuringAnime));
        }
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        // アイテムを使うボタンを消す
        if (useParam.UseButton != null)
        {
            useParam.UseButton.gameObject.SetActive(false);
        }
    }

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        UpdateScreen();
    }

    /// <summary>画像を更新する</summary>
    protected virtual void UpdateScreen()
    {
        // アイテムを使っていたら
        var used = WasItemUsed(useParam.ItemType, useParam.UsedFlag);

        // 画像を取得する（初期値 = 使う前）
        var sprite = used ? useParam.AfterSprite : useParam.BeforeSprite;

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        if (useParam.UseButton != null)
        {
            // The button shows before use and the after-use UI after it, so they are never visible
            // together unless the two sprites are the same asset.
            useParam.UseButton.gameObject.SetActive(sprite == useParam.BeforeSprite);
        }

        if (useParam.AfterInputUI != null)
        {
            useParam.AfterInputUI.SetActive(sprite == useParam.AfterSprite);
        }
    }
}
