/*
 * Adds a before button and an after button to an item-use room, shown according to whether the
 * item was used, each playing its own animation. The private destinationRoom field carries the
 * choice from the click to OnAnimeEnd. BeforeAnime clears it so the screen is redrawn, while
 * AfterAnime sets it to afterDestinationRoom so the room changes through RoomManager.MoveRoom. The
 * after button plays afterMumParam when LogicFlag022 is clear and afterParam otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_14_02_01_Manager : UseRoomManager
{
	// 選択前のボタン
	[SerializeField]
	protected EventButton beforeButton;

	// 選択前ボタンを押した時のアニメパラメータ
	[SerializeField]
	protected AnimeParameter beforeParam;

	// 選択後のボタン
	[SerializeField]
	protected EventButton afterButton;

	// 選択後ボタンを押した時のアニメパラメータ
	[SerializeField]
	protected AnimeParameter afterParam;

	// MURを見た後にボタンを押した時のアニメパラメータ
	[SerializeField]
	protected AnimeParameter afterMumParam;

	// ボタンを押した先の部屋
	[SerializeField]
	protected Room afterDestinationRoom;

	// アニメ終了後の移動先の部屋
	private Room destinationRoom;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected override	void OnEnable()
	{
		// Handlers are added after base.OnEnable and removed after base.OnDisable, always in the
		// same button and method pairs.
		base.OnEnable();

		// ボタンイベントの登録
		AddClickHandler(beforeButton, BeforeAnime);
		AddClickHandler(afterButton, AfterAnime);
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();

		// ボタンイベントの解除
		RemoveClickHandler(beforeButton, BeforeAnime);
		RemoveClickHandler(afterButton, AfterAnime);
	}

	/// <summary>
	/// 選択前にボタンを押した時のアニメーション再生
	/// </summary>
	protected virtual void BeforeAnime(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 再生後の移動先の部屋を設定する
		destinationRoom = null;

		// アニメーション再生
		StartCoroutine(DoAnimation(beforeParam.AnimeSecond, beforeParam.AnimeSprites, beforeParam.HideUIDuringAnime));
	}

	/// <summary>
	/// 選択後にボタンを押した時のアニメーション再生
	/// </summary>
	protected virtual void AfterAnime(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 再生後の移動先の部屋を設定する
		destinationRoom = afterDestinationRoom;

		// フラグが立っている場合
		if (SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.LogicFlag022))
		{
			// アニメーション再生
			StartCoroutine(DoAnimation(afterMumParam.AnimeSecond, afterMumParam.AnimeSprites, afterMumParam.HideUIDuringAnime));
		}
		else
		{
			// アニメーション再生
			StartCoroutine(DoAnimation(afterParam.AnimeSecond, afterParam.AnimeSprites, afterParam.HideUIDuringAnime));
		}
	}

	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		// ボタンを非表示
		if (beforeButton != null)
		{
			// Both buttons stay hidden for the whole animation. After a before-animation,
			// UpdateScreen shows them again; after an after-animation, the room is left instead.
			beforeButton.gameObject.SetActive(false);
		}

		if (afterButton != null)
		{
			afterButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		// 移動先の部屋が設定されている場合
		if (destinationRoom != null)
		{
			// 部屋遷移
			SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
		}
		else
		{
			// 画面構成
			UpdateScreen();
		}
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected override void UpdateScreen()
	{
		// base.UpdateScreen runs first, then the two buttons are set from WasItemUsed. For
		// example, before use only beforeButton shows, and after use only afterButton shows.
		base.UpdateScreen();

		// アイテムを使用したかどうか
		var isUsed = WasItemUsed(useParam.ItemType, useParam.UsedFlag);

		// 選択前のボタンを設定している場合
		if (beforeButton != null)
		{
			// 選択前のボタンの表示設定をする
			beforeButton.gameObject.SetActive(isUsed == false);
		}

		// 選択後のボタンを設定している場合
		if (afterButton != null)
		{
			// 選択後のボタンの表示設定をする
			afterButton.gameObject.SetActive(isUsed);
		}
	}
}
