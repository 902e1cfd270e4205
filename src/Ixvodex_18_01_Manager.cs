/*
 * Draws this room in one of three states from two logic flags. The stone flag wins: when it is
 * cleared, the stone's after-sprite shows even if the main flag is still open. Otherwise the main
 * flag picks its own after- or before-sprite. Each parameter's before-input and after-input UI are
 * then set as opposites, and any that are unassigned are left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ixvodex_18_01_Manager : FlagRoomManager {


    [SerializeField] protected FlagParameter stoneFlagParam;	// 石版が飾られている場合のパラメータ


    // 画面状態を更新する
    protected override void UpdateScreen() {

        // ロジックがクリア済みか確認する
        // ロジックがクリア済み = トランプを手に入れ済み
        bool cleared = DataManager.Instance.IsClearFlag(flagParam.LogicFlag);

        // 石版を手に入れて飾っているか確認する
        bool carvedSlate = DataManager.Instance.IsClearFlag(stoneFlagParam.LogicFlag);

        // 石版が飾られている場合
        Sprite roomSprite = flagParam.BeforeSprite;

        if (carvedSlate) {	
            roomSprite = stoneFlagParam.AfterSprite;
        }
        else if (cleared) {
            roomSprite = flagParam.AfterSprite;
        }

        Image roomImage = GetComponent<Image>();
        roomImage.sprite = roomSprite;

        // 画像に入力UIが設定されている場合は非表示
        // トランプが手に入ればトランプを取るための入力UIが非表示になる
        if (flagParam.BeforeInputUI != null) {
            flagParam.BeforeInputUI.SetActive(!cleared);
        }

        // 画像に入力UIが設定されている場合は非表示
        // トランプが手に入った状態でトランプを飾った際にトランプを飾るための入力UIが非表示になる
        if (flagParam.AfterInputUI != null) {
            flagParam.AfterInputUI.SetActive(cleared);
        }

        // 画像に入力UIが設定されている場合は非表示
        // 石版が手に入れば石版を取るための入力UIが非表示になる
        if (stoneFlagParam.BeforeInputUI != null) {
            stoneFlagParam.BeforeInputUI.SetActive(!carvedSlate);
        }

        // 画像に入力UIが設定されている場合は非表示
        // 石版が飾られているなら入力UIを非表示にする
        if (stoneFlagParam.AfterInputUI != null) {
            stoneFlagParam.AfterInputUI.SetActive(carvedSlate);
        }
    }
}
