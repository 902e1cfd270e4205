using UnityEngine;

public enum SoundEffectTypes
{
    /// <summary>
    /// Indexes SoundEffectManager's clips; None is never played.
    /// </summary>
    None      = 0,
    Item      = 1,
    Button    = 2,
    Cancel    = 3,
    Input     = 4,
    Correct   = 5,
    Incorrect = 6,
    Nail      = 7,
    Opener    = 8
}
