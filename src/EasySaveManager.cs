using UnityEngine;

/// <summary>
/// イージーセーブマネージャー.
/// </summary>
public class EasySaveManager
{
	/// <summary>
	/// データを読み込む.
	/// </summary>
	/// <returns>読み込んだデータ.</returns>
	/// <param name="identifier">各データのID.</param>
	public static T Load<T>(string identifier)
	{
		// A missing key returns default(T), null or zero. Callers cannot tell this apart from a
		// stored default value.
		T param = default(T);
		if(ES2.Exists(identifier) == true)
		{
			param = ES2.Load<T>(identifier);
		}
	    return param;
	}

	/// <summary>
	/// データを保存する.
	/// </summary>
	/// <param name="param">保存したいデータ.</param>
	/// <param name="identifier">各データのID.</param>
	public static void Save<T>(T param, string identifier)
	{
		// Saving under an existing identifier overwrites it.
		ES2.Save<T>(param, identifier);
	}
}
