using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager for all item data, and persistent data management
/// </summary>
public class DataManager : SingletonMonoBehaviour<DataManager>
{

    #region メンバ変数

    /// <summary>
    /// File name passed to Easy Save; changing it starts a fresh save and leaves the old progress
    /// unread.
    /// </summary>
    [SerializeField]
    /// <summary>
    /// Name of data file
    /// </summary>
    private string fileName = "Rubbish";

    /// <summary>
    /// Belonging item list
    /// </summary>
    private List<ItemTypes> belongingItems;

    /// <summary>
    /// Item status
    /// </summary>
    private List<ItemStatus> itemStatus;

    /// <summary>
    /// Flag status
    /// </summary>
    private List<LogicStatus> flagStatus;

    /// <summary>
    /// One entry per flag index; true means that puzzle's inputs still need resetting. This is held
    /// in memory only and never saved.
    /// </summary>
    private List<bool> resetList;

    #endregion  // メンバ変数

    #region メソッド

    protected override void Awake()
    {
        // Set before base.Awake so the singleton base sees it.
        dontDestroyObject = false;
        base.Awake();

        Load();
        ResetInput();
    }

    /// <summary>
    /// Save data
    /// </summary>
    public void Save()
    {
        // All three lists are written in one file in this order; Load reads them back in the same
        // order, so the two must change together.
        using (ES2Writer writer = ES2Writer.Create(fileName))
        {
            writer.Write(belongingItems);
            writer.Write(itemStatus);
            writer.Write(flagStatus);

            writer.Save(false);
        }
    }

    /// <summary>
    /// Load data
    /// </summary>
    public void Load()
    {
        // With no file, defaults are built and saved at once, so the next Load finds a file.
        if (!ES2.Exists(fileName))
        {
            ResetData();
            return;
        }

        using (ES2Reader reader = ES2Reader.Create(fileName))
        {
            belongingItems = reader.ReadList<ItemTypes>();
            itemStatus = reader.ReadList<ItemStatus>();
            flagStatus = reader.ReadList<LogicStatus>();
        }
    }

    /// <summary>
    /// Reset data
    /// </summary>
    public void ResetData()
    {
        belongingItems = new List<ItemTypes>();
        // One slot per inventory button, all empty.
        for (int i = 0; i < ItemManager.MAX_ITEM_NUM; i++)
        {
            belongingItems.Add(ItemTypes.None);
        }

        itemStatus = new List<ItemStatus>();
        // Indexed by (int)ItemTypes, so every item value must stay below 100.
        for (int i = 0; i < 100; i++)
        {
            itemStatus.Add(ItemStatus.None);
        }

        flagStatus = new List<LogicStatus>();
        // Indexed by (int)LogicFlags, so every flag value must stay below 200.
        for (int i = 0; i < 200; i++)
        {
            flagStatus.Add(LogicStatus.None);
        }

        Save();
    }

    /// <summary>
    /// Save belonging item
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="type">Item type</param>
    public void SaveBelongingItem(int index, ItemTypes type)
    {
        // Each change writes the whole file, so the save is always current.
        belongingItems[index] = type;
        Save();
    }

    /// <summary>
    /// Save item status
    /// </summary>
    /// <param name="type">Item type</param>
    /// <param name="status">Item status</param>
    public void SaveItemStatus(ItemTypes type, ItemStatus status)
    {
        int index = (int)type;
        itemStatus[index] = status;

        Save();
    }

    /// <summary>
    /// Save flag status
    /// </summary>
    /// <param name="flagType">Flag type</param>
    /// <param name="status">Flag status</param>
    public void SaveFlagStatus(LogicFlags flagType, LogicStatus status)
    {
        int index = (int)flagType;
        flagStatus[index] = status;

        Save();
    }

    /// <summary>
    /// Get type of item in belonging item list
    /// </summary>
    /// <param name="index">Belonging item index(0-5)</param>
    /// <returns>Type of item</returns>
    public ItemTypes GetBelongingItem(int index)
    {
        return belongingItems[index];
    }

    /// <summary>
    /// Get item status
    /// </summary>
    /// <param name="type">Item type</param>
    /// <returns>Item status</returns>
    private ItemStatus getItemStatus(ItemTypes type)
    {
        int index = (int)type;
        var result = ItemStatus.None;
        // Indexes beyond the list read as None instead of throwing.
        if (itemStatus != null && index < itemStatus.Count)
        {
            result = itemStatus[index];
        }

        return result;
    }

    /// <summary>
    /// Get flag status
    /// </summary>
    /// <param name="flagType">Flag type</param>
    /// <returns>Flag type</returns>
    public LogicStatus GetFlagStatus(LogicFlags flagType)
    {
        var result = LogicStatus.None;
        if (flagStatus != null)
        {
            // Unlike items there is no bounds check here, so an index of 200 or more throws.
            result = flagStatus[(int)flagType];
        }

        return result;
    }

    /// <summary>
    /// Was flag clear
    /// </summary>
    /// <param name="flagType">Flag type</param>
    /// <returns>TRUE:cleared<para>
    /// FALSE:not cleared</para></returns>
    public bool IsClearFlag(LogicFlags flagType)
    {
        var status = GetFlagStatus(flagType);
        return status == LogicStatus.Clear;
    }

    /// <summary>
    /// Was item got
    /// </summary>
    /// <param name="type">Item type</param>
    /// <returns>TRUE:Was item got<para>
    /// FALSE:Wasn't item got</para></returns>
    public bool GotItem(ItemTypes type)
    {
        var status = getItemStatus(type);
        return status != ItemStatus.None;
    }

    /// <summary>
    /// Was item belong
    /// </summary>
    /// <param name="type">Item type</param>
    /// <returns>TRUE:Was item belong<para>
    /// FALSE:Wasn't item belong</para></returns>
    public bool BelongItem(ItemTypes type)
    {
        var status = getItemStatus(type);
        return status == ItemStatus.Belonging;
    }

    /// <summary>
    /// Was item used
    /// </summary>
    /// <param name="type">Item type</param>
    /// <returns>TRUE:Was item used<para>
    /// FALSE:Wasn't item used</para></returns>
    public bool UsedItem(ItemTypes type)
    {
        var status = getItemStatus(type);
        return status == ItemStatus.Used;
    }

    public void ResetInput()
    {
        resetList = new List<bool>();
        // Size 200 matches flagStatus.
        for (int i = 0; i < 200; i++)
        {
            resetList.Add(true);
        }
    }

    public void SaveInput(LogicFlags flagType)
    {
        resetList[(int)flagType] = false;
    }

    public bool NeedReset(LogicFlags flagType)
    {
        return resetList[(int)flagType];
    }

    /// <summary>
    /// Exposed for code that needs the save file's name.
    /// </summary>
    public string GetFileName()
    {
        return fileName;
    }

    #endregion  // メソッド
}
