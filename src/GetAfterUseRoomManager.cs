/*
 * Handles a room where an item is used and an item can be taken. Both buttons are wired on enable
 * and unwired on disable, and each click starts an animation whose start hides both buttons and
 * whose end redraws the room. A use counts only when UsedItem reports success, and it may also
 * hand over ItemGotAfterUsed. The redraw picks the sprite by priority: holding getParam.ItemType
 * wins, then having used the item, else the before-use sprite; each button and the after-use UI
 * then show only when the sprite matches their own state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 取れるRoomと使えるRoomを管理する
/// </summary>
public class GetAfterUseRoomManager : BaseRoomManager
{
    [SerializeField]
    protected GetParameter getParam;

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
        // A failed use plays no sound, gives nothing and starts no animation, so the buttons stay
        // as they are.
        if (oUsed)
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
            // ItemTypes.None, the default in UseParameter, means no extra item is given after use.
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
        if (getParam.GetButton != null)
        {
            getParam.GetButton.gameObject.SetActive(false);
        }

        if (useParam.UseButton != null)
        {
            useParam.UseButton.gameObject.SetActive(false);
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

        // アイテムを使っていたら
        var used = WasItemUsed(useParam.ItemType, useParam.UsedFlag);

        // 画像を取得する（初期値 = 使う前）
        var sprite = useParam.BeforeSprite;
        // Example: an item used but not yet taken gives useParam.AfterSprite; once it is taken,
        // GotItem wins and getParam.AfterSprite shows even though the item was used.
        if (got)
        {
            // 取った後
            sprite = getParam.AfterSprite;
        }
        else if (used)
        {
            // 使った後
            sprite = useParam.AfterSprite;
        }

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        if (getParam.GetButton != null)
        {
            // The take button shows only when the chosen sprite is the same asset as
            // getParam.BeforeSprite, for instance when that is set to useParam.AfterSprite so the
            // button appears after use and before taking.
            getParam.GetButton.gameObject.SetActive(sprite == getParam.BeforeSprite);
        }

        if (useParam.UseButton != null)
        {
            useParam.UseButton.gameObject.SetActive(sprite == useParam.BeforeSprite);
        }

        if (useParam.AfterInputUI != null)
        {
            // The after-use UI is visible only in the used-but-not-taken state.
            useParam.AfterInputUI.SetActive(sprite == useParam.AfterSprite);
        }
    }
}
