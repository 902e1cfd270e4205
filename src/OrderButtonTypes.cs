using UnityEngine;

public enum OrderButtonTypes
{
    /// <summary>
    /// The order puzzle's left and right buttons; None marks an empty input slot.
    /// </summary>
    None  = 0,
    Left  = 1,
    Right = 2
}
