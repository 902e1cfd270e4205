/*
 * Represents one inventory slot. ItemManager assigns the item through SetItem and drives the
 * highlight through SetStatus. A click sends the button itself to ItemManager.SelectItem, which
 * can then read GetItemType and GetStatus. The slot image, clickability and background sprite
 * always follow the stored type and status.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテムボタンクラス
/// </summary>
public class ItemButton : MonoBehaviour
{
    // ボタンの状態
    public enum ButtonStatus
    {
        /// <summary>
        /// None is the unselected state. Selected and Zoomed both show the highlight sprite.
        /// </summary>
        None,
        Selected,
        Zoomed
    }

    // アイテムの画像
    [SerializeField]
    private Image itemImage;

    // 選択時の画像
    [SerializeField]
    private Sprite selectedSprite;

    // 通常の画像
    [SerializeField]
    private Sprite normalSprite;

    // ボタンの画像
    private Image buttonImage;

    // ボタン
    private Button button;

    // アイテムの種類
    private ItemTypes type;

    // ボタンの状態
    private ButtonStatus status;

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        // Component references are cached once here, so SetItem and SetStatus must not run before
        // Awake.
        buttonImage = GetComponent<Image>();
        button = GetComponent<Button>();

        // A new slot starts empty and unselected until ItemManager fills it.
        type = ItemTypes.None;
        status = ButtonStatus.None;
    }

    /// <summary>
    /// クリック処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Item);
        ItemManager.Instance.SelectItem(this);
    }

    /// <summary>
    /// アイテムのセット
    /// </summary>
    /// <param name="pType"></param>
    public void SetItem(ItemTypes pType)
    {
        type = pType;
        // The sprite for None still comes from ItemManager, but it is hidden by the next lines.
        itemImage.sprite = ItemManager.Instance.GetItemImage(type);

        bool isItem = type != ItemTypes.None;
        itemImage.enabled = isItem;
        // An empty slot hides its image and cannot be clicked, so SelectItem never receives a slot
        // with type None from a click.
        button.interactable = isItem;

        // Every new item starts unselected, so a highlight never stays behind when the slot's
        // contents change.
        SetStatus(ButtonStatus.None);
    }

    /// <summary>
    /// ボタンの状態を取得
    /// </summary>
    public ButtonStatus GetStatus()
    {
        return status;
    }

    /// <summary>
    /// アイテムの種類の取得
    /// </summary>
    /// <returns></returns>
    public ItemTypes GetItemType()
    {
        return type;
    }

    /// <summary>
    /// ステータスのセット
    /// </summary>
    public void SetStatus(ButtonStatus pStatus)
    {
        status = pStatus;

        // 選択の場合は選択時に画像に
        Sprite sprite = pStatus != ButtonStatus.None ? selectedSprite : normalSprite;
        // For example, Zoomed gives selectedSprite the same as Selected; only None restores
        // normalSprite.
        buttonImage.sprite = sprite;
    }
}
