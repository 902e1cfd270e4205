using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item dialog
/// </summary>
public class ItemDialog : MonoBehaviour
{

    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// Image on the dialog
    /// </summary>
    protected Image itemImage;

    /// <summary>
    /// ItemTypes
    /// </summary>
    public ItemTypes ItemType;

    #endregion  // メンバ変数

    #region メソッド

    /// <summary>
    /// This function is called when the object becomes enabled and active.
    /// </summary>
    protected virtual void OnEnable()
    {
        // Redraws on each enable, which GameManager.ShowItemDialog relies on.
        UpdateScreen();
    }

    /// <summary>
    /// Update screen
    /// </summary>
    protected virtual void UpdateScreen()
    {
        // With None the previous image stays on screen.
        if (ItemType != ItemTypes.None)
        {
            var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
            itemImage.sprite = itemManager.GetItemImage(ItemType);
        }
    }

    #endregion  // メソッド
}
