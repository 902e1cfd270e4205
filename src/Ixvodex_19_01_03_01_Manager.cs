/*
 * Extends an item-use room with a second use step driven by useParam2. UpdateScreen treats
 * obtaining Item028 as the end of the first step and switches to useParam2's sprites and buttons.
 * The second use then plays useParam2's animation and may give another item. Both handlers are
 * registered in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_19_01_03_01_Manager : UseRoomManager {

	[SerializeField] protected UseParameter useParam2;


	protected override void OnEnable() {
		base.OnEnable();

		AddClickHandler(useParam2.UseButton, UseItem2);
		UpdateScreen();
	}
	protected override void OnDisable() {
		base.OnDisable();

		RemoveClickHandler(useParam2.UseButton, UseItem2);
	}
	

	protected virtual void UseItem2(EventButton eventButton) {

		// アイテムの使用に成功した？
		bool success = UsedItem(useParam2.ItemType, useParam2.RemoveItem, useParam2.UsedFlag);

		if (success) {
			SoundEffectManager.Instance.Play(eventButton.ClickSE);

			// 使用、かつ引き換えアイテムが設定されていれば取得
			if (useParam2.ItemGotAfterUsed != ItemTypes.None) {
				ItemManager.Instance.AddItem(useParam2.ItemGotAfterUsed);
			}

			StartCoroutine(DoAnimation(useParam2.AnimeParam.AnimeSecond, useParam2.AnimeParam.AnimeSprites, useParam2.AnimeParam.HideUIDuringAnime));
		}
	}
	protected override void OnAnimeStart() {
		base.OnAnimeStart();

        if (useParam2.UseButton != null) {
            useParam2.UseButton.gameObject.SetActive(false);
        }
    }
    protected override void OnAnimeEnd() {
		base.OnAnimeEnd();
        UpdateScreen();
    }

	// 画面を更新する。
	protected override void UpdateScreen() {

		// 取得状況、使用状態を確認。
		bool gotItem = DataManager.Instance.GotItem(ItemTypes.Item028);
		bool beenUsed = WasItemUsed(useParam2.ItemType, useParam2.UsedFlag);
		
		// スプライトを決める。
		Sprite roomSprite = useParam.BeforeSprite;
		if (gotItem) {
			// Example: before Item028, the base before-sprite shows and only the first use button
			// is active. After Item028 but before the second use, useParam2's before-sprite, the
			// first balloon and the second button show. After the second use, only useParam2's
			// after-sprite and the second balloon remain.
			roomSprite = (beenUsed ? useParam2.AfterSprite : useParam2.BeforeSprite);
		}

		// 描画を設定する。
		Image roomImage = GetComponent<Image>();
		roomImage.sprite = roomSprite;
		
		// 使用ボタンの表示状態を設定する。
		if (useParam.UseButton != null) {
			useParam.UseButton.gameObject.SetActive(!gotItem);
		}

		// 吹き出し1の表示状態を設定する。
		if (useParam.AfterInputUI != null) {
			useParam.AfterInputUI.SetActive(gotItem && !beenUsed);
		}


		// 使用ボタンの表示状態を設定する。
		if (useParam2.UseButton != null) {
			useParam2.UseButton.gameObject.SetActive(gotItem && !beenUsed);
		}
		
		// 吹き出し2の表示状態を設定する。
		if (useParam2.AfterInputUI != null) {
			useParam2.AfterInputUI.SetActive(gotItem && beenUsed);
		}
	}
}
