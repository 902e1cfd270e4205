/*
 * Runs a room with a talk button, two item-use buttons and a get button, all driven by saved state
 * in DataManager. Each click handler changes that state: LogicFlag023 on talking, an item use
 * through UsedItem, or Item013 added on getting. It then either redraws at once or starts an
 * animation whose OnAnimeEnd redraws. UpdateScreen rereads every flag and item each time, so the
 * screen follows the saved data rather than which handler ran.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_05_02_01_Manager : BaseRoomManager
{
	// 放送主話しかける吹き出し
	[SerializeField]
	private GameObject balloon;

	// 放送主に話しかけるボタン
	[SerializeField]
	public EventButton talkButton;

	// ろうそくを使用したとき
	[SerializeField]
	private UseParameter useCandleParam;

	// キノコを使用したとき
	[SerializeField]
	private UseParameter useMushroomParam;


	// MURを見るフラグ
	[SerializeField]
	protected FlagParameter watchFlagParam;

	/// <summary>
	/// Its GetButton, ItemType, AfterSprite and AnimeParam are read. The item PresentWatch adds,
	/// and the one the get button checks, is the literal Item013, while the sprite choice checks
	/// this parameter's ItemType.
	/// </summary>
	[SerializeField]
	private GetParameter getPresentParam;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected virtual void OnEnable()
	{
		// ボタンイベントの登録
		AddClickHandler(talkButton, Talk);
		// Each AddClickHandler here is paired with a RemoveClickHandler call for the same button
		// and method in OnDisable.
		AddClickHandler(useCandleParam.UseButton, UsedCandle);
		AddClickHandler(useMushroomParam.UseButton, UsedMushroom);
		AddClickHandler(getPresentParam.GetButton, PresentWatch);

		// 画面更新
		UpdateScreen();
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	protected virtual void OnDisable()
	{
		// ボタンイベントの解除
		RemoveClickHandler(talkButton, Talk);
		RemoveClickHandler(useCandleParam.UseButton, UsedCandle);
		RemoveClickHandler(useMushroomParam.UseButton, UsedMushroom);
		RemoveClickHandler(getPresentParam.GetButton, PresentWatch);
	}

	/// <summary>
	/// 話しかけるボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void Talk(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 放送主との会話フラグを立てる
		SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.LogicFlag023, LogicStatus.Clear);

		// 画面を表示
		UpdateScreen();
	}

	/// <summary>
	/// ろうそくを使用したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void UsedCandle(EventButton eventButton)
	{
		// 選択した項目をデータから削除
		var isUsedItem = UsedItem(useCandleParam.ItemType, useCandleParam.RemoveItem, useCandleParam.UsedFlag);
		// When UsedItem returns false nothing else happens: no sound, no reward item and no
		// animation, so the screen stays as it was.
		if (isUsedItem)
		{
			// ボタンイベント音を鳴らす
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

			// 選択した後に入手する項目がある場合
			if (useCandleParam.ItemGotAfterUsed != ItemTypes.None)
			{
				// 入手する項目をデータに保持する
				SingletonMonoBehaviour<ItemManager>.Instance.AddItem(useCandleParam.ItemGotAfterUsed);
			}

			// 使用時のアニメ再生
			StartCoroutine(DoAnimation(useCandleParam.AnimeParam.AnimeSecond, useCandleParam.AnimeParam.AnimeSprites, useCandleParam.AnimeParam.HideUIDuringAnime));
		}
	}

	/// <summary>
	/// キノコを使用したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void UsedMushroom(EventButton eventButton)
	{
		// 選択した項目をデータから削除
		var isUsedItem = UsedItem(useMushroomParam.ItemType, useMushroomParam.RemoveItem, useMushroomParam.UsedFlag);
		if (isUsedItem)
		{
			// ボタンイベント音を鳴らす
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
			
			// 選択した後に入手する項目がある場合
			if(useMushroomParam.ItemGotAfterUsed != ItemTypes.None)
			{
				// 入手する項目をデータに保持する
				SingletonMonoBehaviour<ItemManager>.Instance.AddItem(useMushroomParam.ItemGotAfterUsed);
			}

			// 使用時のアニメ再生
			StartCoroutine(DoAnimation(useMushroomParam.AnimeParam.AnimeSecond, useMushroomParam.AnimeParam.AnimeSprites, useMushroomParam.AnimeParam.HideUIDuringAnime));
		}
	}

	/// <summary>
	/// MURを見たときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void PresentWatch(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 入手する項目をデータに保持する
		SingletonMonoBehaviour<ItemManager>.Instance.AddItem(ItemTypes.Item013);

		// アニメーション開始
		StartCoroutine(DoAnimation(getPresentParam.AnimeParam.AnimeSecond, getPresentParam.AnimeParam.AnimeSprites, getPresentParam.AnimeParam.HideUIDuringAnime));
	}

	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		// 吹き出しを設定している場合
		if (balloon != null)
		{
			// 吹き出しの非表示
			balloon.SetActive(false);
		}

		// ろうそく選択ボタンを設定している場合
		if (useCandleParam.UseButton != null)
		{
			// ボタンの非表示
			useCandleParam.UseButton.gameObject.SetActive(false);
		}

		// キノコ選択ボタンを設定している場合
		if (useMushroomParam.UseButton != null)
		{
			// ボタンの非表示
			useMushroomParam.UseButton.gameObject.SetActive(false);
		}

		// MIR取得ボタンを設定している場合
		if (getPresentParam.GetButton != null)
		{
			// ボタンの非表示
			getPresentParam.GetButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		// 画面を更新する
		UpdateScreen();
	}

	/// <summary>
	/// 画面を更新する
	/// </summary>
	protected virtual void UpdateScreen()
	{
		// フラグを取得
 		var isActiveTalkButton = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.LogicFlag023);
		var watchGetParammMURStatus = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getPresentParam.ItemType);
		var isLogicMURStatus = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(watchFlagParam.LogicFlag);
		var isActiveUseCandleButton = WasItemUsed(useCandleParam.ItemType, useCandleParam.UsedFlag);
		var isActiveUseMushroomButton = WasItemUsed(useMushroomParam.ItemType, useMushroomParam.UsedFlag);
		var isActiveMIRButton = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Item013);

		// 画像を設定
		var afterImage = useMushroomParam.BeforeSprite;
		// Priority runs from the present being held, to the watch flag, to the mushroom's
		// before-sprite as the fallback. For example, with the flag clear and the item not yet
		// held, watchFlagParam.AfterSprite is shown. Using the candle or the mushroom never
		// changes this sprite.
		if (watchGetParammMURStatus)
		{
			afterImage = getPresentParam.AfterSprite;
		}
		else if (isLogicMURStatus)
		{
			afterImage = watchFlagParam.AfterSprite;
		}
		// 画面の表示を変更する
		var image = GetComponent<Image>();
		image.sprite = afterImage;

		//話しかけるボタンの表示
		if (talkButton != null)
		{
			// Talking hides this button and, through the next lines, lets the balloon and the
			// mushroom button appear.
			talkButton.gameObject.SetActive(isActiveTalkButton == false);
		}
		//吹き出しの表示
		if (balloon != null)
		{
			// The balloon and the mushroom button share one condition: shown after talking and
			// until the mushroom is used. For example, talked and mushroom not used gives true &&
			// true, so both appear.
			balloon.SetActive(isActiveTalkButton && (isActiveUseMushroomButton == false));
		}
		//ろうそく使用ボタンの表示
		if (useCandleParam.UseButton != null)
		{
			// The candle button depends only on candle use, so it shows even before the player has
			// talked.
			useCandleParam.UseButton.gameObject.SetActive(isActiveUseCandleButton == false);
		}
		//キノコ使用ボタンの表示
		if (useMushroomParam.UseButton != null)
		{
			useMushroomParam.UseButton.gameObject.SetActive(isActiveTalkButton && (isActiveUseMushroomButton == false));
		}
		//MIR取得ボタンの表示
		if (getPresentParam.GetButton != null)
		{
			// == binds tighter than &&, so this reads isLogicMURStatus && (isActiveMIRButton ==
			// false). The button shows when the watch flag is clear and Item013 is not yet held.
			getPresentParam.GetButton.gameObject.SetActive(isLogicMURStatus && isActiveMIRButton == false);
		}
	}
}
