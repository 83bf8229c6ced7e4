using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The armoury's item data, read once from Resources/ItemStats.txt: a line an item, "ItemType id price
/// levelRequirement"; lines starting with # are comments.
/// </summary>
public static class GameDataContainer
{
	private static Dictionary<string, ItemStats> itemStats;

	public static ItemStats GetItemStats(ArmoryManager.ItemType it, int id)
	{
		if (itemStats == null)
		{
			itemStats = new Dictionary<string, ItemStats>();
			foreach (string line in Resources.Load<TextAsset>("ItemStats").text.Split('\n'))
			{
				string[] fields = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length == 4 && !line.StartsWith("#"))
					itemStats[fields[0] + fields[1]] = new ItemStats { Price = int.Parse(fields[2]), LevelRequirement = int.Parse(fields[3]) };
			}
		}
		return itemStats[it.ToString() + id];
	}
}

public class ItemStats
{
	public int Price;
	public int LevelRequirement;
}
