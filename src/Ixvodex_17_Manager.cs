/*
 * Shows a room whose sprite and text boxes follow flagParam's logic flag, with a talk button that
 * plays an animation and then redraws. Before the flag is clear, flagParam.BeforeSprite and
 * BeforeInputUI show. Once it is clear, AfterInputUI shows and the sprite is getParam's after or
 * before sprite, depending on whether its item is held. Talk itself sets no flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_17_Manager : FlagRoomManager
{
	// 放送主に話しかける時の処理のパラメーター
	[SerializeField]
	private AnimeParameter animeParam;

	// 放送主に話しかけるボタン
	[SerializeField]
	private EventButton talkButton;

	// 放送主に話しかけた後、真に話しかける時の処理のパラメーター
	[SerializeField]
	private GetParameter getParam;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected override	void OnEnable()
	{
		//ボタンイベントの登録
		AddClickHandler(talkButton, Talk);

		//画面を表示する
		UpdateScreen();
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	private void OnDisable()
	{
		//ボタンイベントの解除
		RemoveClickHandler(talkButton, Talk);
	}

	/// <summary>
	/// 放送主に話しかけるボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void Talk(EventButton eventButton)
	{
		//ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		//アニメ再生
		StartCoroutine(DoAnimation(animeParam.AnimeSecond, animeParam.AnimeSprites, animeParam.HideUIDuringAnime));
	}

	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		// 話かける前のTextBoxが設定されている場合
		if (flagParam.BeforeInputUI != null)
		{
			// 非表示にセットする
			flagParam.BeforeInputUI.SetActive(false);
		}
	}

	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		//画面を表示する
		UpdateScreen();
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected override void UpdateScreen()
	{
		// 使用する画像を設定する
		var sprite = flagParam.BeforeSprite;

		// フラグのクリア状況により画像を使い分ける
		var isClear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);
		var isGetItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);
		if (isClear)
		{
			// For example, flag clear and item not held gives getParam.BeforeSprite, while a flag
			// that is not clear keeps flagParam.BeforeSprite whatever the item state.
			sprite = (isGetItem) ? getParam.AfterSprite : getParam.BeforeSprite;
		}

		// 画面の表示を変更する
		var image = GetComponent<Image>();
		// OnAnimeStart hides only BeforeInputUI; this redraw after the animation sets both text
		// boxes again from the flag.
		image.sprite = sprite;

		// 話しかける前のTextBoxが設定されている場合
		if (flagParam.BeforeInputUI != null)
		{
			// クリア状況で表示を切り替える
			flagParam.BeforeInputUI.SetActive(isClear == false);
		}

		// 話しかけた後のTextBoxが設定されている場合
		if (flagParam.AfterInputUI != null)
		{
			// 逆のクリア状況で表示を切り替える
			flagParam.AfterInputUI.SetActive(isClear);
		}
	}
}
