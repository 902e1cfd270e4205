/*
 * Handles a pickup click by playing the configured sound, adding the item to the inventory and
 * then notifying subscribers, so listeners already see the item held.
 */
using UnityEngine;

public class ItemGotButton : MonoBehaviour
{
    [SerializeField]
    private ItemTypes item;
    [SerializeField]
    private SoundEffectTypes clickSe = SoundEffectTypes.Item;

    public delegate void ClickHandler();
	public event ClickHandler Clicked;

	public void OnClicked()
	{
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(clickSe);

        var itemManger = SingletonMonoBehaviour<ItemManager>.Instance;
        itemManger.AddItem(item);

		if (Clicked != null)
		{
			Clicked();
		}
	}
}
