using UnityEngine;

/// <summary>
/// Round logic button
/// </summary>
public class RoundLogicButton : LogicBaseButton
{

    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// Transform of changed object
    /// </summary>
    private Transform targetTransform;

    [SerializeField]
    /// <summary>
    /// List of degrees
    /// </summary>
    private Vector3[] degrees;

    #endregion  // メンバ変数

    #region パブリックメソッド

    protected override int GetMaxIndex()
    {
        // Each entry is one set of Euler angles.
        return degrees.Length;
    }

    protected override void Show()
    {
        // Sets world rotation, not local rotation, so a rotated parent is ignored.
        targetTransform.rotation = Quaternion.Euler(degrees[currentIndex]);
    }

    #endregion  // パブリックメソッド
}
