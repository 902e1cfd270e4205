/*
 * Runs a room where talking to a character sets LogicFlag024 and unlocks a pencil-use button. Talk
 * saves the flag and redraws. UsedPencil consumes the item through UsedItem and plays an animation
 * whose OnAnimeEnd redraws. UpdateScreen always shows usePencilParam.BeforeSprite, so only the
 * buttons, the balloon and inputUI change with the saved state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_10_01_Manager : BaseRoomManager
{
	// ひらがなが話しているふきだし
	[SerializeField]
	private GameObject balloon;

	// ひらがなに話しかけるボタン
	[SerializeField]
	public EventButton talkButton;

	// 鉛筆を使用したとき
	[SerializeField]
	private UseParameter usePencilParam;

	// アニメ開始時に非表示にするUI
	[SerializeField]
	public GameObject inputUI;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected virtual void OnEnable()
	{
		// ボタンイベントの登録
		AddClickHandler(talkButton, Talk);
		// Paired with the RemoveClickHandler calls in OnDisable for the same buttons and methods.
		AddClickHandler(usePencilParam.UseButton, UsedPencil);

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
		RemoveClickHandler(usePencilParam.UseButton, UsedPencil);
	}

	/// <summary>
	/// 話しかけるボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void Talk(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 会話フラグを立てる
		SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.LogicFlag024, LogicStatus.Clear);

		// 画面を表示
		UpdateScreen();
	}

	/// <summary>
	/// 鉛筆を使用したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void UsedPencil(EventButton eventButton)
	{
		// 選択した項目をデータから削除
		var isUsedItem = UsedItem(usePencilParam.ItemType, usePencilParam.RemoveItem, usePencilParam.UsedFlag);
		// A false result from UsedItem skips the sound, the reward item and the animation.
		if (isUsedItem)
		{
			// ボタンイベント音を鳴らす
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

			// 選択した後に入手する項目がある場合
			if (usePencilParam.ItemGotAfterUsed != ItemTypes.None)
			{
				// 入手する項目をデータに保持する
				SingletonMonoBehaviour<ItemManager>.Instance.AddItem(usePencilParam.ItemGotAfterUsed);
			}

			// 使用時のアニメ再生
			StartCoroutine(DoAnimation(usePencilParam.AnimeParam.AnimeSecond, usePencilParam.AnimeParam.AnimeSprites, usePencilParam.AnimeParam.HideUIDuringAnime));
		}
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

		// 鉛筆選択ボタンを設定している場合
		if (usePencilParam.UseButton != null)
		{
			// ボタンの非表示
			usePencilParam.UseButton.gameObject.SetActive(false);
		}

		if (inputUI != null)
		{
			// Hidden together with the balloon and the pencil button while the animation plays;
			// the last line of UpdateScreen shows it again.
			inputUI.SetActive(false);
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
		// 表示する画像を設定
		var afterImage = usePencilParam.BeforeSprite;

		// 画面の表示を変更する
		var image = GetComponent<Image>();
		// Set before the flags are read because the sprite does not depend on them.
		image.sprite = afterImage;

		// フラグを取得
		var isActiveTalkButton = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.LogicFlag024);
		// Asks DataManager directly and does not pass usePencilParam.UsedFlag, unlike the UsedItem
		// call in the click handler.
		var isActiveUsePencilButton = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(usePencilParam.ItemType);

		//話しかけるボタンの表示
		if (talkButton != null)
		{
			talkButton.gameObject.SetActive(isActiveTalkButton == false);
		}
		//吹き出しの表示
		if (balloon != null)
		{
			// The balloon and the pencil button share one rule: shown after talking and until the
			// pencil is used. For example, before talking both are hidden and only the talk button
			// shows.
			balloon.SetActive(isActiveTalkButton && (isActiveUsePencilButton == false));
		}
		//鉛筆使用ボタンの表示
		if (usePencilParam != null)
		{
			usePencilParam.UseButton.gameObject.SetActive(isActiveTalkButton && (isActiveUsePencilButton == false));
		}

		// 入力用UIを表示にセットする
		inputUI.SetActive(true);
	}
}
