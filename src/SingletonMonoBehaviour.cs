using UnityEngine;

// MonoBehaviourでシングルトンしたいときはこのクラスを継承して使う
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    // protected
    protected static T instance;

    // プロパティ
    public static T Instance // 別のスクリプトから Hogehoge.Instance で呼び出すことが可能
    {
        get
        {
            if (instance == null)
            {
                // An object already in the scene is reused. A new GameObject is created only if
                // none exists.
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    GameObject singleton = new GameObject();
                    singleton.name = typeof(T).Name;
                    instance = singleton.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        // A later copy finds instance already set to another object and destroys its whole
        // GameObject, not just this component. An Instance read before this Awake may have stored
        // this same object, which is kept.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this as T;

            if (dontDestroyObject == true)
            {
                DontDestroyOnLoad(gameObject); ;
            }
        }
    }

    // データに応じてインスタンスの破棄を取捨選択したい時のためのフラグ変数です。
    protected bool dontDestroyObject = true;

    public static bool Exists()
    {
        return instance != null;
    }

}
