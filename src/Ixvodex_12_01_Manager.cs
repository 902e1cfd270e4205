/*
 * Runs a room where talking sets LogicFlag006 and reveals passWatchButton together with a balloon.
 * Pressing passWatchButton spends an item through UsedItem with useParam and plays the use
 * animation; OnAnimeEnd then redraws. UpdateScreen shows the same sprite in every state and only
 * toggles the talk button, passWatchButton and the balloon, based on LogicFlag006 and whether
 * Item012 is held.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_12_01_Manager : BaseRoomManager
{
	// 使用する画像
	[SerializeField]
	private Sprite defaultSprite;

	// 放送主に話しかけるボタン
	[SerializeField]
	private EventButton talkButton;

	// 天井の扉を調べるボタン
	[SerializeField]
	private EventButton passWatchButton;

	// ふきだし
	[SerializeField]
	private GameObject balloon;

	// 使用するアイテム
	[SerializeField]
	private UseParameter useParam;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	private void OnEnable()
	{
		// ボタンイベントの登録
		AddClickHandler(talkButton, Talk);
		AddClickHandler(passWatchButton, PassWatch);

		// 画面更新
		UpdateScreen();
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	private void OnDisable()
	{
		// ボタンイベントの解除
		RemoveClickHandler(talkButton, Talk);
		RemoveClickHandler(passWatchButton, PassWatch);
	}

	/// <summary>
	/// 放送主に話しかけるボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void Talk(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 放送主に話しかけたフラグを立てる
		SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.LogicFlag006, LogicStatus.Clear);

		// 画面を表示
		UpdateScreen();
	}

	/// <summary>
	/// 天井の扉を調べるボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void PassWatch(EventButton eventButton)
	{
		// 選択した項目をデータから削除
		var isUsedItem = UsedItem(useParam.ItemType, useParam.RemoveItem, useParam.UsedFlag);
		// If UsedItem returns false the click does nothing, not even the sound.
		if (isUsedItem)
		{
			// ボタンイベント音を鳴らす
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

			// 選択した後に入手する項目がある場合
			if (useParam.ItemGotAfterUsed != ItemTypes.None)
			{
				// 入手する項目をデータに保持する
				SingletonMonoBehaviour<ItemManager>.Instance.AddItem(useParam.ItemGotAfterUsed);
			}

			// 使用時のアニメ再生
			StartCoroutine(DoAnimation(useParam.AnimeParam.AnimeSecond, useParam.AnimeParam.AnimeSprites, useParam.AnimeParam.HideUIDuringAnime));
		}
	}
	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		// 使用するボタンを設定している場合
		if (useParam.UseButton != null)
		{
			// OnAnimeStart hides useParam.UseButton and the balloon; passWatchButton is a separate
			// field and is not touched here.
			useParam.UseButton.gameObject.SetActive(false);
		}

		// 吹き出しを設定している場合
		if (balloon != null)
		{
			// 吹き出しの非表示
			balloon.SetActive(false);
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
	/// 画面更新
	/// </summary>
	private void UpdateScreen()
	{
		// 画面の画像をdefaultSpriteに設定
		var image = GetComponent<Image>();
		image.sprite = defaultSprite;

		//フラグを取得
		var isLogic = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.LogicFlag006);
		// Item012 is a fixed type, read independently of useParam.ItemType and
		// useParam.ItemGotAfterUsed.
		var isGetItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Item012);

		//話しかけるボタンの表示
		if (talkButton != null)
		{
			talkButton.gameObject.SetActive(isLogic == false);
		}

		//天井の扉を調べるボタン
		if (passWatchButton != null)
		{
			// passWatchButton and the balloon share one rule: shown after talking and until
			// Item012 is held. For example, talked but no Item012 gives true && true, so both show
			// while the talk button is hidden.
			passWatchButton.gameObject.SetActive(isLogic && (isGetItem == false));
		}

		//吹き出しの表示
		if (balloon != null)
		{
			balloon.SetActive(isLogic && (isGetItem == false));
		}
	}
}
