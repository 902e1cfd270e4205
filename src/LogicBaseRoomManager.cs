/*
 * Base for puzzle rooms: on enable it clears the check button's input, subscribes Correct to its
 * Corrected event and draws through the subclass's UpdateScreen; on disable it unsubscribes.
 * Without a check button only the redraw runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ロジックを解く物のRoomを管理する
/// </summary>
public abstract class LogicBaseRoomManager : BaseRoomManager
{
    [SerializeField]
    protected LogicCheckBaseButton logicCheckButton;

    protected virtual void OnEnable()
    {
        if (logicCheckButton != null)
        {
            logicCheckButton.ResetInput();
            logicCheckButton.Corrected += Correct;
        }

        UpdateScreen();
    }

    protected virtual void OnDisable()
    {
        if (logicCheckButton != null)
        {
            logicCheckButton.Corrected -= Correct;
        }
    }

    /// <summary>正解した時の処理を実行する</summary>
    protected abstract void Correct();

    /// <summary>画像を更新する</summary>
    protected abstract void UpdateScreen();
}
