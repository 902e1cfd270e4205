using UnityEngine;

/// <summary>
/// ホームに戻るボタン
/// </summary>
public class HomeButton : MonoBehaviour
{
    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        // The title opens only from the completion callback, after the interstitial ends.
        AdmobManager.Instance.ShowInterstitial(onComplete);
    }

    /// <summary>
    /// 広告終了時の処理
    /// </summary>
    private void onComplete()
    {
        ScreenManager.Instance.ShowTitle();
    }
}
