/*
 * Applies the selected item to a target on click. Only when the selected item matches does it play
 * the sound, optionally consume the item, mark a flag clear and notify subscribers. A click with a
 * different item, or with nothing selected, does nothing at all, not even a sound.
 */
using UnityEngine;

public class ItemUsedButton : MonoBehaviour
{
    #region メンバ変数

    [SerializeField]
    private ItemTypes item;
    [SerializeField]
    private bool removeItem = true;
    [SerializeField]
    private SoundEffectTypes clickSe = SoundEffectTypes.Item;
    [SerializeField]
    private LogicFlags usedFlag = LogicFlags.None;

    #endregion  // メンバ変数

    #region イベント

    public delegate void ClickHandler();
	public event ClickHandler Clicked;

    #endregion  // イベント

    #region イベントメソッド

    public void OnClicked()
	{
		var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
		ItemTypes selectedItem = itemManager.GetSelectedItem();
		if (selectedItem == item)
		{
			var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
			soundManager.Play(clickSe);

			if (removeItem)
			{
				itemManager.RemoveItem(item);
			}

			if (usedFlag != LogicFlags.None)
			{
				var dataManager = SingletonMonoBehaviour<DataManager>.Instance;
				dataManager.SaveFlagStatus(usedFlag, LogicStatus.Clear);
			}

			if (Clicked != null)
			{
				Clicked();
			}
		}
	}

    #endregion  // イベントメソッド
}
