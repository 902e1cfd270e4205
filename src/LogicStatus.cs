using UnityEngine;

public enum LogicStatus
{
    /// <summary>
    /// A sort plate's slot holds the placed ItemTypes value instead, so None must stay 0.
    /// </summary>
    None  = 0,
    Clear = 1
}
