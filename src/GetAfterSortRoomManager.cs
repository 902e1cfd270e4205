/*
 * Adds a take-item step to the sort puzzle: once the puzzle's logicFlag is clear, the plates are
 * hidden and the room shows the item before or after it is taken, with a take button. Clicking the
 * button plays the sound, adds the item and runs the take animation. The animation's start hides
 * the plates and the button, and its end, inherited from SortRoomManager, redraws through this
 * class's UpdateScreen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 選んだあとに取れるRoomを管理する
/// </summary>
public class GetAfterSortRoomManager : SortRoomManager
{
    [SerializeField]
    protected GetParameter getParam;

    // オブジェクト起動時に呼ばれる
    protected override void OnEnable()
    {
        // The take handler is wired before the base wires the plates and redraws, and on disable
        // it is unwired after the base has unwired them.
        AddClickHandler(getParam.GetButton, GetItem);

        base.OnEnable();
    }

    // オブジェクト破棄時に呼ばれる
    protected override void OnDisable()
    {
        base.OnDisable();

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
        base.OnAnimeStart();

        // アイテムを取るボタンを消す
        getParam.GetButton.gameObject.SetActive(false);
    }

    /// <summary>画像を更新する</summary>
    protected override void UpdateScreen()
    {
        // 画像を取得する
        var sprite = defaultSprite;

        // クリアNo.がクリアされていたら
        var clear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(logicFlag);
        if (clear)
        {
            // アイテムを持っていたら
            var got = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);
            sprite = got ? getParam.AfterSprite : getParam.BeforeSprite;

            // 画像化処理を止める
            DisableSort();
        }
        else
        {
            // 画像化の設定を更新する
            foreach (var param in sortParams)
            {
                // 対象のフラグの状態を取得する
                var status = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(param.SortLogicFlag);
                ShowItem(status, param.ItemImage, param.ItemSprites);

                // In this branch the flag is not clear, so each plate button is shown.
                param.SortButton.gameObject.SetActive(!clear);
            }
        }

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        if (getParam.GetButton != null)
        {
            // Before the flag is clear the sprite stays defaultSprite, so the take button shows
            // then only if defaultSprite is the same asset as getParam.BeforeSprite.
            getParam.GetButton.gameObject.SetActive(sprite == getParam.BeforeSprite);
        }
    }
}
