/*
 * Parses item lists written as comma-separated id_count pairs.
 */
using System.Collections.Generic;

public class ConfigAnalyse
{
    //把 "itemId_count,itemId_count" 转成道具列表
    public static List<Item> ChangeStringToItems(string data)
    {
        List<Item> items = new List<Item>();
        foreach (string pair in data.Split(','))
        {
            string[] parts = pair.Split('_');
            Item item = new Item();
            // Example: "3_5,7_1" gives item 3 with count 5 and item 7 with count 1. A pair without
            // '_' throws IndexOutOfRangeException, and an empty string throws FormatException.
            item.itemId = int.Parse(parts[0]);
            item.Count = int.Parse(parts[1]);
            items.Add(item);
        }
        return items;
    }
}
