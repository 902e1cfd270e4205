/*
 * A logic button whose states are positions: each index moves the target to the matching entry in
 * movePositions, set relative to its parent.
 */
using UnityEngine;

/// <summary>
/// 移動ロジック
/// </summary>
public class MoveLogicButton : LogicBaseButton
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// 変化Transform
    /// </summary>
    private Transform targetTransform;

    [SerializeField]
    /// <summary>
    /// 座標のリスト
    /// </summary>
    private Vector3[] movePositions;

    #endregion  // メンバ変数

    #region パブリックメソッド

    protected override int GetMaxIndex()
    {
        return movePositions.Length;
    }

    protected override void Show()
    {
        targetTransform.localPosition = movePositions[currentIndex];
    }

    #endregion  // パブリックメソッド
}
