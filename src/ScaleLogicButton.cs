using UnityEngine;

/// <summary>
/// Scale logic button
/// </summary>
public class ScaleLogicButton : LogicBaseButton
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// Transform of changed object
    /// </summary>
    private Transform targetTransform;

    [SerializeField]
    /// <summary>
    /// List of scales
    /// </summary>
    private Vector3[] scales;

    #endregion  // メンバ変数

    #region パブリックメソッド

    protected override int GetMaxIndex()
    {
        // Each entry is one scale.
        return scales.Length;
    }

    protected override void Show()
    {
        // Sets localScale, which multiplies with the parent's scale.
        targetTransform.localScale = scales[currentIndex];
    }

    #endregion  // パブリックメソッド
}
