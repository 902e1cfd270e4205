/*
 * Runs the last two animations of the area. The door button clears LogicFlag022, plays
 * firstAnimeParam and then moves to destinationRoom. Once the flag is cleared, the room shows
 * afterSprite with only the child button, and the child's animation ends by showing clearDialog.
 */
using UnityEngine;
using UnityEngine.UI;

// 下長月の20区氷河の表示
public class Ixvodex_20_01_01_Manager : BaseRoomManager {

    [SerializeField] protected Sprite				beforeSprite;			// クリア前の画像
    [SerializeField] protected Sprite				afterSprite;			// クリア後　の画像
    [SerializeField] protected EventButton			doorButton;				// ドアのボタン
	[SerializeField] protected EventButton			childButton;			// 子供のボタン
    [SerializeField] protected AnimeParameter		firstAnimeParam;		// 最初の氷が動くアニメ
	[SerializeField] protected AnimeParameter		secondAnimeParam;		// 子供が落ちるアニメ
    [SerializeField] protected Room					destinationRoom;		// 移動先の部屋
	[SerializeField] private GameObject				clearDialog;			// クリア表示している画像
	

	/// <summary>
	/// Tells OnAnimeEnd which button started the running animation: false moves to another room,
	/// true shows clearDialog.
	/// </summary>
	bool clickChild;

	protected virtual void OnEnable() {
		AddClickHandler(doorButton, FirstAnime);
		AddClickHandler(childButton, SecondAnime);
		UpdateScreen();
	}
	protected virtual void OnDisable() {
		RemoveClickHandler(doorButton, FirstAnime);
		RemoveClickHandler(childButton, SecondAnime);
	}
    protected virtual void FirstAnime(EventButton eventButton) {
		clickChild = false;

		// The flag is saved before the animation starts, so the door step stays done whatever
		// happens afterwards. On the next visit, UpdateScreen hides the door and shows the child.
		DataManager.Instance.SaveFlagStatus(LogicFlags.LogicFlag022, LogicStatus.Clear);

		// アニメーション
		StartCoroutine(DoAnimation(firstAnimeParam.AnimeSecond, firstAnimeParam.AnimeSprites, firstAnimeParam.HideUIDuringAnime));
	}

	protected virtual void SecondAnime(EventButton eventButton) {
		clickChild = true;

		StartCoroutine(DoAnimation(secondAnimeParam.AnimeSecond, secondAnimeParam.AnimeSprites, secondAnimeParam.HideUIDuringAnime));
	}

	protected override void OnAnimeStart() {
		if (doorButton != null) {
			doorButton.gameObject.SetActive(false);
		}

		if (childButton != null) {
			childButton.gameObject.SetActive(false);
		}
	}

	protected override void OnAnimeEnd() {
		if (clickChild) {
			clearDialog.SetActive(true);
		}
		else {
			RoomManager.Instance.MoveRoom(destinationRoom);
		}
	}

	// 画面を更新する
	protected virtual void UpdateScreen() {

		// スプライトを決める
		Sprite roomSprite = beforeSprite;

		// クリア済みかどうかで変更
		bool cleared = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag022);
		if (cleared) {
			roomSprite = afterSprite;
		}

		// 描画を設定する
		Image roomImage = GetComponent<Image>();
		roomImage.sprite = roomSprite;

		// 状態でボタンの可視化・非可視化
		if (doorButton != null) {
			doorButton.gameObject.SetActive(!cleared);
		}

		if (childButton != null) {
			childButton.gameObject.SetActive(cleared);
		}
	}
}
