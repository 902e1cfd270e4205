/*
 * Extends a sorting puzzle room with a get button that matters once the puzzle's logicFlag is
 * clear. Before that, UpdateScreen redraws each sort item from its saved flag status and keeps the
 * sort buttons visible. After that, sorting is disabled and the sprite becomes getParam's before
 * or after sprite, depending on whether the item is held. GetItem adds the item and redraws.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_08_01_01_Manager : SortRoomManager
{
	// アニメ開始時に非表示にするUI
	[SerializeField]
	private GameObject inputUI;

	[SerializeField]
	protected GetParameter getParam;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	protected override void OnEnable()
	{
		// ボタンイベントの登録
		AddClickHandler(getParam.GetButton, GetItem);

		base.OnEnable();
	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();

		// ボタンイベントの解除
		RemoveClickHandler(getParam.GetButton, GetItem);
	}

	/// <summary>
	/// アイテム取得ボタンを押したときの処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	protected virtual void GetItem(EventButton eventButton)
	{
		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// データにアイテムを追加する
		SingletonMonoBehaviour<ItemManager>.Instance.AddItem(getParam.ItemType);

		// 画面を更新する
		UpdateScreen();
	}

	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		// 入力用UIを作ってる場合
		if (inputUI != null)
		{
			// 入力用UIを非表示にセットする
			inputUI.SetActive(false);
		}

		// ボタンを押した時の処理を無効にする
		DisableSort();
	}

	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		// 入力用UIを作ってる場合
		if (inputUI != null)
		{
			// 入力用UIを表示にセットする
			inputUI.SetActive(true);
		}

		// 画面を表示する
		UpdateScreen();
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected override void UpdateScreen()
	{
		// 使用する画像を設定する
		var sprite = defaultSprite;

		// フラグのクリア状況により画像を使い分ける
		var isClear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(logicFlag);
		if (isClear)
		{
			// アイテムを入手しているかどうか
			var isTorch = SingletonMonoBehaviour<DataManager>.Instance.GotItem(getParam.ItemType);
			// With the flag clear and the item not held, BeforeSprite is chosen and the get button
			// below appears; once the item is held, AfterSprite is chosen and the button is
			// hidden.
			sprite = (isTorch) ? getParam.AfterSprite : getParam.BeforeSprite;

			// 並べ替えを無効にする
			DisableSort();
		}
		else
		{
			// クリックした並べ替えの分を反映させる
			foreach (var sortParam in sortParams)
			{
				// 状態をデータから取得する
				var logicStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(sortParam.SortLogicFlag);

				// 画像の表示状態を変更する
				ShowItem(logicStatus, sortParam.ItemImage, sortParam.ItemSprites);

				// 並べ替えボタンのアクティブ
				sortParam.SortButton.gameObject.SetActive(isClear == false);
			}
		}

		// 画面の表示を変更する
		var image = GetComponent<Image>();
		// In the not-clear branch sprite stays the inherited defaultSprite, so the get button
		// stays hidden unless that sprite equals getParam.BeforeSprite.
		image.sprite = sprite;

		// 入手ボタンを設定している場合
		if (getParam.GetButton != null)
		{
			// 画面の表示状態が使用前のときのみ表示する
			getParam.GetButton.gameObject.SetActive(sprite == getParam.BeforeSprite);
		}

		// 入力用UIを作ってる場合
		if (inputUI != null)
		{
			// 入力用UIを表示にセットする
			inputUI.SetActive(true);
		}
	}
}
