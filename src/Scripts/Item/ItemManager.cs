/*
 * Holds the player's items, loaded from ItemConfig when the component wakes, and reads or changes
 * them by id with a linear scan.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {
	public static ItemManager instance;
	private List<Item> items;				//玩家的道具

	void Awake() {
		instance = this;
		FileUtil.loadConfig("ItemConfig", ref items, null, false);
	}

	//通过ID得到道具
	public Item GetItem(int itemId) {
		foreach (Item item in items) {
			if (item.itemId == itemId) {
				return item;
			}
		}
		// An unknown id gives null here, so UseItem, AddItem and UpgradeItemTo throw
		// NullReferenceException for it.
		return null;
	}

	//使用道具，数量不够时什么都不变
	public bool UseItem(int itemId, int count) {
		Item item = GetItem(itemId);
		if (item.Count < count) {
			return false;
		}
		item.Count -= count;
		return true;
	}

	//增加道具
	public void AddItem(int itemId, int count) {
		GetItem(itemId).Count += count;
	}

	//把道具升到某个等级
	public void UpgradeItemTo(int itemId, int level) {
		GetItem(itemId).Level = level;
	}
}
