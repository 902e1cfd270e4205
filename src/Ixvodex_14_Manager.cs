/*
 * Shows a room sprite chosen from four stages: light not used, light used, a logic flag clear, and
 * a lever used. Only the light button is wired here. UsedLight spends the item and redraws at
 * once, without an animation. The flag and lever states are only read in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_14_Manager : BaseRoomManager
{
	// ライト使用するパラメータ
	[SerializeField]
	private UseParameter usedLightParam;

	[SerializeField]
	private FlagParameter flagParam;

	/// <summary>
	/// Only ItemType and AfterSprite are read from this parameter; no button is registered for it
	/// here.
	/// </summary>
	[SerializeField]
	private UseParameter usedLeverParam;

	/// <summary>
	/// 部屋表示開始処理
	/// </summary>
	private void OnEnable()
	{
		//ボタンイベントの登録
		AddClickHandler(usedLightParam.UseButton, UsedLight);

		//画面表示の更新
		UpdateScreen();

	}

	/// <summary>
	/// 部屋非表示開始処理
	/// </summary>
	private void OnDisable()
	{
		RemoveClickHandler(usedLightParam.UseButton, UsedLight);
	}

	/// <summary>
	/// ライトを使用した時の処理
	/// </summary>
	/// <param name="eventButton">イベントが登録されたボタン</param>
	private void UsedLight(EventButton eventButton)
	{
		//アイテムの使用状況を取得
		var isUsedLight = UsedItem(usedLightParam.ItemType, usedLightParam.RemoveItem, usedLightParam.UsedFlag);
		if(isUsedLight)
		{
			//ボタンイベント音を鳴らす
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(eventButton.ClickSE);
			
			// 選択した後に入手する項目がある場合
			if(usedLightParam.ItemGotAfterUsed != ItemTypes.None)
			{
				// 入手する項目をデータに保持する
				SingletonMonoBehaviour<ItemManager>.Instance.AddItem(usedLightParam.ItemGotAfterUsed);
			}

			//画面表示の更新
			UpdateScreen();
		}
	}

	/// <summary>
	/// 画面表示を更新する
	/// </summary>
	protected void UpdateScreen()
	{
		//設定する画像を取得する
		var afterImage = usedLightParam.BeforeSprite;

		// アイテムのクリア状況を取得する
		ItemTypes useLightItem = usedLightParam.ItemType;
		var isUsedLight = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(useLightItem);

		//フラグの状態を取得する
		var isFlag = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(flagParam.LogicFlag);

		//レバーのクリア状況
		ItemTypes useLeverItem = usedLeverParam.ItemType;
		var isUsedLever = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(useLeverItem);

		//クリアしている場合はクリア後の画像
		//それ以外はクリア前の画像
		if(isUsedLever)
		{
			// Priority runs lever, then flag, then light. For example, light used and flag clear
			// gives flagParam.AfterSprite, since the flag is tested first.
			afterImage = usedLeverParam.AfterSprite;
		}
		else if(isFlag)
		{
			afterImage = flagParam.AfterSprite;
		}
		else if(isUsedLight)
		{
			afterImage = usedLightParam.AfterSprite;
		}

		//画面の表示を変更する
		var image = GetComponent<Image>();
		image.sprite = afterImage;

		//アイテムを使用させるボタンの表示/非表示を変更する（使用前の画像の時のみ表示する）
		if(usedLightParam.UseButton != null)
		{
			usedLightParam.UseButton.gameObject.SetActive(afterImage == usedLightParam.BeforeSprite);
		}

		// ライトを使用した後の入力UIの表示/非表示を変更する(使用前画像以外のときだけ表示)
		if (usedLightParam.AfterInputUI != null)
		{
			// The opposite of the button test above: the after-use UI shows for every sprite
			// except BeforeSprite, including the flag and lever sprites.
			usedLightParam.AfterInputUI.SetActive(afterImage != usedLightParam.BeforeSprite);
		}
	}
}
