/*
 * Switches between the title and game screens and handles the back key. Showing the game resets
 * the per-session input marks, rebuilds the inventory buttons from saved data and initialises the
 * room, in that order. Showing the title moves the room manager to the title and stops this
 * component's coroutines.
 */
using UnityEngine;

/// <summary>
/// 画面の管理
/// </summary>
public class ScreenManager : SingletonMonoBehaviour<ScreenManager>
{
    [SerializeField]
    private GameObject titleScreen;
    [SerializeField]
    private GameObject gameScreen;

    protected override void Awake()
    {
        dontDestroyObject = false;
        base.Awake();
    }

    private void Start()
    {
        ShowTitle();
    }

    // Update is called once per frame
    private void Update()
    {
        // 戻るボタン
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On the title screen the key quits the app; in the game it shows an interstitial
                // ad and returns to the title only when the ad's completion callback runs.
                if (titleScreen.activeInHierarchy)
                {
                    Application.Quit();
                }
                else if (gameScreen.activeInHierarchy)
                {
                    var admobManager = SingletonMonoBehaviour<AdmobManager>.Instance;
                    admobManager.ShowInterstitial(new AdmobManager.OnCompleteInterstitial(onComplete));
                }
            }
        }
    }

    private void onComplete()
    {
        ShowTitle();
    }

    #region メソッド

    public void ShowTitle()
    {
        titleScreen.SetActive(true);
        gameScreen.SetActive(false);
        SingletonMonoBehaviour<RoomManager>.Instance.MoveTitle();

        // Only coroutines started on this component are stopped here.
        StopAllCoroutines();
    }

    public void ShowGame()
    {
        titleScreen.SetActive(false);
        gameScreen.SetActive(true);
        SingletonMonoBehaviour<DataManager>.instance.ResetInput();
        // データの初期化
        SingletonMonoBehaviour<ItemManager>.Instance.ResetItemButtons();
        // 部屋の初期化
        SingletonMonoBehaviour<RoomManager>.instance.InitRoom();
    }

    #endregion  // メソッド
}
