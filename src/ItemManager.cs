/*
 * Keeps the on-screen inventory buttons in step with the saved belonging list, and handles the
 * select, zoom and close cycle of the item buttons. Adding or removing an item writes both the
 * slot and the item's status to DataManager before updating the button. Slots are found by
 * scanning the buttons' current item types. SelectItem advances the clicked button's state,
 * opening or closing the item dialog through GameManager, and then resets the other buttons.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager for item
/// </summary>
public class ItemManager : SingletonMonoBehaviour<ItemManager>
{

    #region メンバ変数

    /// <summary>
    /// Maximum item belongs
    /// </summary>
    public const int MAX_ITEM_NUM = 6;

    [SerializeField]
    /// <summary>
    /// List of item buttons
    /// </summary>
    private List<ItemButton> itemButtons;

    [SerializeField]
    /// <summary>
    /// List of item images
    /// </summary>
    private List<Sprite> itemImages;

    #endregion  // メンバ変数

    #region メソッド

    protected override void Awake()
    {
        dontDestroyObject = false;
        base.Awake();
    }

    /// <summary>
    /// Get item image
    /// </summary>
    /// <param name="type">Item type</param>
    /// <returns>Item image</returns>
    public Sprite GetItemImage(ItemTypes type)
    {
        Sprite result = null;
        if (type != ItemTypes.None)
        {
            // itemImages is indexed by the enum value, so its order must match ItemTypes, with an
            // entry at each item's numeric value.
            result = itemImages[(int)type];
        }

        return result;
    }

    public void SelectItem(ItemButton selectedButton)
    {
        // Repeated clicks cycle a button from None to Selected to Zoomed and back to None; the
        // second click opens the dialog and the third closes it.
        switch (selectedButton.GetStatus())
        {
            case ItemButton.ButtonStatus.None:
                selectedButton.SetStatus(ItemButton.ButtonStatus.Selected);
                break;

            case ItemButton.ButtonStatus.Selected:
                selectedButton.SetStatus(ItemButton.ButtonStatus.Zoomed);
                var gameManager = SingletonMonoBehaviour<GameManager>.Instance;
                gameManager.ShowItemDialog(selectedButton.GetItemType());
                break;

            case ItemButton.ButtonStatus.Zoomed:
                selectedButton.SetStatus(ItemButton.ButtonStatus.None);
                gameManager = SingletonMonoBehaviour<GameManager>.Instance;
                gameManager.HideItemDialog();
                break;
        }

        resetOtherItemStatus(selectedButton);
    }

    private void resetOtherItemStatus(ItemButton selectedButton)
    {
        foreach (var button in itemButtons)
        {
            if (button != selectedButton)
            {
                var newStatus = ItemButton.ButtonStatus.None;
                // Another button stays Zoomed only when the clicked one did not become Zoomed; all
                // other buttons drop to None, so after a click no button except the clicked one
                // can be Selected.
                if (button.GetStatus() == ItemButton.ButtonStatus.Zoomed &&
                    selectedButton.GetStatus() != ItemButton.ButtonStatus.Zoomed)
                {
                    newStatus = ItemButton.ButtonStatus.Zoomed;
                }

                button.SetStatus(newStatus);
            }
        }
    }

    /// <summary>
    /// Rebuilds the first MAX_ITEM_NUM buttons from the saved slots, so itemButtons needs at least
    /// six entries.
    /// </summary>
    public void ResetItemButtons()
    {
        for (int i = 0; i < MAX_ITEM_NUM; i++)
        {
            var itemType = SingletonMonoBehaviour<DataManager>.Instance.GetBelongingItem(i);
            var itemButton = itemButtons[i];
            itemButton.SetItem(itemType);
            itemButton.SetStatus(ItemButton.ButtonStatus.None);
        }
    }

    public void ResetItemStatus()
    {
        foreach (var button in itemButtons)
        {
            button.SetStatus(ItemButton.ButtonStatus.None);
        }
    }

    public void AddItem(ItemTypes type)
    {
        int index = getItemIndex(type);
        // An item already held is not added twice; this check looks at the buttons, not at the
        // saved data.
        if (index == -1)
        {
            int nextIndex = getNextItemIndex();
            SingletonMonoBehaviour<DataManager>.Instance.SaveBelongingItem(nextIndex, type);
            SingletonMonoBehaviour<DataManager>.Instance.SaveItemStatus(type, ItemStatus.Belonging);
            itemButtons[nextIndex].SetItem(type);
        }
    }

    /// <summary>
    /// Removing an item marks it Used rather than clearing it, and that status is what
    /// DataManager.UsedItem and the room checks read later.
    /// </summary>
    public void RemoveItem(ItemTypes type)
    {
        int index = getItemIndex(type);
        if (index != -1)
        {
            SingletonMonoBehaviour<DataManager>.Instance.SaveBelongingItem(index, ItemTypes.None);
            SingletonMonoBehaviour<DataManager>.Instance.SaveItemStatus(type, ItemStatus.Used);
            itemButtons[index].SetItem(ItemTypes.None);
        }
    }

    /// <summary>
    /// Get selected item
    /// </summary>
    /// <returns>Item</returns>
    public ItemTypes GetSelectedItem()
    {
        // Returns the item of the first Selected button, or None when nothing is selected.
        var result = ItemTypes.None;
        foreach (var button in itemButtons)
        {
            if (button.GetStatus() == ItemButton.ButtonStatus.Selected)
            {
                result = button.GetItemType();
                break;
            }
        }

        return result;
    }

    public bool HaveItem(ItemTypes type)
    {
        int index = getItemIndex(type);
        return index != -1;
    }

    private int getNextItemIndex()
    {
        var result = -1;
        for (int i = 0; i < itemButtons.Count; i++)
        {
            var itemButton = itemButtons[i];
            if (itemButton.GetItemType() == ItemTypes.None)
            {
                result = i;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Searching for ItemTypes.None returns the first empty slot, the same result as
    /// getNextItemIndex.
    /// </summary>
    private int getItemIndex(ItemTypes itemType)
    {
        var result = -1;
        for (int i = 0; i < itemButtons.Count; i++)
        {
            var itemButton = itemButtons[i];
            if (itemButton.GetItemType() == itemType)
            {
                result = i;
                break;
            }
        }

        return result;
    }

    #endregion  // メソッド
}
