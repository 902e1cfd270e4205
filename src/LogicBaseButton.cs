/*
 * Base for puzzle inputs that cycle through a fixed number of states; subclasses supply the count
 * and how to display the current index.
 */
using UnityEngine;

public abstract class LogicBaseButton : MonoBehaviour
{
    protected int currentIndex;

    #region プロパティ

    public int CurrentIndex
    {
        get { return currentIndex; }
    }

    #endregion  // プロパティ

    #region 抽象メソッド

    protected abstract int GetMaxIndex();
    protected abstract void Show();

    #endregion  // 抽象メソッド

    #region 仮想メソッド

    protected virtual void Start()
    {
        currentIndex = 0;
    }

    public virtual void OnClicked()
    {
        var soundManager = SingletonMonoBehaviour<SoundEffectManager>.Instance;
        soundManager.Play(SoundEffectTypes.Input);

        // Wraps to 0 past the end, so with three states the clicks go 0, 1, 2, 0.
        currentIndex++;
        if (currentIndex >= GetMaxIndex())
        {
            currentIndex = 0;
        }

        Show();
    }

    public void ResetInput()
    {
        currentIndex = 0;
        Show();
    }

    #endregion  // 仮想メソッド
}
