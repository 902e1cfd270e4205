/*
 * Toggles sound on and off, keeps the choice as a saved bool, and shows it with one of two
 * sprites. The save key is the save file name from DataManager joined with a fixed suffix, so each
 * save file has its own setting. Start applies the stored value. Each click loads it, flips it,
 * saves it and applies it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// サウンド切り替えボタン
/// </summary>
[RequireComponent(typeof(Image))]
public class SoundButton : MonoBehaviour
{
    // 識別子
    private const string identifier = "SoundButton.IsSoundOff";

    // 有効画像
    [SerializeField]
    private Sprite enableSprite;

    // 無効画像
    [SerializeField]
    private Sprite disableSprite;

    // ボタンの画像
    private Image buttonImage;

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        buttonImage = GetComponent<Image>();
    }

    /// <summary>
    /// 開始時の処理
    /// </summary>
    void Start ()
    {
        // The stored value means "sound off", so a false value means sound on.
        bool isSoundOff = EasySaveManager.Load<bool>(GetIdentifier());
        changeSoundSettings(isSoundOff);
    }

    /// <summary>
    /// クリックした時の処理
    /// </summary>
    public void OnClicked()
    {
        string identify = GetIdentifier();
        // The value is read again from storage instead of cached, so the saved setting is the
        // single source of truth.
        bool isSoundOff = !EasySaveManager.Load<bool>(identify);
        EasySaveManager.Save<bool>(isSoundOff, identify);
        changeSoundSettings(isSoundOff);

        // Played after the mute setting changes, so it follows the new setting.
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
    }

    /// <summary>
    /// 識別子の取得
    /// </summary>
    /// <returns></returns>
    private string GetIdentifier()
    {
        // For example, a file name F gives the key "F.SoundButton.IsSoundOff".
        string identify = DataManager.Instance.GetFileName() + "." + identifier;

        return identify;
    }

    /// <summary>
    /// サウンド設定の変更
    /// </summary>
    /// <param name="isSoundOff"></param>
    private void changeSoundSettings(bool isSoundOff)
    {
        Sprite sprite = isSoundOff ? disableSprite : enableSprite;
        buttonImage.sprite = sprite;

        // The sprite and the audio mute always change together, so the icon matches the real audio
        // state.
        AudioManager.Instance.SetMute(isSoundOff);
    }
}
