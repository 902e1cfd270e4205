/*
 * Runs a placement puzzle of plates, each storing its content as a LogicStatus under its own
 * SortLogicFlag. Clicking a plate gives whatever it holds back to the player and places the
 * selected item if it is one of answers, then compares all plates with answers in order. A full
 * match plays the correct sound, marks logicFlag clear and plays the animation, whose start hides
 * the plates and whose end redraws; otherwise any change plays the click sound and redraws. The
 * redraw shows each plate's item sprite and hides the plate buttons once logicFlag is clear.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 選ぶRoomを管理する
/// </summary>
public class SortRoomManager : BaseRoomManager
{
    [SerializeField]
    protected Sprite defaultSprite;

    [SerializeField]
    protected SortParameter[] sortParams;

    [SerializeField]
    protected LogicFlags logicFlag;

    // 答え
    [SerializeField]
    protected ItemTypes[] answers;

    // アニメの情報
    [SerializeField]
    protected AnimeParameter animeParam;

    // オブジェクト起動時に呼ばれる
    protected virtual void OnEnable()
    {
        foreach (var param in sortParams)
        {
            AddClickHandler(param.SortButton, OnSortClicked);
        }

        UpdateScreen();
    }

    // オブジェクト破棄時に呼ばれる
    protected virtual void OnDisable()
    {
        foreach (var param in sortParams)
        {
            RemoveClickHandler(param.SortButton, OnSortClicked);
        }
    }

    protected virtual void OnSortClicked(EventButton eventButton)
    {
        // Plates are found by reference to their button, so each plate needs its own button.
        foreach (var param in sortParams)
        {
            if (eventButton == param.SortButton)
            {
                OnPlateClicked(param.SortLogicFlag, eventButton);
            }
        }
    }

    protected virtual void OnPlateClicked(LogicFlags flag, EventButton eventButton)
    {
        // 選んだ板にアイテムが置いてあったら
        var oldStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(flag);
        var answer = false;
        // An occupied plate is emptied first, so a click swaps: a plate holding A clicked with B
        // selected gives A back and then places B, if B is in answers.
        if (oldStatus != LogicStatus.None)
        {
            // プレイヤーにアイテムを渡す
            var item = (ItemTypes)oldStatus;
            if (item != ItemTypes.None)
            {
                SingletonMonoBehaviour<ItemManager>.Instance.AddItem(item);
            }
            answer = true;

            // 板の状態を戻す
            SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(flag, LogicStatus.None);
        }

        // プレイヤーが選択したアイテムを配置する
        // 選んでいたアイテムを取得する
        var selectedItem = SingletonMonoBehaviour<ItemManager>.Instance.GetSelectedItem();
        var status = LogicStatus.None;
        // Only items listed in answers can be placed; any other selection leaves the plate empty
        // after a pickup.
        if (answers.Contains(selectedItem))
        {
            status = (LogicStatus)selectedItem;
        }

        // Placing moves the item out of the inventory onto the plate.
        if (status != LogicStatus.None)
        {
            // 選んだ板にアイテムを配置する
            SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(flag, status);
            // 配置したアイテムを削除する
            SingletonMonoBehaviour<ItemManager>.Instance.RemoveItem(selectedItem);
            answer = true;
        }

        // 正解かチェック
        var itemStatus = new ItemTypes[answers.Length];
        // itemStatus[i] holds plate i's content, so sortParams must be ordered like answers and
        // must not be longer than it.
        for (var i = 0; i < sortParams.Length; ++i)
        {
            var oldPlateStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(sortParams[i].SortLogicFlag);
            itemStatus[i] = (ItemTypes)oldPlateStatus;
        }

        // SequenceEqual needs the same order, e.g. answers A, B with plates holding B, A is not
        // solved.
        if (itemStatus.SequenceEqual(answers))
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Correct);
            // クリア
            SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(logicFlag, LogicStatus.Clear);

            // アニメを実行する
            StartCoroutine(DoAnimation(animeParam.AnimeSecond,
                animeParam.AnimeSprites,
                animeParam.HideUIDuringAnime));
        }
        else if (answer)
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
            // 画像を変える
            UpdateScreen();
        }
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        // クリックできないようにする
        DisableSort();
    }

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 画像を変える
        UpdateScreen();
    }

    /// <summary>画像を更新する</summary>
    protected virtual void UpdateScreen()
    {
        // 画像を取得する
        var sprite = defaultSprite;

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        // クリアNo.がクリアされていたら
        var clear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(logicFlag);

        // 画像化の設定を更新する
        foreach (var param in sortParams)
        {
            // 対象のフラグの状態を取得する
            var status = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(param.SortLogicFlag);
            ShowItem(status, param.ItemImage, param.ItemSprites);

            // Plate buttons show only while logicFlag is not clear.
            param.SortButton.gameObject.SetActive(!clear);
        }
    }

    // 表示するアイテムの設定
    protected virtual void ShowItem(LogicStatus status, Image image, Sprite[] sprites)
    {
        // The sprite is chosen by the item's position in answers, e.g. an item at answers[1] shows
        // sprites[1]; an empty plate or an item not in answers hides the image.
        var index = System.Array.IndexOf(answers, (ItemTypes)status);
        image.gameObject.SetActive(index != -1);

        if (index != -1)
        {
            image.sprite = sprites[index];
        }
    }

    // クリックできないようにする
    protected virtual void DisableSort()
    {
        // In this class a later UpdateScreen shows the item images again but keeps the buttons
        // hidden once the puzzle is solved.
        foreach (var param in sortParams)
        {
            param.SortButton.gameObject.SetActive(false);
            param.ItemImage.gameObject.SetActive(false);
        }
    }
}
