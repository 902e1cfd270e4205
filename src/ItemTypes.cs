using UnityEngine;

public enum ItemTypes
{
    /// <summary>
    /// Indexes ItemManager's item images and DataManager's 100 item slots, so every value stays below 100.
    /// </summary>
    None    = 0,
    START   = 1,
    Item002 = 2,
    Item003 = 3,
    Item004 = 4,
    Item005 = 5,
    Item006 = 6,
    Item007 = 7,
    Item008 = 8,
    Item009 = 9,
    Item010 = 10,
    Item011 = 11,
    Item012 = 12,
    Item013 = 13,
    Item014 = 14,
    Item015 = 15,
    Item016 = 16,
    Item017 = 17,
    Item018 = 18,
    Item019 = 19,
    Item020 = 20,
    Item021 = 21,
    Item022 = 22,
    Item023 = 23,
    Item024 = 24,
    Item025 = 25,
    Item026 = 26,
    Item027 = 27,
    Item028 = 28,
    Item029 = 29,
    Item030 = 30,
    Item031 = 31,
    Item032 = 32,
    Item033 = 33
}
