/*
 * Loads the scene with the inspector-set build index after the screen fade-out finishes, running
 * as a coroutine on this button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ステージ選択ボタン
/// </summary>
public class StageSelectButton : MonoBehaviour
{
    // シーンのインデックス
    [SerializeField]
    private int sceneIndex;

    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void OnClicked()
    {
        StartCoroutine(changeScene());
    }

    /// <summary>
    /// シーンの変更
    /// </summary>
    /// <returns></returns>
    IEnumerator changeScene()
    {
        // Waits for the fade to finish, so the scene switch happens on a faded screen.
        yield return ScreenFader.FadeSceneOut(ScreenFader.FadeType.None);

        // sceneIndex must be a scene in the build list.
        SceneManager.LoadScene(sceneIndex);
    }
}
