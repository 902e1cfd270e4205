/*
 * Plays a one-time sprite animation for the room when it is enabled, then shows a fixed sprite
 * with the input UI. On enable it checks the saved end flag: if the flag is already clear, the
 * screen goes straight to its final state. Otherwise the base coroutine runs the frames and calls
 * the start and end hooks, which hide and restore the input UI around the animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アニメ部屋マネージャー
/// </summary>
public class AnimeRoomManager : BaseRoomManager
{
    #region メンバ変数

    [SerializeField]
    /// <summary>
    /// アニメがない場合のSprite
    /// </summary>
    private Sprite defaultSprite;

    [SerializeField]
    /// <summary>
    /// アニメーションパラメータ
    /// </summary>
    private AnimeParameter animeParam;

    [SerializeField]
    /// <summary>
    /// 入力UI
    /// </summary>
    private GameObject inputUI;

    /// <summary>
    /// 終了フラグ
    /// </summary>
    [SerializeField]
    private LogicFlags endFlag;

    #endregion  // メンバ変数

    #region メソッド

    /// <summary>
    /// オブジェクト起動時
    /// </summary>
    protected virtual void OnEnable()
    {
        bool clearWindow = SingletonMonoBehaviour<DataManager>.Instance.
            IsClearFlag(endFlag);
        if (clearWindow)
        {
            // アニメ再生済み
            UpdateScreen();
        }
        else
        {
            // The coroutine belongs to this component, so deactivating the object stops it partway
            // through and OnAnimeEnd is never reached.
            StartCoroutine(DoAnimation(animeParam.AnimeSecond, animeParam.AnimeSprites,
                animeParam.HideUIDuringAnime));
        }
    }

    /// <summary>
    /// オブジェクト停止時
    /// </summary>
    protected virtual void OnDisable()
    {

    }

    protected override void OnAnimeStart()
    {
        if (inputUI != null)
        {
            inputUI.SetActive(false);
        }
    }

    protected override void OnAnimeEnd()
    {
        if (inputUI != null)
        {
            inputUI.SetActive(true);
        }

        UpdateScreen();
    }

    /// <summary>
    /// 画面更新
    /// </summary>
    protected void UpdateScreen()
    {
        // The final image is always defaultSprite, whatever the animation showed last.
        Sprite sprite = defaultSprite;

        var screenImage = GetComponent<Image>();
        screenImage.sprite = sprite;

        if (inputUI != null)
        {
            inputUI.SetActive(true);
        }
    }
    #endregion  // メソッド
}
