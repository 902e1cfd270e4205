/*
 * Extends the take-item room so the item can be taken only once a flag is clear. Only the screen
 * redraw is replaced, while enabling, clicking, the animation and the redraw after the animation
 * come from GetRoomManager. Before the flag is clear, the flag's before sprite shows; after it,
 * the take room's before or after sprite shows depending on whether the item is held.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フラグが立った後に取れるRoomを管理する
/// </summary>
public class GetAfterFlagRoomManager : GetRoomManager
{
    [SerializeField]
    protected FlagParameter flagParam;

    // 画像を更新する
    protected override void UpdateScreen()
    {
        // 画像を取得する
        var sprite = flagParam.BeforeSprite;

        // フラグが立っていたら
        var clear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);
        if (clear)
        {
            // アイテムを取っていたら
            var got = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);
            sprite = got ? getParam.AfterSprite : getParam.BeforeSprite;
        }

        // フラグが立った後の画像かどうか
        var oGetAfter = sprite != flagParam.BeforeSprite;

        // 画像を変える
        var image = GetComponent<Image>();
        image.sprite = sprite;

        // oGetAfter is true whenever the chosen sprite is not the flag's before sprite, so the
        // after UI shows both before and after the item is taken.
        if (flagParam.BeforeInputUI != null)
        {
            flagParam.BeforeInputUI.gameObject.SetActive(!oGetAfter);
        }

        if (flagParam.AfterInputUI != null)
        {
            flagParam.AfterInputUI.gameObject.SetActive(oGetAfter);
        }

        if (getParam.GetButton != null)
        {
            // The take button shows only for flag clear and item not held, e.g. a clear flag with
            // GotItem false picks getParam.BeforeSprite and the button appears.
            getParam.GetButton.gameObject.SetActive(sprite == getParam.BeforeSprite);
        }
    }
}
