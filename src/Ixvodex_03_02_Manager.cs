/*
 * Extends an item-use room so that, once the item is used, a second button appears that plays one
 * of two animations and targets another room. AfterAnime sets the inherited destinationRoom to
 * afterDestinationRoom. It plays afterMumParam when LogicFlag022 is clear and afterParam
 * otherwise. What is done with destinationRoom after the animation is left to the base OnAnimeEnd.
 * UpdateScreen shows afterButton only when WasItemUsed reports the use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_03_02_Manager : MoveAfterUseRoomManager
{
	// アニメ開始時に非表示にするUI
	[SerializeField]
	private GameObject inputUI;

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

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected override	void OnEnable()
	{
		base.OnEnable();

		// ボタンイベントの登録
		AddClickHandler(afterButton, AfterAnime);
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();

		// ボタンイベントの解除
		RemoveClickHandler(afterButton, AfterAnime);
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
		base.OnAnimeStart();

		inputUI.SetActive(false);
		// Hidden so it cannot be pressed again while the animation runs; UpdateScreen is where it
		// is shown again, based on the item-use state.
		afterButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		base.OnAnimeEnd();
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected override void UpdateScreen()
	{
		base.UpdateScreen();

		// inputUI is hidden in OnAnimeStart, and this is the only place in the class that shows it
		// again.
		inputUI.SetActive(true);

		// アイテムを使用したかどうか
		var isUsed = WasItemUsed(useParam.ItemType, useParam.UsedFlag);

		// 選択後のボタンの表示設定をする
		afterButton.gameObject.SetActive(isUsed);
	}
}
