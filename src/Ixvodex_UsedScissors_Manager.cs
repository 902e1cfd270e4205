/*
 * Replaces the base item use so that a successful use also removes Item009 when LogicFlag011 and
 * LogicFlag012 are both cleared. After that, it adds the reward item and plays the animation as
 * before.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 切り抜きが登場するルームのマネージャー
/// </summary>
public class Ixvodex_UsedScissors_Manager : UseRoomManager {
	
	// アイテムを使用する
	protected override void UseItem(EventButton eventButton) {
		
		// アイテムの使用に成功した？
		bool success = UsedItem(useParam.ItemType, useParam.RemoveItem, useParam.UsedFlag);

		if (success) {
			SoundEffectManager.Instance.Play(eventButton.ClickSE);

			// 「飛び跳ねている動物の名前を答える問題」と「４つの絵を合わせる問題」
			// の両方をクリアしている場合、飛び跳ねている動物の名前を答える台を調べられるようにしています。
			// 以下の所は、この時に切り抜きを回収し、汎用性を持たせたチェックエリア台を登場させる
			// 処理が入っています。
			bool clearedLogic011 = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag011);
			bool clearedLogic012 = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag012);	
			// If either flag is still open, Item009 stays, and only the reward and the animation
			// follow.
			if(clearedLogic011 && clearedLogic012){
				ItemManager.Instance.RemoveItem(ItemTypes.Item009);
			}
			
			// 使用、かつ引き換えアイテムが設定されていれば取得
			if (useParam.ItemGotAfterUsed != ItemTypes.None) {
				ItemManager.Instance.AddItem(useParam.ItemGotAfterUsed);
			}

			StartCoroutine(DoAnimation(useParam.AnimeParam.AnimeSecond, useParam.AnimeParam.AnimeSprites, useParam.AnimeParam.HideUIDuringAnime));
		}
	}
}
