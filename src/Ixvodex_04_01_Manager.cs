/*
 * Shows a box whose lid is drawn open or closed, with buttons that depend on the lid and on
 * whether the START flag is clear. isOpen is set on each enable from the previous room's name and
 * set true by the open button. Only UpdateScreen reads it: it picks the sprite, then derives all
 * three buttons' visibility from that sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_04_01_Manager : BaseRoomManager
{
	// 閉じた状態の蓋の画像
	[SerializeField]
	private Sprite closeImage;

	// 開いた状態の蓋の画像
	[SerializeField]
	private Sprite openImage;


	// もりおもりが選択できるボタン
	[SerializeField]
	private GameObject logicButton;

	// 箱ボタン
	[SerializeField]
	private GameObject boxButton;

	// 蓋を開けるボタン
	[SerializeField]
	private EventButton openButton;


	// 蓋を開けているかどうか true:開いている false:閉まっている
	bool isOpen = false;


	/// <summary>
	/// isOpen is recomputed on every enable, so an opened lid is drawn closed again when the player
	/// arrives from any room other than the two named ones.
	/// </summary>
	private void OnEnable()
	{
		// 移動元の部屋の取得
		var prevRoomName = SingletonMonoBehaviour<RoomManager>.Instance.GetPreviousRoom();

		// 移動元の部屋名がアリスを入れたりダイカを入れた画面の場合
		isOpen = (prevRoomName == "Room04_01_01" || prevRoomName == "Room04_01_02");

		// ボタンイベントの登録
		AddClickHandler(openButton, OpenCover);

		// 画面を表示
		UpdateScreen();
	}

	private void OnDisable()
	{
		// ボタンイベントの解除
		RemoveClickHandler(openButton, OpenCover);
	}

	/// <summary>
	/// 蓋を開ける
	/// </summary>
	private void OpenCover(EventButton eventButton)
	{
		// フラグを変更する
		isOpen = true;

		// ボタンイベント音を鳴らす
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);

		// 画面を表示
		UpdateScreen();
	}

	/// <summary>
	/// 画面を作る
	/// </summary>
	private void UpdateScreen()
	{
		// 蓋を開けている場合は開いたときの画像を開けていない場合は閉じたときの画像を表示する
		var sprite = closeImage;
		if (isOpen)
		{
			sprite = openImage;
		}

		var image = GetComponent<Image>();
		image.sprite = sprite;

		// まだスタート画面を越えているかどうか
		var isGameStart = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.START);

		// ボタンの表示設定
		logicButton.SetActive((!isGameStart) && (sprite == openImage));
		boxButton.SetActive(isGameStart && (sprite == openImage));
		openButton.gameObject.SetActive(sprite == closeImage);	// 蓋を開けるボタンのアクティブ
	}
}
