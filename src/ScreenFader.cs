/*
 * Fades full-screen CanvasGroups in and out using coroutines on the singleton instance. FadeType
 * picks an index into faderCanvasGroup. Fade moves alpha at a constant rate, so it reaches the
 * target in fadeDuration, and it blocks interaction while it runs. isFading reports whether any
 * fade is in progress.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// スクリーンフェードクラス.
/// </summary>
public class ScreenFader : SingletonMonoBehaviour<ScreenFader>
{
    /// <summary>
    /// フェードのタイプ.
    /// </summary>
    public enum FadeType
    {
        /// <summary>
        /// Both members equal 0, so None and Black select the same canvas group, index 0.
        /// </summary>
        None = 0,
        Black = 0
    };

    protected bool isFading;     //フェードか否か

    /// <summary>
    /// フェード中かどうか.
    /// </summary>
    public static bool IsFading
    {
        get
        {
            return Instance.isFading;
        }
    }

    [SerializeField]
    private CanvasGroup[] faderCanvasGroup = default;    //フェード用のキャンバスグループ

    [SerializeField]
    private float fadeDuration = 0.5f;          //フェード時間（デフォルトは0.5秒）

    /// <summary>
    /// フェードを行う処理.
    /// </summary>
    /// <returns>The fade.</returns>
    /// <param name="finalAlpha">フェードの最終値.</param>
    protected IEnumerator Fade(float finalAlpha, CanvasGroup canvasGroup)
    {
        isFading = true;
        canvasGroup.interactable = false;
        // For example, going from alpha 1 to 0 with a duration of 0.5 gives a speed of 2 per
        // second, about 0.033 per frame at 60 fps.
        float fadeSpeed = Mathf.Abs(canvasGroup.alpha - finalAlpha) / fadeDuration; // 1秒あたりの加算・減算値（フェード時間 0.5秒でちょうどよい速度にしてる）

        while (!Mathf.Approximately(canvasGroup.alpha, finalAlpha))
        {
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, finalAlpha, fadeSpeed * Time.deltaTime); // Time.deltaTime は Update内　FixedUpdate 内で使われる。今回は前者
            yield return null;
        }
        // The alpha is set exactly, because the loop stops when the value is only approximately
        // equal to the target.
        canvasGroup.alpha = finalAlpha;         //コルーチン内の処理をしっかり終了
        isFading = false;
        canvasGroup.interactable = true;
    }

    /// <summary>
    /// フェードのタイプに対応するフェードを取得する.
    /// </summary>
    /// <returns>The by fade type.</returns>
    public static CanvasGroup GetCanvasGroupByFadeType(FadeType fadeType)
    {
        int type = (int)fadeType;

        // The enum's int value is used directly as the array index, so faderCanvasGroup must have
        // an entry at that index.
        CanvasGroup canvasGroup = Instance.faderCanvasGroup[type];
        return canvasGroup;
    }

    /// <summary>
    /// フェードインを行う.
    /// </summary>
    /// <param name="fadeType">フェードタイプ.列挙型.</param>
    /// <returns>The scene in.</returns>
    public static IEnumerator FadeSceneIn(FadeType fadeType = FadeType.None)
    {
        CanvasGroup canvasGroup = GetCanvasGroupByFadeType(fadeType);

        canvasGroup.alpha = 1;
        yield return Instance.StartCoroutine(Instance.Fade(0f, canvasGroup));
        // Once the screen is fully clear, the overlay is hidden.
        canvasGroup.gameObject.SetActive(false);
    }

    /// <summary>
    /// フェードアウトを行う.
    /// </summary>
    /// <param name="fadeType">フェードタイプ.列挙型.</param>
    /// <returns>The scene out.</returns>
    public static IEnumerator FadeSceneOut(FadeType fadeType = FadeType.None)
    {
        CanvasGroup canvasGroup = GetCanvasGroupByFadeType(fadeType);

        canvasGroup.alpha = 0;
        // The overlay is activated at alpha 0 before fading up, so it appears without a visible
        // jump.
        canvasGroup.gameObject.SetActive(true);
        yield return Instance.StartCoroutine(Instance.Fade(1f, canvasGroup));
    }
}
