/*
 * Shows beforeOpenSprite once Item023 has been used and beforeCloseSprite until then. The sprite
 * is refreshed only when the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_19_01_02_01_Manager : BaseRoomManager {

	[SerializeField] protected Sprite beforeOpenSprite;
	[SerializeField] protected Sprite beforeCloseSprite;

	protected virtual void OnEnable() {
		UpdateScreen();
	}

    // 画面を更新する
    protected virtual void UpdateScreen() {
		
		// アイテムを使用したか確認する．
		bool used = DataManager.Instance.UsedItem(ItemTypes.Item023);

        // スプライトを決める
        Sprite roomSprite = beforeCloseSprite;
        if (used) {
            roomSprite = beforeOpenSprite;
        }

        // 描画を設定する
        Image roomImage = GetComponent<Image>();
        roomImage.sprite = roomSprite;
    }
}
