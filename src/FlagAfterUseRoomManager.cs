/*
 * Chooses the room image from three states (before the item is used, after use, and after use with
 * the flag also clear), then shows only the UI that belongs to the chosen state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used item then flag room manager
/// </summary>
public class FlagAfterUseRoomManager : UseRoomManager
{

    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// Parameter for flag
    /// </summary>
    protected FlagParameter flagParam;

    #endregion  // メンバ変数

    #region メソッド

    /// <summary>
    /// Update screen
    /// </summary>
    protected override void UpdateScreen()
    {
        bool isUsed = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(useParam.ItemType);
        Sprite sprite = useParam.BeforeSprite;
        if (isUsed)
        {
            bool isClear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);
            sprite = isClear ? flagParam.AfterSprite : useParam.AfterSprite;
        }

        var screenImage = GetComponent<Image>();
        screenImage.sprite = sprite;
        if (useParam.UseButton != null)
        {
            // The controls are toggled by comparing the chosen sprite, so if two params share the
            // same sprite asset, both matching UIs show at once.
            useParam.UseButton.gameObject.SetActive(sprite == useParam.BeforeSprite);
        }
        if (useParam.AfterInputUI != null)
        {
            useParam.AfterInputUI.SetActive(sprite == useParam.AfterSprite);
        }
        if (flagParam.AfterInputUI != null)
        {
            flagParam.AfterInputUI.SetActive(sprite == flagParam.AfterSprite);
        }
    }

    #endregion  // メソッド
}
