/*
 * Gives each logic flag a fixed integer, from None at 0 through LogicFlag027 at 27. Because every
 * value is written out, reordering the members keeps each flag's number, and a new flag needs a
 * number not yet used.
 */
using UnityEngine;

public enum LogicFlags
{
    /// <summary>
    /// Indexes DataManager's 200 flag slots, so every value stays below 200.
    /// </summary>
    None         = 0,
    START        = 1,
    LogicFlag002 = 2,
    LogicFlag003 = 3,
    LogicFlag004 = 4,
    LogicFlag005 = 5,
    LogicFlag006 = 6,
    LogicFlag007 = 7,
    LogicFlag008 = 8,
    LogicFlag009 = 9,
    LogicFlag010 = 10,
    LogicFlag011 = 11,
    LogicFlag012 = 12,
    LogicFlag013 = 13,
    LogicFlag014 = 14,
    LogicFlag015 = 15,
    LogicFlag016 = 16,
    LogicFlag017 = 17,
    LogicFlag018 = 18,
    LogicFlag019 = 19,
    LogicFlag020 = 20,
    LogicFlag021 = 21,
    LogicFlag022 = 22,
    LogicFlag023 = 23,
    LogicFlag024 = 24,
    LogicFlag025 = 25,
    LogicFlag026 = 26,
    LogicFlag027 = 27
}
