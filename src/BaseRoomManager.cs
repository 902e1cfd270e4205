/*
 * Shared helpers for room components: adding click handlers to optional buttons, a frame-by-frame
 * sprite animation coroutine with start and end hooks, and checks that consume or inspect the
 * selected item against saved progress. Subclasses override OnAnimeStart and OnAnimeEnd, which
 * DoAnimation calls around the frames. Item and flag state is read from and written to the
 * DataManager and ItemManager singletons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 基本の部屋マネージャー
/// </summary>
public class BaseRoomManager : MonoBehaviour
{
    #region メソッド

    protected virtual void AddClickHandler(EventButton button, EventButton.ClickHandler handler)
    {
        if (button != null)
        {
            button.Clicked += handler;
        }
    }

    protected virtual void RemoveClickHandler(EventButton button, EventButton.ClickHandler handler)
    {
        if (button != null)
        {
            button.Clicked -= handler;
        }
    }

    /// <summary>
    /// Each sprite stays on screen for frameSeconds, so 4 sprites at 0.5 s hold the screen for 2 s
    /// before OnAnimeEnd. With an empty array no yield happens, so both hooks run in the same frame
    /// the coroutine starts.
    /// </summary>
    protected virtual IEnumerator DoAnimation(float frameSeconds, Sprite[] sprites, bool hideUIDuringAnime)
    {
        OnAnimeStart();
        if (hideUIDuringAnime)
        {
            SingletonMonoBehaviour<GameManager>.Instance.HideUI();
        }

        var screenImage = GetComponent<Image>();
        foreach (var sprite in sprites)
        {
            // 画像更新
            screenImage.sprite = sprite;
            yield return new WaitForSeconds(frameSeconds);
        }

        if (hideUIDuringAnime)
        {
            SingletonMonoBehaviour<GameManager>.Instance.ShowUI();
        }
        OnAnimeEnd();
    }

    protected virtual void OnAnimeStart()
    {
        print("OnAnimeStart is not override!");
    }

    protected virtual void OnAnimeEnd()
    {
        print("OnAnimeEnd is not override!");
    }

    protected virtual bool UsedItem(ItemTypes itemType, bool removeItem, LogicFlags usedFlag)
    {
        var itemManager = SingletonMonoBehaviour<ItemManager>.Instance;
        ItemTypes selectedItem = itemManager.GetSelectedItem();
        if (selectedItem == itemType)
        {
            if (removeItem)
            {
                itemManager.RemoveItem(itemType);
            }
            if (usedFlag != LogicFlags.None)
            {
                var dataManager = SingletonMonoBehaviour<DataManager>.Instance;
                dataManager.SaveFlagStatus(usedFlag, LogicStatus.Clear);
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// When usedFlag is set, it replaces the item check entirely: the result is only whether that
    /// flag is clear, not whether the item was used.
    /// </summary>
    protected virtual bool WasItemUsed(ItemTypes itemType, LogicFlags usedFlag)
    {
        var dataManager = SingletonMonoBehaviour<DataManager>.Instance;
        bool result = dataManager.UsedItem(itemType);
        if (usedFlag != LogicFlags.None)
        {
            result = dataManager.IsClearFlag(usedFlag);
        }

        return result;
    }

    #endregion  // メソッド
}
