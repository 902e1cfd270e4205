/*
 * Plays an opening animation the first time this room is enabled, then shows a fixed sprite.
 * LogicFlag025 in DataManager records that the opening has finished. OnEnable reads it, and
 * OnAnimeEnd saves it as clear before drawing the screen, so later enables go straight to
 * UpdateScreen.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 部屋の処理
/// </summary>
public class Ixvodex_01_Manager : BaseRoomManager
{
	[SerializeField]
	private AnimeParameter animeOpeningParam;

	// アニメ開始時に非表示にするUI
	[SerializeField]
	private GameObject inputUI;

	[SerializeField]
	private Sprite defaultSprite;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	private void OnEnable()
	{
		// オープニングを見ていない場合
		if (!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.LogicFlag025))
		{
			// オープニングを再生する
			Opening();
		}
		else
		{
			// 画面を表示する
			UpdateScreen();
		}
	}

	/// <summary>
	/// オープニング
	/// </summary>
	private void Opening()
	{
		// The duration, the frames and the hide-UI option all come from the inspector-set
		// animeOpeningParam.
		StartCoroutine(DoAnimation(animeOpeningParam.AnimeSecond, animeOpeningParam.AnimeSprites, animeOpeningParam.HideUIDuringAnime));
	}

	/// <summary>
	/// アニメ開始時に呼ばれる
	/// </summary>
	protected override void OnAnimeStart()
	{
		inputUI.SetActive(false);
	}


	/// <summary>
	/// アニメ終了後に呼ばれる
	/// </summary>
	protected override void OnAnimeEnd()
	{
		inputUI.SetActive(true);

		// オープニングを見たのでフラグを変更する
		SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.LogicFlag025, LogicStatus.Clear);

		UpdateScreen();
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected virtual void UpdateScreen()
	{
		var image = GetComponent<Image>();
		image.sprite = defaultSprite;
	}
}
