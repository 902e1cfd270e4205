/*
 * Extends a flag-after-use room with two more states, a watch flag and a held watch item, and
 * picks one room sprite from four in priority order. UpdateScreen then shows the use button, the
 * after-use input UI and the flag input UI by comparing against the chosen sprite, not by testing
 * the flags directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_05_Manager : FlagAfterUseRoomManager
{
	// MURを見るフラグ
	[SerializeField]
	protected FlagParameter watchFlagParam;

	// MURを取得するパラメータ
	[SerializeField]
	protected GetParameter watchGetParam;

	protected override void UpdateScreen()
	{
		// MURを取得しているかどうか
		var isGetWatchParam = SingletonMonoBehaviour<DataManager>.Instance.GotItem(watchGetParam.ItemType);

		// MURを見れるかどうか
		var isWatchParam = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(watchFlagParam.LogicFlag);

		// フラグのクリア状況を取得する
		var isLogicStatus = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);

		// アイテムのクリア状況を取得する
		ItemTypes useItem = useParam.ItemType;
		var isUsedItem = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(useItem);

		// 使用前の画像を設定
		var afterImage = useParam.BeforeSprite;

		// クリアしている場合は使用後の画像、それ以外は使用前の画像を表示する
		if (isGetWatchParam)
		{
			// Checked first: holding the watch item outranks the watch flag, the flag and the item
			// use. For example, item used and flag clear gives flagParam.AfterSprite, because
			// isLogicStatus is tested before isUsedItem.
			afterImage = watchGetParam.AfterSprite;
		}
		else if (isWatchParam)
		{
			afterImage = watchFlagParam.AfterSprite;
		}
		else if (isLogicStatus)
		{
			afterImage = flagParam.AfterSprite;
		}
		else if (isUsedItem)
		{
			afterImage = useParam.AfterSprite;
		}

		// 画面の表示を変更する
		var image = GetComponent<Image>();
		image.sprite = afterImage;

		// アイテムを使用させるボタンの表示/非表示を変更する(使用前画像のときのみ表示する)
		if (useParam.UseButton != null)
		{
			useParam.UseButton.gameObject.SetActive(afterImage == useParam.BeforeSprite);
		}

		// 画鋲を使用できる場合の入力UIの表示/非表示を変更する(使用後画像のときだけ表示)
		if (useParam.AfterInputUI != null)
		{
			useParam.AfterInputUI.SetActive(afterImage == useParam.AfterSprite);
		}

		// 蝋燭を使用できる場合の入力UIの表示/非表示を変更する(表示設定画像のときだけ表示)
		if (flagParam.AfterInputUI != null)
		{
			flagParam.AfterInputUI.SetActive(afterImage == flagParam.AfterSprite);
		}
	}
}
