/*
 * Manages a room where an item is first taken and then something is used. Both buttons are wired
 * on enable and unwired on disable, and each click starts an animation whose start hides both
 * buttons and whose end redraws. A use counts only when UsedItem reports success, and it may also
 * give ItemGotAfterUsed. The redraw picks the sprite by priority: having used the item wins, then
 * holding getParam.ItemType, else the before-take sprite; each button and the after-use UI show
 * only when the sprite matches their state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 取ったあとにNGで次以降Roomで使えるRoomを管理する
/// </summary>
public class UseAfterGetRoomManager : BaseRoomManager
{
    // 取る
    [SerializeField]
    protected GetParameter getParam;

    // 使う
    [SerializeField]
    protected UseParameter useParam;

    // オブジェクト起動時に呼ばれる
    protected virtual void OnEnable()
    {
        AddClickHandler(getParam.GetButton, GetItem);
        AddClickHandler(useParam.UseButton, UseItem);

        UpdateScreen();
    }

    // オブジェクト破棄時に呼ばれる
    protected virtual void OnDisable()
    {
        RemoveClickHandler(getParam.GetButton, GetItem);
        RemoveClickHandler(useParam.UseButton, UseItem);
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

    /// <summary>ボタンを押した時</summary>
    protected virtual void UseItem(EventButton eventButton)
    {
        // アイテムを使う
        var oUsed = UsedItem(useParam.ItemType, useParam.RemoveItem, useParam.UsedFlag);
        // On a failed use nothing happens: no sound, no item and no animation.
        if (oUsed)
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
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
        // アイテムを取るボタンを消す
        if (getParam.GetButton != null)
        {
            getParam.GetButton.gameObject.SetActive(false);
        }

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
        // アイテムを持っていたら
        var got = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);

        // アイテムを使っていたら
        var used = WasItemUsed(useParam.ItemType, useParam.UsedFlag);

        // 画像を取得する（初期値 = 取る前）
        var sprite = getParam.BeforeSprite;
        // Example: an item taken but not used gives getParam.AfterSprite; after use,
        // useParam.AfterSprite shows whether or not the item is still held.
        if (used)
        {
            // 使った後
            sprite = useParam.AfterSprite;
        }
        else if (got)
        {
            // 取った後
            sprite = getParam.AfterSprite;
        }

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        if (getParam.GetButton != null)
        {
            // The take button shows only before taking and before use, since either state change
            // replaces getParam.BeforeSprite.
            getParam.GetButton.gameObject.SetActive(sprite == getParam.BeforeSprite);
        }

        if (useParam.UseButton != null)
        {
            // The use button shows only when the chosen sprite is the same asset as
            // useParam.BeforeSprite, for instance when that is set to getParam.AfterSprite so the
            // button appears after taking and before use.
            useParam.UseButton.gameObject.SetActive(sprite == useParam.BeforeSprite);
        }

        if (useParam.AfterInputUI != null)
        {
            // AfterInputUI appears only in the used state.
            useParam.AfterInputUI.SetActive(sprite == useParam.AfterSprite);
        }
    }
}
