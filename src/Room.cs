/*
 * Holds a room's neighbours to the left, below and to the right, set in the inspector and exposed
 * read-only; an unassigned neighbour is null.
 */
using UnityEngine;

// 部屋
public class Room : MonoBehaviour
{
    [SerializeField]
    private Room leftRoom;

    [SerializeField]
    private Room downRoom;

    [SerializeField]
    private Room rightRoom;

    /// <summary>左の部屋</summary>
    public Room LeftRoom
    {
        get
        {
            return leftRoom;
        }
    }

    /// <summary>下の部屋</summary>
    public Room DownRoom
    {
        get
        {
            return downRoom;
        }
    }

    /// <summary>右の部屋</summary>
    public Room RightRoom
    {
        get
        {
            return rightRoom;
        }
    }
}
