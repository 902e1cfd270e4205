/*
 * Opening the fence plays animeParam's animation and moves to destinationRoom when it ends. No
 * flag is saved by this class, so what the room shows on return comes from the inherited
 * UpdateScreen.
 */
using UnityEngine;
using UnityEngine.UI;

// 下長月の20番目の区
// 柵を開けば、移動先の部屋へ移動します。
public class Ixvodex_20_01_Manager : FlagRoomManager {

    [SerializeField] private EventButton			openButton;				// 開けるボタン
    [SerializeField] private AnimeParameter			animeParam;				// アニメパラメータ
    [SerializeField] private Room					destinationRoom;		// 移動先の部屋
	
	protected override void OnEnable() {
		AddClickHandler(openButton, OpenFence);
		UpdateScreen();
	}
	protected virtual void OnDisable() {
		RemoveClickHandler(openButton, OpenFence);
	}


    // 開けた場合の処理
    protected virtual void OpenFence(EventButton eventButton) {
		
		// 音
		SoundEffectManager.Instance.Play(eventButton.ClickSE);

		// アニメーション
		StartCoroutine(DoAnimation(animeParam.AnimeSecond, animeParam.AnimeSprites, animeParam.HideUIDuringAnime));
	}

	// アニメーションが始まった時の処理
	protected override void OnAnimeStart() {
		if (openButton != null) {
			openButton.gameObject.SetActive(false);
		}
	}
	
	// アニメーションが終わった時の処理
	protected override void OnAnimeEnd() {
		RoomManager.Instance.MoveRoom(destinationRoom);
	}
}
