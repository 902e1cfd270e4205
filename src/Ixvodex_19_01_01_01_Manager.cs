/*
 * Handles talking to the beaver. A tap checks whether Item024, Item025 and Item026 have all been
 * obtained and plays one of four animations. When that animation ends, the room either moves to
 * destinationRoom or redraws itself. OnEnable registers the click handler and redraws; OnDisable
 * removes the handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_19_01_01_01_Manager : BaseRoomManager {

	[SerializeField] protected GetParameter			getParam;			// 取得アイテム
    [SerializeField] protected EventButton			beaverButton;		// ビーバーのボタン
    [SerializeField] protected GameObject			zoomButton;         // 拡大表示用のボタン
    [SerializeField] protected GameObject			balloonButton;		// 吹き出し用のボタン
    [SerializeField] protected AnimeParameter		incorrectParam;		// 間違えた場合のアニメパラメータ
    [SerializeField] protected AnimeParameter		correctParam;		// 正解した場合のアニメパラメータ
	[SerializeField] protected AnimeParameter		correctSecondParam;	// 正解した場合の2回目アニメパラメータ
    [SerializeField] protected AnimeParameter		correctMumParam;	// 正解した場合のアニメパラメータ
    [SerializeField] protected Room					destinationRoom;	// ドアを開けた後に移動するルーム

	/// <summary>
	/// Carries the outcome from TalkToBeaver to OnAnimeEnd. It is set in every branch before
	/// DoAnimation starts: true leaves for destinationRoom, false redraws the room.
	/// </summary>
	private bool correct;
	

	protected virtual void OnEnable() {
		AddClickHandler(beaverButton, TalkToBeaver);
		UpdateScreen();
	}
	protected virtual void OnDisable() {
		RemoveClickHandler(beaverButton, TalkToBeaver);
	}

	protected virtual void TalkToBeaver(EventButton eventButton) {

		bool gotKey		= DataManager.Instance.GotItem(ItemTypes.Item024);
		bool gotStory	= DataManager.Instance.GotItem(ItemTypes.Item025);
		bool gotPicture = DataManager.Instance.GotItem(ItemTypes.Item026);

		// All three must have been obtained. Missing any one, for example having Item024 and
		// Item025 without Item026, falls to the incorrect branch.
		if (gotKey && gotStory && gotPicture) {

			correct = true;

            // A talk where Item024 does not yet count as used takes the else branch, which removes
            // the three items and plays correctParam. Later talks play correctSecondParam, or
            // correctMumParam once LogicFlag022 is cleared.
            bool usedKey = DataManager.Instance.UsedItem(ItemTypes.Item024);
			if (usedKey) {
                bool clearedLogic022 = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag022);
                if (clearedLogic022) {
                    StartCoroutine(DoAnimation(correctMumParam.AnimeSecond, correctMumParam.AnimeSprites, correctMumParam.HideUIDuringAnime));
                }
                else {
					StartCoroutine(DoAnimation(correctSecondParam.AnimeSecond, correctSecondParam.AnimeSprites, correctSecondParam.HideUIDuringAnime));
				}
                
			} else {
				SoundEffectManager.Instance.Play(eventButton.ClickSE);
				ItemManager.Instance.RemoveItem(ItemTypes.Item024);
				ItemManager.Instance.RemoveItem(ItemTypes.Item025);
				ItemManager.Instance.RemoveItem(ItemTypes.Item026);
				StartCoroutine(DoAnimation(correctParam.AnimeSecond, correctParam.AnimeSprites, correctParam.HideUIDuringAnime));
			}	

		} else {
			// A wrong talk clears LogicFlag027, which UpdateScreen reads to decide whether the
			// balloon button appears.
			DataManager.Instance.SaveFlagStatus(LogicFlags.LogicFlag027, LogicStatus.Clear);
			SoundEffectManager.Instance.Play(eventButton.ClickSE);
			correct = false;
			StartCoroutine(DoAnimation(incorrectParam.AnimeSecond, incorrectParam.AnimeSprites, incorrectParam.HideUIDuringAnime));
		}
	}

	/// <summary>
	/// All three buttons are hidden while any animation plays. After a wrong answer, UpdateScreen
	/// shows the beaver and zoom buttons again; a correct answer leaves the room instead.
	/// </summary>
	protected override void OnAnimeStart() {

		if (beaverButton != null) {
			beaverButton.gameObject.SetActive(false);
		}

        // ボタンの非表示
        if (zoomButton != null) {
            zoomButton.SetActive(false);
        }

        // ボタンの非表示
        if (balloonButton != null) {
            balloonButton.SetActive(false);
        }
	}
	protected override void OnAnimeEnd() {
		if (correct) {
			RoomManager.Instance.MoveRoom(destinationRoom);
		}
		else {
			UpdateScreen();
		}
	}

	// 画面を更新する
	protected virtual void UpdateScreen() {
		
		// 取得状態を確認。
		bool gotItem = DataManager.Instance.GotItem(getParam.ItemType);
	
		// スプライトを決める。
		Sprite roomSprite = (gotItem ? getParam.AfterSprite : getParam.BeforeSprite);

		// 描画を設定する。
		Image roomImage = GetComponent<Image>();
		roomImage.sprite = roomSprite;
	
		// ボタンの表示状態を設定する。
		if (beaverButton != null) {
			beaverButton.gameObject.SetActive(true);
		}

        // ボタンの表示
        if (zoomButton != null) {
            zoomButton.SetActive(true);
        }

        // 吹き出しアイテムを使用しているか
        bool usedBalloon = DataManager.Instance.UsedItem(ItemTypes.Item024);


        // 動物の間違いを修正する処理がクリア済みか
        bool cleared = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag027);

        // 吹き出しの非表示
        if (balloonButton != null) {
            // The balloon shows only after a wrong talk has cleared LogicFlag027, and only until
            // Item024 counts as used.
            balloonButton.SetActive(cleared && !usedBalloon);
        }
    }
}
