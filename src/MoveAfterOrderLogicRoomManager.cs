/*
 * Runs an order puzzle: each order-button tap appends its type to inputs and lights one more
 * circle. The answer button checks, in order, that every needed item was used, that every needed
 * logic is clear and that inputs match answers position by position. A correct check plays the
 * correct sound, saves logicFlag as clear and plays the animation, whose start hides inputUI and
 * whose end moves to destinationRoom. A wrong check plays the incorrect sound and clears the
 * input. index counts the taps and is shared by tapping, resetting and drawing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 正解後にロジックの状態が変化するRoomを管理する
/// </summary>
public class MoveAfterOrderLogicRoomManager : BaseRoomManager
{
    [SerializeField]
    private LogicFlags logicFlag;

    [SerializeField]
    private Sprite defaultImage;

    // 入力画面
    [SerializeField]
    private GameObject inputUI;

    // ロジック解いている間に表示する画面
    [SerializeField]
    private Image[] circleImages;

    // 赤くいてないパネルの色
    [SerializeField]
    private Color redCircleColor;

    // 赤くいてるパネルの色
    [SerializeField]
    private Color greenCircleColor;

    // ボタン
    [SerializeField]
    private OrderLogicButton[] orderButtons;

    // 答え合わせボタン
    [SerializeField]
    private EventButton orderAnswerButton;

    // 正解の配置
    [SerializeField]
    private OrderButtonTypes[] answers;

    // プレイヤーの入力順
    [SerializeField]
    private OrderButtonTypes[] inputs;

    // ロジックを解く前に必要なアイテム
    [SerializeField]
    private ItemTypes[] needUsedItems;

    // ロジックを解く前に必要なクリアフラグ
    [SerializeField]
    private LogicFlags[] needClearLogics;

    // アニメの情報
    [SerializeField]
    protected AnimeParameter correctAnimeParam;

    [SerializeField]
    private Room destinationRoom;

    /// <summary>
    /// Number of taps stored so far; it is both the next slot in inputs and the count of green
    /// circles.
    /// </summary>
    private int index = 0;

    // オブジェクト起動時に呼ばれる
    protected virtual void OnEnable()
    {
        foreach (var button in orderButtons)
        {
            button.Clicked += TapOrderButton;
        }

        orderAnswerButton.Clicked += TapOrderAnswerButton;

        UpdateScreen();
    }

    // オブジェクト破棄時に呼ばれる
    protected virtual void OnDisable()
    {
        foreach (var button in orderButtons)
        {
            button.Clicked -= TapOrderButton;
        }

        orderAnswerButton.Clicked -= TapOrderAnswerButton;
    }

    /// <summary>
    /// Clears the tap count and sets one inputs slot per circle image back to None.
    /// </summary>
    private void Reset()
    {
        index = 0;
        for (var i = 0; i < circleImages.Length; i++)
        {
            inputs[i] = OrderButtonTypes.None;
        }
    }

    private void TapOrderButton(OrderButtonTypes type)
    {
        // When the taps already fill answers, the input is cleared first; e.g. with three answers,
        // a fourth tap restarts at slot 0 and leaves index at 1.
        if (index >= answers.Length)
        {
            // 何かがおかしかったら
            Reset();
        }

        inputs[index] = type;
        ++index;

        UpdateScreen();
    }

    private void TapOrderAnswerButton(EventButton eventButton)
    {
        // フラグをチェックする
        var correct = true;

        // 必要なアイテムが使われているか
        foreach (var needUsedItem in needUsedItems)
        {
            // The first unused needed item stops this loop, and the later checks are skipped
            // because correct is already false.
            var needUsed = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(needUsedItem);
            if (!needUsed)
            {
                correct = false;
                break;
            }
        }

        if (correct)
        {
            // 必要なロジックがクリアされているか
            foreach (var needClearLogic in needClearLogics)
            {
                var clearLogic = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(needClearLogic);
                if (!clearLogic)
                {
                    correct = false;
                    break;
                }
            }
        }

        if (correct)
        {
            // パスワードチェック
            for (var i = 0; i < answers.Length; ++i)
            {
                // Only the first answers.Length inputs are compared, so inputs must have at least
                // that many slots; untapped slots hold None and fail against any other answer.
                if (answers[i] != inputs[i])
                {
                    correct = false;
                    break;
                }
            }
        }

        if (correct)
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Correct);

            // クリア
            SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(logicFlag, LogicStatus.Clear);

            // アニメを実行する
            StartCoroutine(DoAnimation(correctAnimeParam.AnimeSecond,
                correctAnimeParam.AnimeSprites,
                correctAnimeParam.HideUIDuringAnime));
        }
        else
        {
            SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Incorrect);

            // 初期状態に戻す
            Reset();

            // The redraw after Reset turns every circle red again because index is back to 0.
            UpdateScreen();
        }
    }

    // アニメ開始時に呼ばれる
    protected override void OnAnimeStart()
    {
        inputUI.SetActive(false);
    }

    // アニメ終了時に呼ばれる
    protected override void OnAnimeEnd()
    {
        // 次のroomに移動する
        SingletonMonoBehaviour<RoomManager>.Instance.MoveRoom(destinationRoom);
    }

    /// <summary>画像を更新する</summary>
    protected virtual void UpdateScreen()
    {
        // 背景
        var sprite = defaultImage;

        var image = GetComponent<Image>();
        image.sprite = sprite;

        var clear = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(logicFlag);
        // Once logicFlag is clear, the circles and inputUI are left as they are, e.g. still hidden
        // by the animation start.
        if (!clear)
        {
            for (var i = 0; i < circleImages.Length; i++)
            {
                // Example: with index 2 and four circles, circles 0 and 1 are green and circles 2
                // and 3 are red.
                circleImages[i].color = i < index ? greenCircleColor : redCircleColor;
            }

            inputUI.SetActive(true);
        }
    }
}
