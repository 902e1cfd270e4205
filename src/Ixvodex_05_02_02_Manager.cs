using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋の処理
/// </summary>
public class	Ixvodex_05_02_02_Manager : MoveAfterAnimeRoomManager
{
}
