/*
 * Shows the hint button's image only while the device has some network reachability, checked every
 * frame, and forwards clicks to GameManager to open the hint dialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒント表示ボタン
/// </summary>
public class HintButton : MonoBehaviour
{
    [SerializeField]
    private Image hintImage;

    /// <summary>
    /// 開始時の処理
    /// </summary>
    private void Start()
    {
        // Run once at start so the first frame already shows the right state, before Update takes
        // over.
        setDisplay();
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private void Update()
    {
        setDisplay();
    }

    /// <summary>
    /// クリック時の処理
    /// </summary>
    public void OnClicked()
    {
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
        GameManager.Instance.ShowHintDialog();
    }

    /// <summary>
    /// 画像の表示切り替え
    /// </summary>
    private void setDisplay()
    {
        // The image is optional, so a button with no image still works and only skips the toggle.
        if(hintImage != null)
        {
            // Only NotReachable hides the image; any carrier or local network connection counts as
            // online.
            bool isNetworkErorr = Application.internetReachability == NetworkReachability.NotReachable;
            hintImage.enabled = !isNetworkErorr;
        }
    }

    /// <summary>
    /// ボタンの有効化
    /// </summary>
    /// <param name="enabled"></param>
    public void SetEnabled(bool enabled)
    {
        Button button = GetComponent<Button>();
        button.interactable = enabled;
    }
}
