using UnityEngine;

/// <summary>
/// Manager for game screen
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{

    #region メンバ変数

    /// <summary>
    /// Time for animation per frame[second]
    /// </summary>
    public const float AnimeTime = 0.5f;

    [SerializeField]
    /// <summary>
    /// Object for game screen object
    /// </summary>
    private GameObject gameScreen;

    [SerializeField]
    /// <summary>
    /// Object for UI
    /// </summary>
    private GameObject uiScreen;

    [SerializeField]
    /// <summary>
    /// Object for item dialog
    /// </summary>
    private GameObject itemDialog;

    [SerializeField]
    /// <summary>
    /// Object for hint dialog
    /// </summary>
    private GameObject hintDialog;

    [SerializeField]
    /// <summary>
    /// Object for clear dialog
    /// </summary>
    private GameObject clearDialog;

    [SerializeField]
    /// <summary>
    /// Object for review dialog
    /// </summary>
    private GameObject reviewDialog;

    #endregion  // メンバ変数

    #region メソッド

    protected override void Awake()
    {
        dontDestroyObject = false;
        base.Awake();
    }

    /// <summary>
    /// It is called when the object becomes enabled and active.
    /// </summary>
    private void OnEnable()
    {
        gameScreen.SetActive(true);
        uiScreen.SetActive(true);
        itemDialog.SetActive(false);
        hintDialog.SetActive(false);
        clearDialog.SetActive(false);
        reviewDialog.SetActive(false);
    }

    /// <summary>
    /// Show hint dialog
    /// </summary>
    public void ShowHintDialog()
    {
        hintDialog.SetActive(true);
    }

    /// <summary>
    /// Hide hint dialog
    /// </summary>
    public void HideHintDialog()
    {
        hintDialog.SetActive(false);
    }

    /// <summary>
    /// Show item dialog
    /// </summary>
    /// <param name="itemType">Item type</param>
    public void ShowItemDialog(ItemTypes itemType)
    {
        var dialog = itemDialog.GetComponent<ItemDialog>();
        dialog.ItemType = itemType;
        // Turning the dialog off and on again forces OnEnable, which redraws it for the new item
        // even when it is already open.
        itemDialog.SetActive(false);
        itemDialog.SetActive(true);
        // Room buttons are disabled while the dialog is open, so taps don't reach the room.
        SingletonMonoBehaviour<RoomManager>.Instance.DisableUIButton();
    }

    /// <summary>
    /// Hide item dialog
    /// </summary>
    public void HideItemDialog()
    {
        itemDialog.SetActive(false);

        // Deselects every inventory button, so no item stays selected after closing.
        SingletonMonoBehaviour<ItemManager>.Instance.ResetItemStatus();
        SingletonMonoBehaviour<RoomManager>.Instance.EnableUIButton();
    }

    /// <summary>
    /// Show review dialog
    /// </summary>
    public void ShowReviewDialog()
    {
        reviewDialog.SetActive(true);
    }

    /// <summary>
    /// Hide review dialog
    /// </summary>
    public void HideReviewDialog()
    {
        reviewDialog.SetActive(false);
    }

    /// <summary>
    /// Show UI
    /// </summary>
    public void ShowUI()
    {
        uiScreen.SetActive(true);
    }

    /// <summary>
    /// Hide UI
    /// </summary>
    public void HideUI()
    {
        uiScreen.SetActive(false);
    }

    #endregion  // メソッド
}
