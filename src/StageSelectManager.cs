using UnityEngine;

/// <summary>
/// ステージ選択の管理クラス
/// </summary>
public class StageSelectManager : MonoBehaviour
{
    /// <summary>
    /// 開始処理
    /// </summary>
    void Start()
    {
        // Fades the screen in once, when the scene starts.
        StartCoroutine(ScreenFader.FadeSceneIn(ScreenFader.FadeType.None));
    }
}
