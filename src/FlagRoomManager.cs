/*
 * Shows one of two sprites for a room depending on whether flagParam.LogicFlag is clear in
 * DataManager, and switches between a before-flag and an after-flag UI object. It has no buttons
 * of its own and redraws only when enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フラグを立てるだけのRoomを管理する
/// </summary>
public class FlagRoomManager : BaseRoomManager
{
    [SerializeField]
    protected FlagParameter flagParam;

    protected virtual void OnEnable()
    {
        UpdateScreen();
    }

    /// <summary>画像を更新する</summary>
    protected virtual void UpdateScreen()
    {
        // 画像を取得する
        var sprite = flagParam.BeforeSprite;

        // フラグが立っていたら
        var clear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);
        if (clear)
        {
            // 画像を変える
            sprite = flagParam.AfterSprite;
        }

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        // Either UI object may be left empty, and only the assigned ones are toggled; the two are
        // always set to opposite states.
        if (flagParam.BeforeInputUI != null)
        {
            flagParam.BeforeInputUI.SetActive(!clear);
        }

        if (flagParam.AfterInputUI != null)
        {
            flagParam.AfterInputUI.SetActive(clear);
        }
    }
}
