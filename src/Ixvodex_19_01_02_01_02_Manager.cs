/*
 * Adds a talk step in front of an item-use room. Talking clears LogicFlag026, and from then on
 * UpdateScreen swaps the talk button for the base class's use button and a balloon. The base
 * UseRoomManager performs the item use itself; this class only adds visibility rules on top of
 * base.UpdateScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_19_01_02_01_02_Manager : UseRoomManager {

    [SerializeField]
	private GameObject balloon;

    [SerializeField]
    public EventButton talkButton;
    [SerializeField]
    private GameObject inputUI;


    protected override void OnEnable() {
        base.OnEnable();
        AddClickHandler(talkButton, Talk);
        UpdateScreen();
    }
    protected override void OnDisable() {
        base.OnDisable();
        RemoveClickHandler(talkButton, Talk);
    }

    private void Talk(EventButton eventButton) {
        SoundEffectManager.Instance.Play(eventButton.ClickSE);
        DataManager.Instance.SaveFlagStatus(LogicFlags.LogicFlag026, LogicStatus.Clear);
        UpdateScreen();
    }


    protected override void OnAnimeStart() {
        balloon.SetActive(false);
        inputUI.SetActive(false);
    }

    protected override void OnAnimeEnd() {
        UpdateScreen();
    }

	protected override void UpdateScreen() {
		base.UpdateScreen();

        inputUI.SetActive(true);

        // クリア済みか
        bool cleared = DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag026);
        // アイテムを使っているか
        bool notUsed = WasItemUsed(useParam.ItemType, useParam.UsedFlag);


        // ボタンの表示状態を設定する。(クリア後、未使用なら表示。)
        if (useParam.UseButton != null) {
			useParam.UseButton.gameObject.SetActive(cleared && ! notUsed);
		}

		// ボタンの表示状態を設定する。(クリア前は表示。)
        if (talkButton != null) {
			talkButton.gameObject.SetActive(!cleared);
		}

		// 吹き出しオブジェクトの表示状態を設定する。
        if (balloon != null) {
            balloon.SetActive(cleared && !notUsed);
        }
	}
}
