/*
 * Extends the item dialog with item-specific actions that turn one held item into another, either
 * at once or after a short sprite animation. Each action swaps inventory entries through
 * ItemManager, sets ItemType to the item to display and calls UpdateScreen. UpdateScreen redraws
 * the image and shows only the action buttons that fit the displayed item. The animated actions
 * hide the game UI during the frames and restore it afterwards.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 長月
/// アイテム
/// </summary>
public class IxvodexItemDialog : ItemDialog
{

    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// ハシゴ箱を開けるアニメ画像
    /// </summary>
    private Sprite[] OpenLadderAnimeImages;

    [SerializeField]
    /// <summary>
    /// ハシゴ箱ボタン
    /// </summary>
    private GameObject LadderBoxButton;

    [SerializeField]
    /// <summary>
    /// 釣竿と釣針合体ボタン
    /// </summary>
    private GameObject LodNeedleButton;

    [SerializeField]
    /// <summary>
    /// 長靴を返すアニメ画像
    /// </summary>
    private Sprite[] ReturnBootsAnimeImages;

    [SerializeField]
    /// <summary>
    /// 長靴ボタン
    /// </summary>
    private GameObject BootsButton;

    [SerializeField]
    /// <summary>
    /// ビンを開けるボタン
    /// </summary>
    private GameObject OpenBinButton;

    [SerializeField]
    /// <summary>
    /// 釣竿拡大ボタン
    /// </summary>
    private GameObject FishingRodZoomButton;

    [SerializeField]
    /// <summary>
    /// 釣針付き釣竿拡大ボタン
    /// </summary>
    private GameObject FishingRodWithNeedleZoomButton;

    #endregion  // メンバ変数

    #region メソッド

    /// <summary>
    /// 長靴返す
    /// </summary>
    public void ReturnBoots()
    {
        // 効果音
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(SoundEffectTypes.Item);

        StartCoroutine(aniemReturnBoots());
    }

    /// <summary>
    /// アニメ長靴返す
    /// </summary>
    /// <returns></returns>
    private IEnumerator aniemReturnBoots()
    {
        // Hiding the trigger button first stops a second tap from starting another copy of the
        // animation while this one runs.
        BootsButton.SetActive(false);
        // UIを消す
        var gameManager = SingletonMonoBehaviour<GameManager>.Instance;
        gameManager.HideUI();

        foreach (var sprite in ReturnBootsAnimeImages)
        {
            // 画像更新
            itemImage.sprite = sprite;
            // Each frame lasts GameManager.AnimeTime of 0.5 s, so a four-frame sequence takes 2 s.
            yield return new WaitForSeconds(GameManager.AnimeTime);
        }

        // 長靴→スリッパ
        var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
        // The remove runs before the add, so the slot it frees is available to the new item.
        itemManager.RemoveItem(ItemTypes.Item029);
        itemManager.AddItem(ItemTypes.Item026);
        ItemType = ItemTypes.Item026;

        // UI戻す
        gameManager.ShowUI();

        // The redraw comes last, so the image of the new item replaces the final animation frame.
        UpdateScreen();
    }

    /// <summary>
    /// 開封箱開ける
    /// </summary>
    public void OpenBin()
    {
        var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
        ItemTypes openerType = itemManager.GetSelectedItem();
        // This action works only when Item021 is the selected item; any other selection is ignored
        // silently.
        if (openerType == ItemTypes.Item021)
        {
            // 効果音
            var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
            soundManager.Play(SoundEffectTypes.Opener);

            // 開封箱、ビン→はさみ
            itemManager.RemoveItem(ItemTypes.Item021);
            // Two items go out and one comes in, with both removals done before the add.
            itemManager.RemoveItem(ItemTypes.Item028);
            itemManager.AddItem(ItemTypes.Item030);

            ItemType = ItemTypes.Item030;
            UpdateScreen();
        }
    }

    /// <summary>
    /// ハシゴ箱開ける
    /// </summary>
    public void OpenLadderBox()
    {
        // 効果音
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(SoundEffectTypes.Nail);

        StartCoroutine(aniemOpenLadderBox());
    }

    /// <summary>
    /// アニメハシゴ箱開ける
    /// </summary>
    /// <returns></returns>
    private IEnumerator aniemOpenLadderBox()
    {
        LadderBoxButton.SetActive(false);
        var gameManager = SingletonMonoBehaviour<GameManager>.Instance;
        gameManager.HideUI();

        foreach (var sprite in OpenLadderAnimeImages)
        {
            // 画像更新
            itemImage.sprite = sprite;
            yield return new WaitForSeconds(GameManager.AnimeTime);
        }

        // ハシゴ箱→ハシゴ
        var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
        itemManager.RemoveItem(ItemTypes.Item031);
        itemManager.AddItem(ItemTypes.Item002);
        ItemType = ItemTypes.Item002;

        // UI戻す
        gameManager.ShowUI();

        UpdateScreen();
    }

    /// <summary>
    /// 釣竿拡大
    /// </summary>
    public void ZoomFishingRod()
    {
        // Only the displayed item changes and the inventory is untouched, so this is just a switch
        // of view.
        ItemType = ItemTypes.Item032;
        UpdateScreen();
    }

    /// <summary>
    /// 釣竿と釣針合体
    /// </summary>
    public void ConbineLodAndNeedle()
    {
        ItemTypes selectedItem = SingletonMonoBehaviour<ItemManager>.Instance.GetSelectedItem();
        // With Item020 selected, the parts are combined; otherwise the click only switches the
        // view back to Item022.
        if (selectedItem == ItemTypes.Item020)
        {
            // 効果音
            var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
            soundManager.Play(SoundEffectTypes.Item);

            // 釣竿と釣針、左洋服棚→着けた釣竿
            var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
            itemManager.RemoveItem(ItemTypes.Item020);
            itemManager.RemoveItem(ItemTypes.Item022);
            itemManager.AddItem(ItemTypes.Item027);

            // The inventory now holds Item027, but the dialog shows Item033, which the zoom button
            // toggles with Item027.
            ItemType = ItemTypes.Item033;
            UpdateScreen();
        }
        else
        {
            ItemType = ItemTypes.Item022;
            UpdateScreen();
        }
    }

    /// <summary>
    /// 釣竿拡大
    /// </summary>
    public void ZoomFishingRodWithNeedle()
    {
        // Flips between the two views of the combined rod: Item033 becomes Item027, and any other
        // item becomes Item033.
        if (ItemType == ItemTypes.Item033)
        {
            ItemType = ItemTypes.Item027;
        }
        else
        {
            ItemType = ItemTypes.Item033;
        }

        UpdateScreen();
    }

    /// <summary>
    /// 画面更新
    /// </summary>
    protected override void UpdateScreen()
    {
        base.UpdateScreen();

        // Each action button is active only while ItemType matches its item, and the
        // rod-with-needle zoom covers both Item027 and Item033.
        LadderBoxButton.SetActive(ItemType == ItemTypes.Item031);
        BootsButton.SetActive(ItemType == ItemTypes.Item029);
        OpenBinButton.SetActive(ItemType == ItemTypes.Item028);
        FishingRodZoomButton.SetActive(ItemType == ItemTypes.Item022);
        LodNeedleButton.SetActive(ItemType == ItemTypes.Item032);
        FishingRodWithNeedleZoomButton.SetActive(
            ItemType == ItemTypes.Item027 || ItemType == ItemTypes.Item033);
    }

    #endregion  // メソッド
}
